/*
 * Builds the main form's panel of type tiles for one wizard. If the wizard's section name contains
 * SQLDEF, it first looks up the configured unit's type in the SQL Server Compact database. For
 * each space row of that type, it fills placeholders in the position and dimension expressions
 * from outIni parameters and from the catalogue parameter table, evaluates them with Oblicz, and
 * stores the results as entries of a tempWizzard section in inIni. It then shows the keys of the
 * chosen section as clickable picture tiles, filtered by their conditions. connSdf is opened and
 * closed inside the call, and the inIni and outIni files, SettingsProgram's translation index and
 * the form's selection fields (lastChoice, ostatnioWybrany) are shared with the rest of the form.
 */
using ProgramUtility;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Data.SqlTypes;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using Dalmerio;
using libCore.Basic;

namespace UniversalMod
{
		public partial class FormaGlowna : Form
		{

			#region isValidField
			/// <summary>
			/// Returns true only when the SELECT runs and its first value is not null.
			/// ExecuteScalar returns null for an empty result set, so a column on an empty table
			/// also counts as invalid. A database NULL comes back as DBNull rather than null, so it
			/// counts as valid. Any exception, such as an unknown column, yields false.
			/// </summary>
			public bool isValidField(SqlCeConnection objCon, string tableName, string columnName)
			{
					 // The table and column names are placed into the SQL text directly, because
					 // they are identifiers and cannot be passed as parameters.
					 string strFields = string.Format("SELECT {0} FROM {1}", columnName, tableName);
				 
				 
				 
					try
					{
							SqlCeCommand objCommand = objCon.CreateCommand();
							objCommand.CommandText = strFields;
				 
							object objValue = objCommand.ExecuteScalar();
							return  (null == objValue ? false : true);
					}
					catch { return false; }
		 }
			#endregion
		/// <summary>
		/// Fills Label_Pytanie with the wizard's question and fills Flow_typy with tiles. The tiles
		/// come from the wizard's inIni section, or from a tempWizzard section that is rebuilt from
		/// the database when that section name contains SQLDEF.
		/// </summary>
		public void DodajTypDefinicji(string wizard)
				{
					// A value of the form "text@17" carries a translation index: Trans[17] is
					// shown unless it equals "ERROR", in which case "text" is shown. A suffix that
					// is not numeric makes Convert.ToInt16 throw.
					string question = this.inIni.ReadValue("Wizards", wizard, 2);
					if (question.Contains("@"))
					{
						char[] atSeparator = new char[1]{ '@' };
						string[] questionParts = question.Split(atSeparator);
						string translated = SettingsProgram.Trans[Convert.ToInt16(questionParts[1])];
						this.Label_Pytanie.Text = translated != "ERROR" ? translated : questionParts[0];
						if (SettingsProgram.Translate == "Automatic")
							this.inIni.WriteValue("Translation", "Wizards_" + wizard, questionParts[1] + "\",\"" + questionParts[0], true);
					}
					else
					{
						if (SettingsProgram.Translate == "Automatic")
						{
							// In Automatic translation mode, an untagged question is given the
							// next global index. The index is written back into the wizard entry
							// and recorded under Translation, so later runs take the tagged branch
							// above.
							int newIndex = SettingsProgram.TranslateStartIndex + 1;
							SettingsProgram.TranslateStartIndex = newIndex;
							this.inIni.WriteValue("Wizards", wizard, question + "@" + newIndex, 2);
							this.inIni.WriteValue("Translation", "Wizards_" + wizard, newIndex + "\",\"" + question, true);
						}
						this.Label_Pytanie.Text = question;
					}
					// Position 1 of the wizard entry names the inIni section whose keys become
					// tiles. It is replaced by tempWizzard once the database path succeeds.
					string section = this.inIni.ReadValue("Wizards", wizard, 1);
					// Both panels are emptied before rebuilding, so repeated calls do not stack
					// tiles.
					this.Flow_typy.Controls.Clear();
					this.Flow_Parametry.Controls.Clear();
					bool firstItem = true;
					char[] semicolon = new char[1]{ ';' };
					// "SQLDEF_DGV" also contains "SQLDEF", so both variants take this path and
					// differ only in which candidate method runs for each space.
					if (section.Contains("SQLDEF"))
					{
						// step records the last stage reached, and the catch below reports it. In
						// the evaluation stages it holds the expression being computed, so a bad
						// formula shows up in the message.
						string step = "start";
						try
						{
							this.connSdf.Open();
							string unitName = this.confIni.ReadValue("General", "UnitName", 1);
							// FusionCatalogueId is kept on the form and is used as a suffix to
							// build the names of the per-catalogue tables.
							this.FusionCatalogueId = this.confIni.ReadValue("General", "UnitCatalogueId", 1);
							step = "start1";
							string typeQuery = "SELECT UnitType FROM tb_catalogueTypes_" + this.FusionCatalogueId + " WHERE ([UnitName] = @unitName)";
							SqlCeCommand typeCommand = new SqlCeCommand(typeQuery, this.connSdf);
							typeCommand.Parameters.AddWithValue("@unitName", unitName ?? "");
							string unitType = "";
							step = "start2";
							SqlCeCommand countCommand = new SqlCeCommand("SELECT COUNT(*) FROM [tb_catalogueTypes_" + this.FusionCatalogueId + "]", this.connSdf);
							// Any failure here leaves unitType as "" and leads to the "no
							// proposals" branch. Examples are a missing catalogue table, or a NULL
							// UnitType, whose cast from DBNull throws. When no row matches,
							// ExecuteScalar returns null, which the check below also rejects.
							try
							{
								countCommand.ExecuteScalar();
								unitType = (string) typeCommand.ExecuteScalar();
							}
							catch
							{
							}
							if (unitType != null && unitType != "__empty" && unitType != "")
							{
								step = "start4";
								// Spaces are read from the type's own table, highest SpacePosZ
								// first. The entries written into tempWizzard follow that order.
								string spaceQuery = "SELECT * FROM tb_Space_" + unitType + " ORDER BY SpacePosZ DESC";
								SqlCeCommand spaceCommand = new SqlCeCommand(spaceQuery, this.connSdf);
								SqlCeDataReader spaceReader = spaceCommand.ExecuteReader();
								// The check is made once for the whole table, so every row takes
								// the same handing source: column 15 of the row when the column
								// exists, otherwise the unit's {Handing} parameter.
								bool hasHandingField = this.isValidField(this.connSdf, "tb_Space_" + unitType, "SpaceHanding");
								// tempWizzard is cleared first, so it holds only the spaces of the
								// current unit type.
								this.inIni.RemoveSection("tempWizzard");
								while (spaceReader.Read())
								{
									string spaceType = "";
									// Columns 1 and 14 may be NULL and fall back to "Normal" and
									// "". The GetString calls that follow expect non-null text,
									// and a NULL in those columns throws into the outer catch.
									if (!spaceReader.IsDBNull(1))
										spaceType = spaceReader.GetString(1);
									if (spaceType == "")
										spaceType = "Normal";
									step = "1";
									string spaceInfo = "";
									if (!spaceReader.IsDBNull(14))
										spaceInfo = spaceReader.GetString(14);
									string pos1 = spaceReader.GetString(2);
									string pos2 = spaceReader.GetString(4);
									string pos1Fronts = spaceReader.GetString(8);
									string pos2Fronts = spaceReader.GetString(10);
									string pos3Fronts = spaceReader.GetString(9);
									string correctionY = "0";
									string dimX = spaceReader.GetString(5);
									string dimZ = spaceReader.GetString(7);
									string dimXFronts = spaceReader.GetString(11);
									string dimZFronts = spaceReader.GetString(13);
									char[] ampersand = new char[1]{ '&' };
									// Each front column holds one value per front, separated by
									// '&'. Front i of every array is combined into one rectangle
									// record further down.
									string[] dimXFrontArray = dimXFronts.Split(ampersand);
									string[] dimZFrontArray = dimZFronts.Split(ampersand);
									string[] pos1FrontArray = pos1Fronts.Split(ampersand);
									string[] pos2FrontArray = pos2Fronts.Split(ampersand);
									string[] pos3FrontArray = pos3Fronts.Split(ampersand);
									string[] pos2FrontExtra = new string[pos2FrontArray.Length];
									// A pos2 front such as "120@5" is split into the value "120"
									// and the extra "5". Without '@' the extra is "0". The extra
									// is later written after the front's Z dimension, joined by
									// '@'.
									for (int index = 0; index < pos2FrontArray.Length; ++index)
									{
										if (pos2FrontArray[index].Contains("@"))
										{
											char[] atSeparator = new char[1]{ '@' };
											string[] frontParts = pos2FrontArray[index].Split(atSeparator);
											pos2FrontArray[index] = frontParts[0];
											pos2FrontExtra[index] = frontParts[1];
										}
										else
											pos2FrontExtra[index] = "0";
									}
									string handing = "";
									step = "2";
									// The handing value is swapped: "P" becomes "L" and "L"
									// becomes "P", and anything else leaves it empty.
									if (hasHandingField)
									{
										if (!spaceReader.IsDBNull(15))
										{
											string spaceHanding = spaceReader.GetString(15);
											if (spaceHanding == "P")
												handing = "L";
											if (spaceHanding == "L")
												handing = "P";
										}
									}
									else
									{
										string unitHanding = this.outIni.ReadValue("Parametry", "{Handing}", 1);
										if (unitHanding == "P")
											handing = "L";
										if (unitHanding == "L")
											handing = "P";
									}
									step = "3";
									// End units and D- or L-corners take the unit's {Y} as the Y
									// correction. StraightCorner uses the raw pos3 front text plus
									// "+40" as an expression that is evaluated later. Any other
									// type also overwrites every pos3 front with {Y}.
									switch (spaceType)
									{
										case "EndUnit":
											correctionY = this.outIni.ReadValue("Parametry", "{Y}", 1);
											break;
										case "EndUnitCargo":
											correctionY = this.outIni.ReadValue("Parametry", "{Y}", 1);
											break;
										case "StraightCorner":
											correctionY = pos3Fronts + "+40";
											break;
										case "D-Corner":
											correctionY = this.outIni.ReadValue("Parametry", "{Y}", 1);
											break;
										case "L-Corner":
											correctionY = this.outIni.ReadValue("Parametry", "{Y}", 1);
											break;
										default:
											for (int index = 0; index < pos3FrontArray.Length; ++index)
												pos3FrontArray[index] = this.outIni.ReadValue("Parametry", "{Y}", 1);
											correctionY = this.outIni.ReadValue("Parametry", "{Y}", 1);
											break;
									}
									step = "4";
									// Tokens [#500] and [#811] become the {GP_Parent} value, and
									// [#812], [#792] and [#797] become its negation. For example,
									// with GP_Parent 18, "[#812]+600" becomes "-18+600".
									pos1 = pos1.Replace("[#500]", this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos2 = pos2.Replace("[#500]", this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos1 = pos1.Replace("[#811]", this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos2 = pos2.Replace("[#811]", this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos1 = pos1.Replace("[#812]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos2 = pos2.Replace("[#812]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos1 = pos1.Replace("[#792]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos2 = pos2.Replace("[#792]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos1 = pos1.Replace("[#797]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos2 = pos2.Replace("[#797]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimX = dimX.Replace("[#500]", this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimZ = dimZ.Replace("[#500]", this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimX = dimX.Replace("[#811]", this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimZ = dimZ.Replace("[#811]", this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimX = dimX.Replace("[#812]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimZ = dimZ.Replace("[#812]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimX = dimX.Replace("[#792]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimZ = dimZ.Replace("[#792]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimX = dimX.Replace("[#797]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									dimZ = dimZ.Replace("[#797]", "-" + this.outIni.ReadValue("Parametry", "{GP_Parent}", 1));
									pos1 = pos1.Replace("{X}", this.outIni.ReadValue("Parametry", "{X}", 1));
									pos2 = pos2.Replace("{X}", this.outIni.ReadValue("Parametry", "{X}", 1));
									pos1 = pos1.Replace("{Z}", this.outIni.ReadValue("Parametry", "{Z}", 1));
									pos2 = pos2.Replace("{Z}", this.outIni.ReadValue("Parametry", "{Z}", 1));
									// dimX receives only {X} and dimZ receives only {Z}. A {Z} in
									// dimX or an {X} in dimZ is left for the later passes.
									dimX = dimX.Replace("{X}", this.outIni.ReadValue("Parametry", "{X}", 1));
									dimZ = dimZ.Replace("{Z}", this.outIni.ReadValue("Parametry", "{Z}", 1));
									step = "5";
									// Front expressions receive {X}, {Y} and {Z}. The Z dimension
									// fronts receive only {Z}, and the X dimension fronts only {X}
									// and {Y}.
									for (int index = 0; index < pos1FrontArray.Length; ++index)
									{
										pos1FrontArray[index] = pos1FrontArray[index].Replace("{X}", this.outIni.ReadValue("Parametry", "{X}", 1));
										pos1FrontArray[index] = pos1FrontArray[index].Replace("{Y}", this.outIni.ReadValue("Parametry", "{Y}", 1));
										pos1FrontArray[index] = pos1FrontArray[index].Replace("{Z}", this.outIni.ReadValue("Parametry", "{Z}", 1));
									}
									for (int index = 0; index < pos2FrontArray.Length; ++index)
									{
										pos2FrontArray[index] = pos2FrontArray[index].Replace("{X}", this.outIni.ReadValue("Parametry", "{X}", 1));
										pos2FrontArray[index] = pos2FrontArray[index].Replace("{Y}", this.outIni.ReadValue("Parametry", "{Y}", 1));
										pos2FrontArray[index] = pos2FrontArray[index].Replace("{Z}", this.outIni.ReadValue("Parametry", "{Z}", 1));
									}
									for (int index = 0; index < pos3FrontArray.Length; ++index)
									{
										pos3FrontArray[index] = pos3FrontArray[index].Replace("{X}", this.outIni.ReadValue("Parametry", "{X}", 1));
										pos3FrontArray[index] = pos3FrontArray[index].Replace("{Y}", this.outIni.ReadValue("Parametry", "{Y}", 1));
										pos3FrontArray[index] = pos3FrontArray[index].Replace("{Z}", this.outIni.ReadValue("Parametry", "{Z}", 1));
									}
									step = "6";
									correctionY = correctionY.Replace("{Y}", this.outIni.ReadValue("Parametry", "{Y}", 1));
									correctionY = correctionY.Replace("{X}", this.outIni.ReadValue("Parametry", "{X}", 1));
									for (int index = 0; index < dimXFrontArray.Length; ++index)
									{
										dimXFrontArray[index] = dimXFrontArray[index].Replace("{X}", this.outIni.ReadValue("Parametry", "{X}", 1));
										dimXFrontArray[index] = dimXFrontArray[index].Replace("{Y}", this.outIni.ReadValue("Parametry", "{Y}", 1));
									}
									for (int index = 0; index < dimZFrontArray.Length; ++index)
										dimZFrontArray[index] = dimZFrontArray[index].Replace("{Z}", this.outIni.ReadValue("Parametry", "{Z}", 1));
									step = "7";
									// First pass over the catalogue parameters: when column 4 is
									// set, the text of column 0 is replaced with column 4's text.
									// Because this runs before the unit parameters and the numeric
									// pass, a name replaced here is no longer present for them to
									// replace.
									SqlCeCommand parametersCommand = new SqlCeCommand("SELECT * FROM [tb_catalogueParameters_" + this.FusionCatalogueId + "]", this.connSdf);
									SqlCeDataReader parametersReader = parametersCommand.ExecuteReader();
									while (parametersReader.Read())
									{
										if (!parametersReader.IsDBNull(4))
										{
											string oldValue = parametersReader.GetSqlString(0).ToString();
											string newValue = parametersReader.GetSqlString(4).ToString();
											pos1 = pos1.Replace(oldValue, newValue);
											pos2 = pos2.Replace(oldValue, newValue);
											dimX = dimX.Replace(oldValue, newValue);
											dimZ = dimZ.Replace(oldValue, newValue);
											for (int index = 0; index < pos1FrontArray.Length; ++index)
												pos1FrontArray[index] = pos1FrontArray[index].Replace(oldValue, newValue);
											for (int index = 0; index < pos2FrontArray.Length; ++index)
												pos2FrontArray[index] = pos2FrontArray[index].Replace(oldValue, newValue);
											for (int index = 0; index < pos3FrontArray.Length; ++index)
												pos3FrontArray[index] = pos3FrontArray[index].Replace(oldValue, newValue);
											for (int index = 0; index < dimXFrontArray.Length; ++index)
												dimXFrontArray[index] = dimXFrontArray[index].Replace(oldValue, newValue);
											for (int index = 0; index < dimZFrontArray.Length; ++index)
												dimZFrontArray[index] = dimZFrontArray[index].Replace(oldValue, newValue);
											correctionY = correctionY.Replace(oldValue, newValue);
										}
									}
									parametersReader.Close();
									step = "8";
									// The unit's own [#key] tokens are filled from the
									// ParametrySzafki section of outIni.
									string[] unitParameterKeys = this.outIni.ReadKeys("ParametrySzafki");
									foreach (string parameterKey in unitParameterKeys)
									{
										pos1 = pos1.Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
										pos2 = pos2.Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
										dimX = dimX.Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
										dimZ = dimZ.Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
										for (int index = 0; index < pos1FrontArray.Length; ++index)
											pos1FrontArray[index] = pos1FrontArray[index].Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
										for (int index = 0; index < pos2FrontArray.Length; ++index)
											pos2FrontArray[index] = pos2FrontArray[index].Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
										for (int index = 0; index < pos3FrontArray.Length; ++index)
											pos3FrontArray[index] = pos3FrontArray[index].Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
										for (int index = 0; index < dimXFrontArray.Length; ++index)
											dimXFrontArray[index] = dimXFrontArray[index].Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
										for (int index = 0; index < dimZFrontArray.Length; ++index)
											dimZFrontArray[index] = dimZFrontArray[index].Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
										correctionY = correctionY.Replace("[#" + parameterKey + "]", this.outIni.ReadValue("ParametrySzafki", parameterKey, 1));
									}
									step = "9";
									// Second pass over the same command: each parameter name in
									// column 0 becomes its column 1 float as text. Float.ToString
									// follows the current culture and may produce "12,5", so
									// commas are turned into dots, here for the fronts and at step
									// 11 for the rest.
									SqlCeDataReader valuesReader = parametersCommand.ExecuteReader();
									while (valuesReader.Read())
									{
										string oldValue = valuesReader.GetString(0);
										string newValue = valuesReader.GetFloat(1).ToString();
										pos1 = pos1.Replace(oldValue, newValue);
										pos2 = pos2.Replace(oldValue, newValue);
										dimX = dimX.Replace(oldValue, newValue);
										dimZ = dimZ.Replace(oldValue, newValue);
										for (int index = 0; index < pos1FrontArray.Length; ++index)
											pos1FrontArray[index] = pos1FrontArray[index].Replace(oldValue, newValue).Replace(",", ".");
										for (int index = 0; index < pos2FrontArray.Length; ++index)
											pos2FrontArray[index] = pos2FrontArray[index].Replace(oldValue, newValue).Replace(",", ".");
										for (int index = 0; index < pos3FrontArray.Length; ++index)
											pos3FrontArray[index] = pos3FrontArray[index].Replace(oldValue, newValue).Replace(",", ".");
										for (int index = 0; index < dimXFrontArray.Length; ++index)
											dimXFrontArray[index] = dimXFrontArray[index].Replace(oldValue, newValue).Replace(",", ".");
										for (int index = 0; index < dimZFrontArray.Length; ++index)
											dimZFrontArray[index] = dimZFrontArray[index].Replace(oldValue, newValue).Replace(",", ".");
										correctionY = correctionY.Replace(oldValue, newValue);
									}
									valuesReader.Close();
									parametersCommand.Dispose();
									step = "10";
									// Any '#' left at this point is a [#…] token that no pass
									// filled. The message is only shown, and evaluation continues
									// with the text as it is.
									if (pos1.Contains("#"))
										MessageBox.Show("poz1 zawiera znak #: " + pos1);
									if (pos2.Contains("#"))
										MessageBox.Show("poz2 zawiera znak #: " + pos2);
									if (dimX.Contains("#"))
										MessageBox.Show("wymX zawiera znak #: " + dimX);
									if (dimZ.Contains("#"))
										MessageBox.Show("wymZ zawiera znak #: " + dimZ);
									step = "11";
									correctionY = correctionY.Replace(",", ".");
									pos1 = pos1.Replace(",", ".");
									pos2 = pos2.Replace(",", ".");
									dimX = dimX.Replace(",", ".");
									dimZ = dimZ.Replace(",", ".");
									step = "poz1: " + pos1;
									// Each expression is wrapped in Round( ) and passed to Oblicz,
									// and the returned text replaces the expression.
									pos1 = this.Oblicz("Round(" + pos1 + ")");
									step = "poz2: " + pos2;
									pos2 = this.Oblicz("Round(" + pos2 + ")");
									step = "wymX: " + dimX;
									dimX = this.Oblicz("Round(" + dimX + ")");
									step = "wymZ: " + dimZ;
									dimZ = this.Oblicz("Round(" + dimZ + ")");
									step = "12";
									for (int index = 0; index < pos1FrontArray.Length; ++index)
									{
										step = "poz1FrontArray[" + index + "]: " + pos1FrontArray[index];
										pos1FrontArray[index] = this.Oblicz("Round(" + pos1FrontArray[index] + ")");
									}
									for (int index = 0; index < pos2FrontArray.Length; ++index)
									{
										step = "poz2FrontArray[" + index + "]: " + pos2FrontArray[index];
										pos2FrontArray[index] = this.Oblicz("Round(" + pos2FrontArray[index] + ")");
									}
									for (int index = 0; index < pos3FrontArray.Length; ++index)
									{
										step = "poz3FrontArray[" + index + "]: " + pos3FrontArray[index];
										pos3FrontArray[index] = this.Oblicz("Round(" + pos3FrontArray[index] + ")");
									}
									for (int index = 0; index < dimXFrontArray.Length; ++index)
									{
										step = "wymXFrontArray[" + index + "]: " + dimXFrontArray[index];
										dimXFrontArray[index] = this.Oblicz("Round(" + dimXFrontArray[index] + ")");
									}
									for (int index = 0; index < dimZFrontArray.Length; ++index)
									{
										step = "wymZFrontArray[" + index + "]: " + dimZFrontArray[index];
										dimZFrontArray[index] = this.Oblicz("Round(" + dimZFrontArray[index] + ")");
									}
									step = "poprawkaY";
									correctionY = this.Oblicz("Round(" + correctionY + ")");
									// The computed correction overwrites {Y} in outIni, so later
									// space rows in this loop read the updated value wherever they
									// use {Y}.
									this.outIni.WriteValue("Parametry", "{Y}", correctionY, 1);
									string rectangleString = "";
									step = "rectangleString";
									// Appends one record per X dimension front:
									// pos1;pos2;dimX;dimZ;bitmap width;bitmap height;X;Z;space
									// name;space type;front pos1;front pos2;front dimX;front
									// dimZ@extra;front pos3;handing&. The loop runs on
									// dimXFrontArray's length. If another front array is shorter,
									// its index throws into the outer catch while step is
									// "rectangleString".
									for (int index = 0; index < dimXFrontArray.Length; ++index)
									{
										string[] rectangleParts = new string[35];
										rectangleParts[0] = rectangleString;
										rectangleParts[1] = pos1;
										rectangleParts[2] = ";";
										rectangleParts[3] = pos2;
										rectangleParts[4] = ";";
										rectangleParts[5] = dimX;
										rectangleParts[6] = ";";
										rectangleParts[7] = dimZ;
										rectangleParts[8] = ";";
										rectangleParts[9] = this.inIni.ReadValue("General", "TypeBitmapSize", 1);
										rectangleParts[10] = ";";
										rectangleParts[11] = this.inIni.ReadValue("General", "TypeBitmapSize", 2);
										rectangleParts[12] = ";";
										rectangleParts[13] = this.outIni.ReadValue("Parametry", "{X}", 1);
										rectangleParts[14] = ";";
										rectangleParts[15] = this.outIni.ReadValue("Parametry", "{Z}", 1);
										rectangleParts[16] = ";";
										rectangleParts[17] = spaceReader.GetString(0);
										rectangleParts[18] = ";";
										rectangleParts[19] = spaceType;
										rectangleParts[20] = ";";
										rectangleParts[21] = pos1FrontArray[index];
										rectangleParts[22] = ";";
										rectangleParts[23] = pos2FrontArray[index];
										rectangleParts[24] = ";";
										rectangleParts[25] = dimXFrontArray[index];
										rectangleParts[26] = ";";
										rectangleParts[27] = dimZFrontArray[index];
										rectangleParts[28] = "@";
										rectangleParts[29] = pos2FrontExtra[index];
										rectangleParts[30] = ";";
										rectangleParts[31] = pos3FrontArray[index];
										rectangleParts[32] = ";";
										rectangleParts[33] = handing;
										rectangleParts[34] = "&";
										rectangleString = string.Concat(rectangleParts);
									}
									string spaceName = spaceReader.GetString(0);
									// The entry's quoted fields follow the positions the tile loop
									// reads: 1 is the space name, 2 its type, 4 the name again, 8
									// the rectangle string and 9 the info text. The other fields
									// are empty, so caption and conditions come out blank.
									string[] entryParts = new string[9];
									entryParts[0] = spaceReader.GetString(0);
									entryParts[1] = "\" , \"";
									entryParts[2] = spaceType;
									entryParts[3] = "\" , \"\" , \"";
									entryParts[4] = spaceReader.GetString(0);
									entryParts[5] = "\" , \"\" , \"\" , \"\" , \"";
									entryParts[6] = rectangleString;
									entryParts[7] = "\", \"";
									entryParts[8] = spaceInfo;
									string entry = string.Concat(entryParts);
									this.inIni.WriteValue("tempWizzard", spaceName, entry, true);
									step = "GetCandidates(" + unitType + "," + spaceReader.GetString(0) + ")";
									// The candidate methods receive the unit type and space name.
									// The handing-field flag is passed only on the non-DGV path.
									if (section.Contains("SQLDEF_DGV"))
										this.GetCandidatesForDGV(unitType, spaceReader.GetString(0));
									else
										this.GetCandidatesForSpace(unitType, spaceReader.GetString(0), hasHandingField);
									// Each space name also gets a Wizards entry of "CLOSE", "",
									// "Root".
									this.inIni.WriteValue("Wizards", spaceReader.GetString(0), "\"CLOSE\", \"\", \"Root\"", false);
									step = "Zapisano (" + unitType + "," + spaceReader.GetString(0) + ")";
								}
								spaceReader.Close();
							}
							else
							{
								// The form is closed with Cancel, but the method still runs on
								// through the tile loop below.
								MessageBox.Show("Brak propozycji dla wybranej szafki", "Kreator doboru akcesoriów", MessageBoxButtons.OK);
								this.DialogResult = DialogResult.Cancel;
								this.Close();
							}
							this.connSdf.Close();
							// section switches to tempWizzard only after the database work
							// completes without an exception. After a failure, the loop below
							// reads the original section name.
							section = "tempWizzard";
						}
						catch (Exception ex)
						{
							// The connection is closed here too, so the next Open on it works.
							this.connSdf.Close();
							MessageBox.Show("Obliczanie przestrzeni: " + step + " \n" + ex.ToString());
						}
					}

					// Each key of the section becomes at most one tile. Caption (position 3) and
					// description (position 4) use the same "@index" translation scheme as the
					// question.
					string[] keys = this.inIni.ReadKeys(section);
					foreach (string key in keys)
					{
						string name = this.inIni.ReadValue(section, key, 1);
						string caption = this.inIni.ReadValue(section, key, 3);
						if (caption.Contains("@"))
						{
							char[] atSeparator = new char[1]{ '@' };
							string[] captionParts = caption.Split(atSeparator);
							string translated = SettingsProgram.Trans[Convert.ToInt16(captionParts[1])];
							caption = translated != "ERROR" ? translated : captionParts[0];
							if (SettingsProgram.Translate == "Automatic")
								this.inIni.WriteValue("Translation", section + "_" + key + "_3", captionParts[1] + "\",\"" + captionParts[0], true);
						}
						else
						{
							// Auto-tagging advances the shared TranslateStartIndex once per
							// untagged caption and once per untagged description.
							if (SettingsProgram.Translate == "Automatic")
							{
								int newIndex = SettingsProgram.TranslateStartIndex + 1;
								SettingsProgram.TranslateStartIndex = newIndex;
								this.inIni.WriteValue(section, key, caption + "@" + newIndex, 3);
								this.inIni.WriteValue("Translation", section + "_" + key + "_3", newIndex + "\",\"" + caption, true);
							}
						}
						string description = this.inIni.ReadValue(section, key, 4);
						if (description.Contains("@"))
						{
							char[] atSeparator = new char[1]{ '@' };
							string[] descriptionParts = description.Split(atSeparator);
							string translated = SettingsProgram.Trans[Convert.ToInt16(descriptionParts[1])];
							description = translated != "ERROR" ? translated : descriptionParts[0];
							if (SettingsProgram.Translate == "Automatic")
								this.inIni.WriteValue("Translation", section + "_" + key + "_4", descriptionParts[1] + "\",\"" + descriptionParts[0], true);
						}
						else
						{
							if (SettingsProgram.Translate == "Automatic")
							{
								int newIndex = SettingsProgram.TranslateStartIndex + 1;
								SettingsProgram.TranslateStartIndex = newIndex;
								this.inIni.WriteValue(section, key, description + "@" + newIndex, 4);
								this.inIni.WriteValue("Translation", section + "_" + key + "_4", newIndex + "\",\"" + description, true);
							}
						}
						string conditions = this.inIni.ReadValue(section, key, 6);
						// DefTypeChoice in outIni holds, for this wizard, the last chosen name at
						// position 1 and a scroll offset at position 2.
						string lastChosen = this.outIni.ReadValue("DefTypeChoice", wizard, 1);
						string scrollPosition = this.outIni.ReadValue("DefTypeChoice", wizard, 2);
						if (scrollPosition != "")
						{
							// AutoScrollPosition's setter takes positive offsets, so the stored
							// value is negated: a stored -240 scrolls to 240.
							int scrollY = -Convert.ToInt32(scrollPosition);
							// Under Mono the splash thread's message loop can take the X event that
							// the scroll waits for, so while it runs (at start) the position is put
							// back once the form is shown, after Form1_Load has closed the splash.
							if (this._splashScreenThread.IsAlive)
								this.Shown += delegate { this.Flow_typy.AutoScrollPosition = new Point(this.Flow_typy.AutoScrollPosition.X, scrollY); };
							else
								this.Flow_typy.AutoScrollPosition = new Point(this.Flow_typy.AutoScrollPosition.X, scrollY);
						}
						// A tile is added only when SprawdzWarunek accepts its conditions. An
						// empty conditions field always passes.
						bool conditionsMet = true;
						if (!(conditions == ""))
						{
							foreach (string condition in conditions.Split(semicolon))
							{
								bool conditionResult = this.SprawdzWarunek(conditions);
								if (!conditionResult)
									conditionsMet = false;
							}
						}
						else
							conditionsMet = true;
						if (conditionsMet)
						{
							// Tiles are UnitPictureBoxOne controls. Their Name carries the entry's
							// position 1 and their Text carries the caption.
							UnitPictureBoxOne pictureBoxOne = new UnitPictureBoxOne();
							pictureBoxOne.BorderStyle = BorderStyle.FixedSingle;
							pictureBoxOne.Cursor = Cursors.Hand;
							pictureBoxOne.Name = name;
							// The Tag starts with this key, followed by position 8 of every key in
							// the section. For keys A and B with "r1" and "r2", the Tag is
							// "A|r1|r2|".
							string tagText = key + "|";
							foreach (string otherKey in this.inIni.ReadKeys(section))
								tagText = tagText + this.inIni.ReadValue(section, otherKey, 8) + "|";
							pictureBoxOne.Tag = tagText;
							pictureBoxOne.doorReplacmentString = this.inIni.ReadValue(section, key, 9);
							pictureBoxOne.doorRectangleString = this.inIni.ReadValue(section, key, 8);
							pictureBoxOne.BorderColor = Color.Black;
							pictureBoxOne.BorderWidth = 0;
							pictureBoxOne.BackColor = Color.White;
							// The first tile shown is highlighted and stored as lastChoice, so
							// there is always one highlighted tile to unmark when a saved choice
							// matches later.
							if (firstItem)
							{
								this.ostatnioWybrany = name;
								pictureBoxOne.BorderColor = Color.Orange;
								pictureBoxOne.BorderWidth = 2;
								this.lastChoice = pictureBoxOne;
								firstItem = false;
							}
							// A tile matching the saved choice takes the orange border from the
							// previous lastChoice. If no name matches, the first tile stays
							// selected.
							if (name == lastChosen)
							{
								this.ostatnioWybrany = name;
								pictureBoxOne.BorderColor = Color.Orange;
								pictureBoxOne.BorderWidth = 2;
								if (pictureBoxOne != this.lastChoice)
								{
									this.lastChoice.BorderColor = Color.Black;
									this.lastChoice.BorderWidth = 0;
									this.lastChoice = pictureBoxOne;
								}
							}
							pictureBoxOne.Text = caption;
							pictureBoxOne.ContextMenuStrip = this.AdminPopUp1;
							pictureBoxOne.SizeMode = PictureBoxSizeMode.Zoom;
							// The tile size comes from TypeBitmapSize positions 1 and 2, the same
							// values written into each rectangle record. Text that is not numeric
							// makes Convert.ToInt16 throw.
							pictureBoxOne.Size = new System.Drawing.Size(Convert.ToInt16(this.inIni.ReadValue("General", "TypeBitmapSize", 1)), Convert.ToInt16(this.inIni.ReadValue("General", "TypeBitmapSize", 2)));

							// Every tile loads the same dynKorpus.jpg image from the Grafika
							// folder under the startup path, and clicks go to wybranyTypDef.
							string dynamicPath = "\\Grafika\\UI_typy\\dynKorpus.jpg";
							pictureBoxOne.ImageLocation = Application.StartupPath + "\\" + dynamicPath;
							pictureBoxOne.Click += new EventHandler(this.wybranyTypDef);
							this.Flow_typy.Controls.Add(pictureBoxOne);
						}
						this.Flow_Parametry.Controls.Clear();
					}
				}



			/// <summary>
			/// Leave handler for a NumericUpDown. The sender is cast with as, so any other control
			/// type would leave numericUpDown null.
			/// </summary>
			private void numeric_Leave(object sender, EventArgs e)
			{
				NumericUpDown numericUpDown = sender as NumericUpDown;
				if (numericUpDown.Value < numericUpDown.Minimum && numericUpDown.Value > numericUpDown.Maximum)
				{
					if (numericUpDown.Value < numericUpDown.Minimum)
						numericUpDown.Value = numericUpDown.Minimum;
					if (numericUpDown.Value > numericUpDown.Maximum)
						numericUpDown.Value = numericUpDown.Maximum;
				}
				if (numericUpDown.Value.ToString() == "")
					numericUpDown.Value = numericUpDown.Minimum;
			}


			/// <summary>
			/// Closes the database connection before closing the form with a Cancel result.
			/// </summary>
			private void endBtn_Click(object sender, EventArgs e)
			{
				this.connSdf.Close();
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}


			/// <summary>
			/// Returns true only if every ';'-separated part of the condition string evaluates to
			/// exactly the text "True".
			/// </summary>
			private bool SprawdzWarunek(string warunki)
			{
				char[] separator = new char[1]{ ';' };
				string[] czesci = warunki.Split(separator);
				bool wynik = true;
				foreach (string warunek in czesci)
				{
					// PodstawZmienne fills in the variables. Single quotes become double quotes,
					// Polish diacritics become plain ASCII letters and commas become dots, so
					// Oblicz receives an expression it can parse.
					string podstawiony = this.PodstawZmienne(warunek);
					string wyrazenie = podstawiony.Replace("'", "\"").Replace("ż", "z").Replace("ź", "z").Replace("ć", "c").Replace("ń", "n").Replace("ą", "a").Replace("ś", "s").Replace("ł", "l").Replace("ę", "e").Replace("ó", "o").Replace(",", ".");
					try
					{
						// If Oblicz throws, wyrazenie keeps the substituted expression, which is
						// not "True", so that part fails.
						wyrazenie = this.Oblicz(wyrazenie);
					}
					catch
					{
					}
					if (wyrazenie != "True")
						wynik = false;
				}
				return wynik;
			}
		}

}
