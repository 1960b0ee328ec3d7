/*
 * Handles mouse clicks on the accessory grid. A right click opens a filter box for the code or
 * name column. A left click on a data row opens any link in the clicked cell, then turns the row's
 * code into a definition section in defIni. That path reads the accessory's front type and price
 * from the SQL CE database, applies the price correction from the settings table, and takes door
 * geometry from lastChoice.doorRectangleString. Rows of the code's own definition table, or of a
 * shared fallback table, are filled with that geometry, and codes with their own table also get
 * controller, door and drawing-removal sections.
 */
using Dalmerio;
using Skybound.VisualTips;
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;


namespace UniversalMod
{
    public partial class FormaGlowna : Form
    {
        #region DataGridView

        // Obsluga DGV ...
        private void click_DataGridViewBySQLChoose(object sender, MouseEventArgs e)
        {
            // Cleared on every click, before either button is checked.
            ContextMenuStripEnabled = false;
            DataGridView dgv = (DataGridView)sender;

            if (e.Button == MouseButtons.Right)
            {
                // hitCell is a field, not a local, so the hit row and column stay set after this
                // handler returns.
                hitCell = dgv.HitTest(e.X, e.Y);

                ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
                ContextMenu_UC_LabelTextBoxOK ucFilter = new ContextMenu_UC_LabelTextBoxOK();

                // Only columns 0 and 1 get label text and an OK handler here. A right click on any
                // other column still shows the box, with no text set and nothing wired to OK.
                if (hitCell.ColumnIndex == 0)
                {
                    ucFilter.Controls["label1"].Text = "Filtruj kod:";
                    ucFilter.Controls["okUCButton"].Click += new EventHandler(okFilterArtNoButton_Click);
                }
                if (hitCell.ColumnIndex == 1)
                {
                    ucFilter.Controls["label1"].Text = "Filtruj nazwę:";
                    ucFilter.Controls["okUCButton"].Click += new EventHandler(okFilterNameButton_Click);
                }   

                // The user control is wrapped in a ToolStripControlHost so it can sit inside the
                // menu as a single item.
                ToolStripControlHost ucControlHost = new ToolStripControlHost(ucFilter);
                contextMenuStrip.Items.Add(ucControlHost);
                // Mono's Show(control, point) leaves SourceControl empty, so the grid rides along here.
                contextMenuStrip.Tag = dgv;

                // Focus is requested after Show, once the menu and its text box are on screen.
                contextMenuStrip.Show(dgv, e.Location);
                ucFilter.Controls["textBox1"].Focus();        
            }

            if (e.Button == MouseButtons.Left)
            {
                hitCell = dgv.HitTest(e.X, e.Y);

                // kod doubles as a flag: the sentinel "Nothing" means no data row was hit and
                // skips all database work. price starts at "0" but is overwritten at step 2.
                String kod = "Nothing";
                String price = "0";


                // The grid's empty new-row line is never read, so a click there or on a header
                // leaves kod as "Nothing" and nothing below runs.
                if (hitCell.RowIndex >= 0 && !dgv.Rows[hitCell.RowIndex].IsNewRow)
                {
                    // Column 0 holds the article code used for every lookup below.
                    kod = dgv.Rows[hitCell.RowIndex].Cells[0].Value.ToString();

                    // Any link-type column passes the cell's text to the shell through
                    // Process.Start, so it may be a file path or a URL.
                    if (hitCell.ColumnIndex >= 0 && dgv.Columns[hitCell.ColumnIndex] is DataGridViewLinkColumn)
                    {
                        string linkFoto = dgv.Rows[hitCell.RowIndex].Cells[hitCell.ColumnIndex].Value.ToString();
                        // TopMost is cleared so the opened file or link is not hidden behind this
                        // window. An empty link cell opens nothing.
                        Form.ActiveForm.TopMost = false;
                        if (linkFoto != "") System.Diagnostics.Process.Start(linkFoto);
                    }
                    // Column 22 is handled by its index, independently of the link-column test
                    // above.
                    if (hitCell.ColumnIndex == 22) // catalogue Link
                    {
                        string linkKat = dgv.Rows[hitCell.RowIndex].Cells[22].Value.ToString();
                        Form.ActiveForm.TopMost = false;
                        if (linkKat != "") System.Diagnostics.Process.Start(linkKat);
                    }
                }

                if (kod != "Nothing")
                {
                    // The connection is opened here and closed only after the catch below. Open
                    // sits outside every try, so a failure to open leaves the handler.
                    connSdf.Open();

                    // step records the last stage reached and is printed by the catch at the end,
                    // which places a failure in the sequence.
                    String step = "0";

                    bool tableExist = false;
                    // Whether the code has its own definition table is probed by running a count
                    // on it; any exception, a missing table included, counts as absent. A ']' in
                    // the code is doubled so the code stays inside the bracketed name.
                    String testQuery = "SELECT COUNT(*) FROM [tb_definition_PEKA-" + kod.Replace("]", "]]") + "]";
                    SqlCeCommand testCmd = new SqlCeCommand(testQuery, connSdf);

                    try
                    {
                        testCmd.ExecuteScalar();
                        tableExist = true;
                    }
                    catch
                    {
                        tableExist = false;
                    }


                    SqlCeDataReader rdr = null;
                    SqlCeCommand cmd;

                    try
                    {
                        step = "1";
                        // oczekiwanyTypFrontu is a field that step 14 compares with
                        // originalnyTypFrontu. For an unknown code ExecuteScalar returns null,
                        // ToString on it throws, and the catch reports step 1.
                        SqlCeCommand cmdA = new SqlCeCommand("SELECT [ART_FR_TYPE] FROM [tb_Accessory_PEKA] WHERE [ART_NO]=@artNo", connSdf);
                        cmdA.Parameters.AddWithValue("@artNo", kod);
                        oczekiwanyTypFrontu = cmdA.ExecuteScalar().ToString();

                        step = "2";
                        SqlCeCommand cmdP = new SqlCeCommand("SELECT [PRICE] FROM [tb_Accessory_PEKA] WHERE [ART_NO]=@artNo", connSdf);
                        cmdP.Parameters.AddWithValue("@artNo", kod);
                        price = cmdP.ExecuteScalar().ToString();

                        // korekta ceny
                        step = "3";
                        // Both correction settings are read as strings. If a query throws,
                        // whichever value is not yet read keeps its default of "0" or "1".
                        String korektaStale_SqlCommand = "SELECT Value FROM [tb__Settings] WHERE SettingName = 'KorekcjaCeny_stala'";
                        String korektaMnoznik_SqlCommand = "SELECT Value FROM [tb__Settings] WHERE SettingName = 'KorekcjaCeny_mnoznik'";

                        String korektaStale_Value = "0";
                        String korektaMnoznik_Value = "1";

                        SqlCeCommand korektaStale_Cmd = new SqlCeCommand(korektaStale_SqlCommand, connSdf);
                        SqlCeCommand korektaMnoznik_Cmd = new SqlCeCommand(korektaMnoznik_SqlCommand, connSdf);

                        try
                        {
                            korektaStale_Value = (String)korektaStale_Cmd.ExecuteScalar();
                            korektaMnoznik_Value = (String)korektaMnoznik_Cmd.ExecuteScalar();
                        }
                        catch (Exception)
                        {}
                        

                        // A NULL or blank setting falls back to the neutral value: add 0, or
                        // multiply by 1.
                        if (korektaStale_Value == null || korektaStale_Value.Trim() == "")
                            korektaStale_Value = "0";

                        if (korektaMnoznik_Value == null || korektaMnoznik_Value.Trim() == "")
                            korektaMnoznik_Value = "1";


                        try
                        {
                            // The constant is scaled by 100 to match the price scaling in the
                            // formula below. Commas become dots first, so a decimal comma reads as
                            // a point. If Oblicz throws, the unscaled text is kept.
                            korektaStale_Value = Oblicz(korektaStale_Value.Replace(",", ".") + " *100");
                        }
                        catch (Exception)
                        {}
                        

                        // Built as text for Oblicz. With price "12,5", multiplier "1,2" and a
                        // constant that became "300", this gives "12,5*100*1,2+300". After the
                        // comma replacement that is Round(12.5*100*1.2+300), which is 1800 when
                        // evaluated as arithmetic. A letter x or X in the multiplier becomes the *
                        // operator.
                        string formula = price + "*100*" + korektaMnoznik_Value.ToUpper().Replace("X", "*") + "+" + korektaStale_Value;
                        // If evaluation fails, the error is shown at step 3 below and nothing is
                        // written.
                        formula = Oblicz("Round(" + formula.Replace(",", ".") + ")");

                        // From here price holds the rounded, corrected value, which is written as
                        // the retail price at the end.
                        price = formula;

                        String query = "SELECT * FROM [tb_definition_PEKA-" + kod.Replace("]", "]]") + "]";
                        // Codes without their own table use the shared _INNE definition table. The
                        // front, controller and cut sections further down are then skipped.
                        if (tableExist == false) query = "SELECT * FROM [tb_definition_PEKA-_INNE]";

                        cmd = new SqlCeCommand(query, connSdf);

                        rdr = cmd.ExecuteReader();

                        step = "4";
                        
                        // doorRectangleString holds one ';'-separated record per door, with the
                        // records joined by '&'. Only the first record supplies the size, offsets,
                        // formula, unit type and side used for every row.
                        String doorRectangleString = lastChoice.doorRectangleString;
                        char[] delimiter1 = new char[] { '&' };
                        String[] operacje_pionowa = doorRectangleString.Split(delimiter1);
                        step = "5";
                        char[] delimiter2 = new char[] { ';' };
                        String[] doorRectangleParams = operacje_pionowa[0].Split(delimiter2);

                        // A record is read as 0 left offset, 1 bottom offset, 2 height, 3 width, 8
                        // formula, 9 unit type, 15 side, and 10 to 14 middle and mirror values.
                        // Convert.ToInt16 throws on non-numeric text or on values outside
                        // -32768..32767, and the catch then reports the current step.
                        int doorHeight = System.Convert.ToInt16(doorRectangleParams[2]);
                        int doorWidth = System.Convert.ToInt16(doorRectangleParams[3]);
                        int doorOffsetLeft = System.Convert.ToInt16(doorRectangleParams[0]);
                        int doorOffsetBottom = System.Convert.ToInt16(doorRectangleParams[1]);

                        String doorFormula = doorRectangleParams[8];
                        String unitType = doorRectangleParams[9];
                        String sideR_L = doorRectangleParams[15];

                        String doorSide = "";

                        //rdr.GetString(x) - start from 0
                        step = "6";
                        // For EndUnitCargo the letter maps straight, L to Lewy and P to Prawy; for
                        // every other unit type the mapping is swapped. In the else branch P is
                        // tested first, and the "Lewy" it produces no longer equals "L", so the
                        // second test cannot undo it. Any other value, an empty one included,
                        // passes through unchanged.
                        if (unitType == "EndUnitCargo")
                        {
                            if (sideR_L == "L") sideR_L = "Lewy";
                            if (sideR_L == "P") sideR_L = "Prawy";
                        }
                        else
                        {
                            if (sideR_L == "P") sideR_L = "Lewy";
                            if (sideR_L == "L") sideR_L = "Prawy";
                        }

                        step = "7";
						// A non-numeric value in these fields stops the whole write at step 7.
						int doorMiddle = System.Convert.ToInt16(doorRectangleParams[10]);
                        int doorMirror_X_offset = System.Convert.ToInt16(doorRectangleParams[11]);
                        int doorMirror_Y_offset = System.Convert.ToInt16(doorRectangleParams[12]);
                        String doorMirror_Direction = doorRectangleParams[13];
                        int doorMirror_Direction_Rotation = System.Convert.ToInt16(doorRectangleParams[14]);
                        int doorMirror_Direction_Rotation_B;
                        String doorMirror_Direction_Rotation_F;

                        char[] delimiter3 = new char[] { '@' };
                        // As in the loop below, a mirror field without '@' is the side number
                        // alone and its mod string defaults to "0".
                        String[] operacje_pozioma_mirror = doorMirror_Direction.Split(delimiter3);
                        {
                            doorMirror_Direction_Rotation_B = System.Convert.ToInt16(operacje_pozioma_mirror[0]);
                            doorMirror_Direction_Rotation_F = operacje_pozioma_mirror.Length > 1 ? operacje_pozioma_mirror[1] : "0";
                        }

                        // The arrays have one slot per '&' segment, but the loop below fills all
                        // but the last.
                        int[] doorLastPlace_SIDE = new int[operacje_pionowa.Length];
                        int[] doorLastPlace_X = new int[operacje_pionowa.Length];
                        int[] doorLastPlace_Y = new int[operacje_pionowa.Length];
                        int[] doorLastPlace_Z = new int[operacje_pionowa.Length];
                        int[] doorLastPlace_mod = new int[operacje_pionowa.Length];
                        String[] doorLastPlace_mod_string = new String[operacje_pionowa.Length];

                        step = "8";

                        // Runs Length - 1 times: "a&b&" splits into three segments and yields two
                        // doors, while a string with no '&' yields none and leaves the front,
                        // controller and cut loops empty too. Per record, index 10 is X, 11 is Y,
                        // 12 the mod, 13 the side with an optional '@' mod string, and 14 is Z.
                        for (int i = 0; i < operacje_pionowa.Length - 1; i++)
                        {
                            String[] doorRectangleParams_n = operacje_pionowa[i].Split(delimiter2);
                            doorLastPlace_X[i] = System.Convert.ToInt16(doorRectangleParams_n[10]);
                            doorLastPlace_Y[i] = System.Convert.ToInt16(doorRectangleParams_n[11]);
                            doorLastPlace_mod[i] = System.Convert.ToInt16(doorRectangleParams_n[12]);
                            String mirror_angle_n = doorRectangleParams_n[13];
                            doorLastPlace_Z[i] = System.Convert.ToInt16(doorRectangleParams_n[14]);
                            if (mirror_angle_n.Contains("@"))
                            {
                                String[] operacje_pozioma_mirror_nn = mirror_angle_n.Split(delimiter3);
                                doorLastPlace_SIDE[i] = System.Convert.ToInt16(operacje_pozioma_mirror_nn[0]);
                                doorLastPlace_mod_string[i] = operacje_pozioma_mirror_nn[1];
                            }
                            else
                            {
                                doorLastPlace_SIDE[i] = System.Convert.ToInt16(mirror_angle_n);
                                doorLastPlace_mod_string[i] = "0";
                            }

                        }
 
                        step = "9";

                        // The section name joins the code and the first record's formula. The
                        // section is removed first, so keys from an earlier click on the same code
                        // and formula do not linger among the new ones.
                        String DEF_addname = "DEF_" + kod + "_" + doorFormula;
                        defIni.RemoveSection(DEF_addname);

                        //KPL dodatkowe informacje
                        String doorOffset = "0";
                        // Only codes starting with "15." ask for an extra offset. Cancelling the
                        // dialog keeps "0", and this value is later added to every Zsize.
                        if (kod.StartsWith("15."))
                        {
                            Prompt promptBox = new Prompt();
                            DialogResult dialogResult = promptBox.ShowDialog();

                            if (dialogResult == DialogResult.OK) doorOffset = promptBox.offset.ToString();
                            promptBox.Dispose();
                        }
 

                        int doorsRecordCounter = 0;
                        // Each definition row becomes one key of the section, named by its column
                        // 0, after its placeholders are filled from the door geometry. GetString
                        // throws on a NULL cell, which ends the write at the catch.
                        while (rdr.Read())
                        {
                            doorsRecordCounter++;

                            String section = rdr.GetString(0);
                            String name = rdr.GetString(1);

							if (name == "%INNE%") name = kod;//dla "Podstawa pod zlew - FMP 2000"
							
                            String imagePath = rdr.GetString(2);
                            String paramA = rdr.GetString(3);
                            String paramB = rdr.GetString(4);

                            // Columns 8 to 11 are not read; column 12 carries the side written as
                            // the last field.
                            String side_L = rdr.GetString(12);
                            String Yoffset = rdr.GetString(6);
                            String Xoffset = rdr.GetString(5);
                            String Zsize = rdr.GetString(7);

                            step = "10";
                            // {Y} comes from the Parametry section of outIni, not from the door
                            // record.
                            Yoffset = Yoffset.Replace("{Y}", outIni.ReadValue("Parametry", "{Y}", 1));  

                            //{Z}-2*{GP_Parent} -> dokladne dopasowanie
                            if (paramB.Contains("{Z}-2*{GP_Parent}"))
                            {
                                // The exact pattern "{Z}-2*{GP_Parent}" collapses to the bare
                                // width, while any other {Z} keeps the parent term. With width
                                // 596, "{Z}-2*{GP_Parent}" becomes "596" and "{Z}-10" becomes
                                // "596+2*{GP_Parent}-10".
                                paramB = paramB.Trim().Replace("{Z}-2*{GP_Parent}", doorWidth.ToString());
                            }
                            else
                            {
                                paramB = paramB.Trim().Replace("{Z}", doorWidth.ToString() + "+2*{GP_Parent}");
                            }


                            // {A} -> korekta dla katalogowego elementu
                            // Wycena gorniaka kuchennego:  Scianki = [A] + 28 Lub [A] + 40
                            if (imagePath.Contains("{A}"))
                            {
                                // {A} takes the door height from index 2 of the first record.
                                imagePath = imagePath.Trim().Replace("{A}", doorHeight.ToString());
                            }


                            // {A}/2 -> dokladne dopasowanie w srodku ograniczenia / punktowa korekta korpusu jedynie dla katalogowego elementu
                            // Wycena gorniaka kuchennego:  Ramiak oszkln SBS/S = 2 x [A]/2 + 28 Lub 2 x [A]/2 + 40
                            if (Xoffset.Trim().Contains("{X}/2"))
                            {
                                Xoffset = Xoffset.Replace("{X}/2", doorHeight.ToString() + "/2");
                            }

                            step = "11";

                            // An Xoffset with no {X} left is shifted by the door's left offset,
                            // and {GP_Parent} becomes 0 so that term drops out. An Xoffset still
                            // holding {X} is written as it is.
                            if (!Xoffset.Contains("{X}"))
                            {
                                Xoffset = Xoffset + "+" + doorOffsetLeft.ToString();
                                Xoffset = Xoffset.Replace("{GP_Parent}", "0"); //dzieki temu usuwa cale poswiadczenie (KPL)
                            }

                            // Zsize is always shifted by the bottom offset. For example, "{Z}"
                            // with width 596 and bottom offset 100 becomes "{Z}+100" and then
                            // "596+100".
                            Zsize = Zsize + "+" + doorOffsetBottom.ToString();
                            Zsize = Zsize.Replace("{GP_Parent}", "0"); //dzieki temu usuwa cale poswiadczenie (KPL)
                            Zsize = Zsize.Replace("{Z}", doorWidth.ToString());

                            if (kod.StartsWith("15."))
                            {
                                Zsize = Zsize + "+" + doorOffset;
                            }


                            step = "12";
                            // Rows whose name contains ChangeDLTType are read and filled but not
                            // written.
                            if (!name.Contains("ChangeDLTType")) //przeskakuje pozycje 
                            {
                                // Twelve fields are joined by " , ": name, image, A, B, X, Y, Z,
                                // four empty fields, then side. The value has no outer quotes of
                                // its own and these writes pass true, whereas the final
                                // TEMP_DEF_ACCESSORY write passes false and supplies every quote
                                // itself.
                                defIni.WriteValue(DEF_addname, section, name + "\" , \""
                                                                       + imagePath + "\" , \""
                                                                       + paramA + "\" , \""
                                                                       + paramB + "\" , \""
                                                                       + Xoffset + "\" , \""
                                                                       + Yoffset + "\" , \""
                                                                       + Zsize + "\" , \"\" ,\"\" ,\"\" ,\"\" , \""
                                                                       + side_L + "\"", true);
                            }


                        }

                        // The sections below are written only for codes with their own definition
                        // table.
                        if (tableExist)
                        {
                            // An empty side falls back to Prawy only for codes ending in '_'.
                            // Otherwise the mapped side is used, even when it is empty.
                            if (sideR_L == "" && kod.EndsWith("_"))
                            {
                                doorSide = "Prawy";
                            }
                            else
                            {
                                doorSide = sideR_L;
                            }


                            //front
                            for (int i = 0; i < operacje_pionowa.Length - 1; i++)
                            {
                                // doorReplacmentString is split on '&' like the rectangle string
                                // and must have at least as many segments. If it has fewer,
                                // indexing throws and the catch reports the step last set.
                                String[] doorRemoveDrawingString_n = lastChoice.doorReplacmentString.Split(delimiter1);
                                // For example, segment "ABC" becomes "ABC:600:99:kTrue" and then
                                // "ABC;600;99;kTrue".
                                String doorRemoveDrawingString = doorRemoveDrawingString_n[i] + ":600:99:kTrue";
                                doorRemoveDrawingString = doorRemoveDrawingString.Replace(":", ";");

                                defIni.WriteValue(DEF_addname, "RemoveDrawingMod_" + i, "mod:RemoveDrawing@%PARENT%@" + doorRemoveDrawingString + "\" , \"0\" , \"0\" , \"0\" , \"\" , \"\" , \"\" , \"\" ,\"\" ,\"\" ,\"\" , \"\"", true);
                            }


                            //Tworzenie sterowni
                            step = "13";
                            for (int i = 0; i < operacje_pionowa.Length - 1; i++)
                            {
                                // For codes 15. and 07.31, the first door gets its own controller
                                // key, newDoorKPL, and the door names
                                // TEMP_DEF_ACCESSORY_newDoorKPL as its parent instead of defChild.
                                if (i == 0)
                                {
                                    if (kod.ToLower().StartsWith("15.") || kod.ToLower().StartsWith("07.31"))
                                    {
                                        // Position fields run X, Z, Y: the Z value sits in the
                                        // middle slot.
                                        defIni.WriteValue(DEF_addname, "newDoorKPL", "FRONT_STEROWANIE\" , \"" + doorLastPlace_mod[i] + "\" , \"18\" , \"" + doorLastPlace_SIDE[i] + "\" , \"ParentRel:" + doorLastPlace_X[i] + "\" , \"ParentRel:" + doorLastPlace_Z[i] + "\" , \"ParentRel:" + doorLastPlace_Y[i] + "\" , \"\" ,\"\" ,\"" + doorSide + "\" ,\"\" , \"%PARENT%\" , \"\" , \"%PARENT%", true);
                                        defIni.WriteValue(DEF_addname, "newDoor_" + i, "1325768726:FRONT:" + doorLastPlace_mod_string[i] + "\" , \"" + doorLastPlace_mod[i] + "\" , \"18\" , \"" + doorLastPlace_SIDE[i] + "\" , \"ParentRel:" + doorLastPlace_X[i] + "\" , \"ParentRel:" + doorLastPlace_Z[i] + "\" , \"ParentRel:" + doorLastPlace_Y[i] + "\" , \"\" ,\"\" ,\"" + doorSide + "\" ,\"\" , \"TEMP_DEF_ACCESSORY_newDoorKPL\" , \"\" , \"%PARENT%", true);

                                    }
                                    else
                                    {
                                        defIni.WriteValue(DEF_addname, "newDoor_" + i, "1325768726:FRONT:" + doorLastPlace_mod_string[i] + "\" , \"" + doorLastPlace_mod[i] + "\" , \"18\" , \"" + doorLastPlace_SIDE[i] + "\" , \"ParentRel:" + doorLastPlace_X[i] + "\" , \"ParentRel:" + doorLastPlace_Z[i] + "\" , \"ParentRel:" + doorLastPlace_Y[i] + "\" , \"\" ,\"\" ,\"" + doorSide + "\" ,\"\" , \"defChild\" , \"\" , \"%PARENT%", true);
                                    }
                                }
                                else
                                {
                                    // For codes 15. and 07.31, every later door writes the same
                                    // key, newDoorKPL_2. Other codes use the FMP type for later
                                    // doors, where the first door uses FRONT.
                                    if (kod.ToLower().StartsWith("15.") || kod.ToLower().StartsWith("07.31"))
                                    {
                                        defIni.WriteValue(DEF_addname, "newDoorKPL_2", "FRONT_STEROWANIE2\" , \"" + doorLastPlace_mod[i] + "\" , \"18\" , \"" + doorLastPlace_SIDE[i] + "\" , \"ParentRel:" + doorLastPlace_X[i] + "\" , \"ParentRel:" + doorLastPlace_Z[i] + "\" , \"ParentRel:" + doorLastPlace_Y[i] + "\" , \"\" ,\"\" ,\"" + doorSide + "\" ,\"\" , \"%PARENT%\" , \"\" , \"%PARENT%", true);
                                        // For the second and later doors of these codes, the side
                                        // is always "Prawy", not doorSide.
                                        defIni.WriteValue(DEF_addname, "newDoor_" + i, "1325768726:FRONT:" + doorLastPlace_mod_string[i] + "\" , \"" + doorLastPlace_mod[i] + "\" , \"18\" , \"" + doorLastPlace_SIDE[i] + "\" , \"ParentRel:" + doorLastPlace_X[i] + "\" , \"ParentRel:" + doorLastPlace_Z[i] + "\" , \"ParentRel:" + doorLastPlace_Y[i] + "\" , \"\" ,\"\" ,\"Prawy\" ,\"\" , \"TEMP_DEF_ACCESSORY_newDoorKPL_2\" , \"\" , \"%PARENT%", true);

                                    }
                                    else
                                    {
                                        defIni.WriteValue(DEF_addname, "newDoor_" + i, "1325768726:FMP:" + doorLastPlace_mod_string[i] + "\" , \"" + doorLastPlace_mod[i] + "\" , \"18\" , \"" + doorLastPlace_SIDE[i] + "\" , \"ParentRel:" + doorLastPlace_X[i] + "\" , \"ParentRel:" + doorLastPlace_Z[i] + "\" , \"ParentRel:" + doorLastPlace_Y[i] + "\" , \"\" ,\"\" ,\"" + doorSide + "\" ,\"\" , \"defChild\" , \"\" , \"%PARENT%", true);
                                    }
                                }
                            }

                            //Tworzenie sciecia
                            step = "14";
                            for (int i = 0; i < operacje_pionowa.Length - 1; i++)
                            {
                                {
                                    // The segment for door i is the drawing name the cut removes,
                                    // and it may be replaced below.
                                    String[] doorRemoveDrawingString_n = lastChoice.doorReplacmentString.Split(delimiter1);
                                    String doorRemoveDrawingString = doorRemoveDrawingString_n[i];
                                    // The name is swapped only when showAllDoorWithReplacements is
                                    // on and the front type read at step 1 differs from
                                    // originalnyTypFrontu.
                                    if (showAllDoorWithReplacements)
                                    {
                                        if (oczekiwanyTypFrontu != originalnyTypFrontu)
                                        {
                                            try
                                            {
                                                string addonDoorReplacment = "";

                                                // The column and table names come from the front
                                                // type and FusionCatalogueId with ']' doubled, and
                                                // the source name goes in as a parameter. Any
                                                // exception keeps the original name.
                                                String komendaSQL = "SELECT [NEW_" + oczekiwanyTypFrontu.Replace("]", "]]") + "] FROM [tb_CatalogueDoors_" + FusionCatalogueId.Replace("]", "]]") + "] WHERE ([SOURCE_NO] = @sourceNo)";
                                                SqlCeCommand komenda = new SqlCeCommand(komendaSQL, connSdf);
                                                komenda.Parameters.AddWithValue("@sourceNo", doorRemoveDrawingString);

                                                // DBNull means there is no entry for this front
                                                // type, and no row gives null. Both, BRAK_DANYCH
                                                // and BEZ_ZMIANY keep the original name.
                                                if (!System.DBNull.Value.Equals(komenda.ExecuteScalar())) {
                                                    addonDoorReplacment = (String)komenda.ExecuteScalar();
                                                }

                                                if (!String.IsNullOrEmpty(addonDoorReplacment) && addonDoorReplacment != "BRAK_DANYCH" && addonDoorReplacment != "BEZ_ZMIANY") doorRemoveDrawingString = addonDoorReplacment;
                                            }
                                            catch (Exception)
                                            {}
                                        }
                                    }

                                    // For example, name "ABC" becomes "600;200;ABC;kTrue", aimed
                                    // at the TEMP_DEF_ACCESSORY_newDoor_i written at step 13.
                                    String doorRemoveDrawingString2 = "600:200:" + doorRemoveDrawingString + ":kTrue";
                                    doorRemoveDrawingString2 = doorRemoveDrawingString2.Replace(":", ";");
                                    defIni.WriteValue(DEF_addname, "RemoveDrawingMod_newFront_" + i, "mod:RemoveDrawingInDoor@TEMP_DEF_ACCESSORY_newDoor_" + i + "@" + doorRemoveDrawingString2 + "\" , \"0\" , \"0\" , \"0\" , \"\" , \"\" , \"\" , \"\" ,\"\" ,\"\" ,\"\" , \"\"", true);

                                }
                            }
                        }

                        //Dodanie ceny detalicznej
                        defIni.WriteValue(DEF_addname, "SetRetailPriceExVAT", "mod:SetRetailPriceExVAT@TEMP_DEF_ACCESSORY_1@" + price + "\" , \"0\" , \"0\" , \"0\" , \"\" , \"\" , \"\" , \"\" ,\"\" ,\"\" ,\"\" , \"\"", true);


                        // Written last, after the retail-price key, which is set whether or not
                        // the code has its own table. TEMP_DEF_ACCESSORY gets the key
                        // ostatnioWybrany pointing at def:DEF_addname, with {X}, {Y}, {Z} kept as
                        // placeholders and zero parent-relative offsets.
                        defIni.WriteValue("TEMP_DEF_ACCESSORY", ostatnioWybrany, "\"def:" + DEF_addname + "\" , \"{X}\" , \"{Y}\" , \"{Z}\" , \"ParentRel:0\" , \"ParentRel:0\" , \"ParentRel:0\" , \"\" , \"\" , \"\" , \"\" , \"\"", false);
                    

                    }
                    catch (Exception queryExc)
                    {
                        // Any exception from step 1 onward lands here. The message shows whether
                        // the code's own table was found and the step last set. The section may
                        // already be partly written, since no key written before the failure is
                        // removed.
                        MessageBox.Show("TableExist: " + tableExist + " errorCode: " + step + "\n" + queryExc.ToString());
                    }


                    // Reached both after success and after a caught failure.
                    connSdf.Close();

                }
            }
        }


        #endregion

    }
}
