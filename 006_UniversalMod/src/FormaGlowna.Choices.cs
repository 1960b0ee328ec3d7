/*
 * Handles clicks on the main form's choice pictures and unit-type pictures, and turns the current
 * selection into INI entries. wybranyTypDef stores the chosen unit picture in lastChoice and
 * records it in outIni. It rebuilds the parameter controls and prunes TEMP_DEF_ACCESSORY so that
 * only entries of the same alternat kind remain. wybranyPictureBoxMultiChoice reads an article
 * number from inIni and prices it from the SQL CE database. It then writes a DEF_ section to
 * defIni from the article's definition rows and the door geometry in lastChoice, so lastChoice
 * must already describe the chosen unit. ZapiszParametry walks an inIni type section, following
 * def: links recursively, and copies each matching control's value into outIni's Parametry
 * section.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Skybound.VisualTips;

namespace UniversalMod
{
    public partial class FormaGlowna : System.Windows.Forms.Form
    {

        /// <summary>
        /// Click handler for a picture in a multi-choice group. The sender's Name has the form
        /// section-key: for A-B, value 1 of key B in inIni section A is the article number, and
        /// unless it is Nothing a full definition section is built from it.
        /// PictureBoxChoiceLastChoice must already reference a picture before the first click,
        /// since it is dereferenced without a check.
        /// </summary>
        private void wybranyPictureBoxMultiChoice(object sender, EventArgs e)
        {
            PictureBoxEx SelectedPictureBox = sender as PictureBoxEx;

            // Only a different picture resets the previous highlight; clicking the current picture
            // again keeps its orange border.
            if (SelectedPictureBox != PictureBoxChoiceLastChoice)
            {
                PictureBoxChoiceLastChoice.BorderColor = Color.Black;
                PictureBoxChoiceLastChoice.BorderWidth = 0;
                PictureBoxChoiceLastChoice.Invalidate();
                PictureBoxChoiceLastChoice = SelectedPictureBox;
            }

            ostatnioWybranyByPictureChoice = SelectedPictureBox.Name;
            SelectedPictureBox.BorderColor = Color.Orange;
            SelectedPictureBox.BorderWidth = 2;

            char[] dash = { '-' };
            // Only the first two dash-separated parts are used, and a name without a dash fails on
            // choiceParts[1].
            string[] choiceParts = ostatnioWybranyByPictureChoice.Split(dash);

            string artNo = inIni.ReadValue(choiceParts[0], choiceParts[1], 1);
            ostatnioWybranaDefinicja = artNo;
            // Recorded before any database work, so the choice is noted in outIni even when the
            // article number is Nothing.
            outIni.WriteValue("objLinkAccessoryMode", choiceParts[0], choiceParts[1], true);
            if (artNo != "Nothing")
            {
                SqlCeDataReader rdr = null;
                // Opened before the try, so once opening succeeds the finally below closes the
                // connection on every path.
                connSdf.Open();
                string price = "0";

                try
                {
                    SqlCeCommand scCe = new SqlCeCommand("SELECT [ART_FR_TYPE] FROM [tb_Accessory_PEKA] WHERE [ART_NO]=@artNo", connSdf);
                    scCe.Parameters.AddWithValue("@artNo", artNo);
                    // Kept in a field; the front-replacement loop further down compares it with
                    // originalnyTypFrontu.
                    oczekiwanyTypFrontu = (string)scCe.ExecuteScalar();

                    SqlCeCommand cmd = new SqlCeCommand("SELECT [PRICE] FROM [tb_Accessory_PEKA] WHERE [ART_NO]=@artNo", connSdf);
                    cmd.Parameters.AddWithValue("@artNo", artNo);
                    // When no row matches the article number the price stays "0".
                    price = (cmd.ExecuteScalar() ?? price).ToString();


                    // Two optional settings adjust the price: an added constant and a multiplier.
                    // When a setting is missing, empty or unreadable it falls back to 0 or 1,
                    // which leaves only the scaling by 100.
                    string s_stalaKorekcja = "SELECT Value FROM [tb__Settings] WHERE SettingName = 'KorekcjaCeny_stala'";
                    string s_mnoznikKorekcja = "SELECT Value FROM [tb__Settings] WHERE SettingName = 'KorekcjaCeny_mnoznik'";
                    string stalaKorekcja = "0"; ;
                    string mnoznikKorekcja = "1";
                    SqlCeCommand c_stalaKorekcja = new SqlCeCommand(s_stalaKorekcja, connSdf);
                    SqlCeCommand c_mnoznikKorekcja = new SqlCeCommand(s_mnoznikKorekcja, connSdf);
                    
                    // If the first query throws, both values keep their defaults; if only the
                    // second throws, the constant already read is kept with multiplier 1.
                    try
                    {
                        stalaKorekcja = (string)c_stalaKorekcja.ExecuteScalar();
                        mnoznikKorekcja = (string)c_mnoznikKorekcja.ExecuteScalar();
                    }
                    catch (Exception)
                    {

                        
                    }

                    if (stalaKorekcja == null || stalaKorekcja.Trim() == "") stalaKorekcja = "0";
                    if (mnoznikKorekcja == null || mnoznikKorekcja.Trim() == "") mnoznikKorekcja = "1";
                    try
                    {
                        // The constant is scaled by 100 so it matches the price term built below;
                        // if Oblicz throws, the unscaled text is kept.
                        stalaKorekcja = Oblicz(stalaKorekcja.Replace(",", ".") + " *100");
                    }
                    catch (Exception)
                    {
                        
                    }
                    // Worked example: price 12.5, multiplier 1.1 and constant 0.5 give
                    // 12.5*100*1.1+ followed by the evaluated 0.5 *100. That whole expression is
                    // then wrapped in Round(...) for Oblicz.
                    string priceTmp = price + "*100*" + mnoznikKorekcja.ToUpper().Replace("X", "*") + "+" + stalaKorekcja;
                    // Commas are turned into dots so values entered with a decimal comma still
                    // evaluate. If evaluation throws, the selection fails like any other error
                    // below, and no price is written.
                    priceTmp = Oblicz("Round(" + priceTmp.Replace(",", ".") + ")");
                    price = priceTmp;

                    // Each article has its own definition table; any ] in artNo is doubled so the
                    // name stays inside the bracketed identifier.
                    SqlCeCommand cmdDefinition = new SqlCeCommand("SELECT * FROM [tb_definition_PEKA-" + artNo.Replace("]", "]]") + "]", connSdf);

                    rdr = cmdDefinition.ExecuteReader();

                    string doorWidthString = lastChoice.doorRectangleString; // W formacie => 800;840;1920;1120;783@792;1148@32@200;LeftOpen;@

                    char[] ampersand = { '&' };

                    // Each &-separated segment describes one door with ;-separated fields. The
                    // first segment supplies position (0, 1), width (2), height (3), front type
                    // (8), opening (9) and original side (15), which are used for every row below.
                    string[] tablicaKompletDrzwoiString = doorWidthString.Split(ampersand);

                    char[] semicolon = { ';' };

                    string[] tablicaDrzwiString = tablicaKompletDrzwoiString[0].Split(semicolon);

                    // Convert.ToInt16 throws on non-numeric text or values outside -32768..32767.
                    // The exception then propagates out of the handler after the finally closes
                    // the reader and connection.
                    int glPrawaX = Convert.ToInt16(tablicaDrzwiString[0]);
                    int glPrawaY = Convert.ToInt16(tablicaDrzwiString[1]);
                    int myWidth = Convert.ToInt16(tablicaDrzwiString[2]);
                    int myHeight = Convert.ToInt16(tablicaDrzwiString[3]);

                    string currentFrontType = tablicaDrzwiString[8];
                    string openDoor = tablicaDrzwiString[9];
                    string orginalOpenDoor = tablicaDrzwiString[15];
                    string openDoorTmp = "";

                    // Turns the one-letter original side into a word. For EndUnitCargo, L becomes
                    // Lewy and P becomes Prawy. For any other opening the sides are swapped: P
                    // becomes Lewy and L becomes Prawy. Other values pass through unchanged.
                    switch (openDoor)
                    {
                        case "EndUnitCargo":
                            if (orginalOpenDoor == "L") orginalOpenDoor = "Lewy";
                            if (orginalOpenDoor == "P") orginalOpenDoor = "Prawy";
                            break;

                        default:
                            if (orginalOpenDoor == "P") orginalOpenDoor = "Lewy";
                            if (orginalOpenDoor == "L") orginalOpenDoor = "Prawy";
                            break;
                    }


                    int parentWidth = Convert.ToInt16(tablicaDrzwiString[10]);
                    int parentHeight = Convert.ToInt16(tablicaDrzwiString[11]);
                    int parentDepth = Convert.ToInt16(tablicaDrzwiString[12]);
                    string offsetOtwarciaIPanel = tablicaDrzwiString[13];
                    int boczekCaly = Convert.ToInt16(tablicaDrzwiString[14]);  // 1 - boczek cały, 2 - boczek podzielony na dwa elementy oddzielone listwą.

                    char[] atSign = { '@' };
                    string[] tablicaWycieciaKlapy = offsetOtwarciaIPanel.Split(atSign);

                    int offsetOtwarcia = Convert.ToInt16(tablicaWycieciaKlapy[0]);
                    string panelRysunek = tablicaWycieciaKlapy[1];

                    // Sized to the segment count, but the loop below fills every slot except the
                    // last.
                    int[] posxTab = new int[tablicaKompletDrzwoiString.Length];
                    int[] posyTab = new int[tablicaKompletDrzwoiString.Length];
                    int[] poszTab = new int[tablicaKompletDrzwoiString.Length];
                    int[] wymiarTab = new int[tablicaKompletDrzwoiString.Length];
                    int[] bocznicaTab = new int[tablicaKompletDrzwoiString.Length];
                    string[] kolorTab = new string[tablicaKompletDrzwoiString.Length];

                    int i = 0;
                    // Stops one short of the segment count, so the last &-segment is never read.
                    // For example, a string ending in & splits into n+1 parts, and only the first
                    // n doors are processed. With no & at all, nothing is collected.
                    while (i < tablicaKompletDrzwoiString.Length - 1)
                    {
                        string[] doorFields;
                        doorFields = tablicaKompletDrzwoiString[i].Split(semicolon);

                        // Per door, fields 10, 11 and 12 give positions and field 14 goes to
                        // bocznicaTab. Field 13 splits at @ into a dimension and a colour.
                        posxTab[i] = Convert.ToInt16(doorFields[10]);
                        posyTab[i] = Convert.ToInt16(doorFields[11]);
                        poszTab[i] = Convert.ToInt16(doorFields[12]);
                        string offsetOtwarciaIPanelTab = doorFields[13];
                        bocznicaTab[i] = Convert.ToInt16(doorFields[14]);
                        string[] offsetAndPanel = offsetOtwarciaIPanelTab.Split(atSign);
                        wymiarTab[i] = Convert.ToInt16(offsetAndPanel[0]);
                        kolorTab[i] = offsetAndPanel[1];

                        i++;
                    }

                    string sectionName = "DEF_" + artNo + "_" + currentFrontType;
                    // Cleared before rebuilding, so entries from an earlier pick of the same
                    // article and front type do not survive.
                    defIni.RemoveSection(sectionName);

                    string visualPartsCorrection = "0";

                    // For 15. articles the user is asked for an extra vertical offset. If the
                    // dialog is not confirmed with OK, the correction stays 0. It is appended to
                    // every zOffset below.
                    if (artNo.StartsWith("15."))
                    {
                        Prompt promptWindow = new Prompt();

                        DialogResult dialogResult = promptWindow.ShowDialog();
                        if (dialogResult == DialogResult.OK) visualPartsCorrection = promptWindow.offset.ToString();
                        promptWindow.Dispose();
                    }

                    int ix = 0;
                    // Writes one defIni entry per definition row. Columns are read with GetString,
                    // so a NULL in any used column throws and aborts the selection.
                    while (rdr.Read())
                    {

                        ix++;

                        var name = rdr.GetString(0);
                        var settings = rdr.GetString(1);
                        var fileName = rdr.GetString(2);
                        var flip = rdr.GetString(3);
                        var heightFormula = rdr.GetString(4);
                        var side = rdr.GetString(12);
                        var xOffset = rdr.GetString(5);
                        var yOffset = rdr.GetString(6);
                        var zOffset = rdr.GetString(7);

                        // {Y} is replaced with value 1 of the {Y} key in outIni's Parametry
                        // section.
                        yOffset = yOffset.Replace("{Y}", outIni.ReadValue("Parametry", "{Y}", 1));

                        // Rewrites height formulas against the door height. With myHeight 1120,
                        // {Z}-2*{GP_Parent} becomes 1120, while {Z}-18 becomes
                        // 1120+2*{GP_Parent}-18; {GP_Parent} is left only in the second form.
                        if (heightFormula.Contains("{Z}-2*{GP_Parent}"))
                        {
                            heightFormula = heightFormula.Trim().Replace("{Z}-2*{GP_Parent}", myHeight.ToString());
                        }
                        else
                        {
                            heightFormula = heightFormula.Trim().Replace("{Z}", myHeight.ToString() + "+2*{GP_Parent}");
                        }


                        if (fileName.Contains("{A}"))
                        {
                            fileName = fileName.Trim().Replace("{A}", myWidth.ToString());
                        }


                        // With width 840 and glPrawaX 800, {X}/2 becomes 840/2. Because no {X} is
                        // then left, the next step appends +800 and zeroes {GP_Parent}. Offsets
                        // that still contain {X} in another form stay relative to it.
                        if (xOffset.Trim().Contains("{X}/2"))
                        {
                            xOffset = xOffset.Replace("{X}/2", myWidth.ToString() + "/2");
                        }

                        if (!xOffset.Contains("{X}")) // Uwzględniam bok
                        {
                            xOffset = xOffset + "+" + glPrawaX.ToString();
                            xOffset = xOffset.Replace("{GP_Parent}", "0");
                        }

                        // Every vertical offset is shifted by glPrawaY, with {GP_Parent} set to 0
                        // and {Z} set to the door height.
                        zOffset = zOffset + "+" + glPrawaY.ToString();
                        zOffset = zOffset.Replace("{GP_Parent}", "0");
                        zOffset = zOffset.Replace("{Z}", myHeight.ToString());

                        if (artNo.StartsWith("15."))
                        {
                            zOffset = zOffset + "+" + visualPartsCorrection;
                        }

                        // Rows whose settings mention ChangeDLTType are skipped. Other rows are
                        // written as their fields joined by quote-comma-quote separators in a
                        // fixed order, with four empty slots and then side last.
                        if (!settings.Contains("ChangeDLTType"))
                        {
                            defIni.WriteValue(sectionName, name, settings + "\" , \"" + fileName + "\" , \"" + flip + "\" , \"" + heightFormula + "\" , \"" + xOffset + "\" , \"" + yOffset + "\" , \"" + zOffset + "\" , \"\" ,\"\" ,\"\" ,\"\" , \"" + side + "\"", true);
                        }
                    }

                    // An article number ending in _ with no original side defaults to Prawy;
                    // otherwise the side mapped by the switch above is used.
                    if (orginalOpenDoor == "" && artNo.EndsWith("_"))
                    {
                        openDoorTmp = "Prawy";
                    }
                    else
                    {
                        openDoorTmp = orginalOpenDoor;
                    }
                    i = 0;
                    // Writes one RemoveDrawing mod per door. doorReplacmentString needs at least
                    // as many &-segments as processed doors, or the index throws. For example,
                    // segment F1 becomes F1;600;99;kTrue, and any colon inside the segment also
                    // turns into a semicolon.
                    while (i < tablicaKompletDrzwoiString.Length - 1)
                    {
                        string[] tablicaStringTypowFrontow = lastChoice.doorReplacmentString.Split(ampersand);
                        string kompletString2 = tablicaStringTypowFrontow[i] + ":600:99:kTrue";
                        kompletString2 = kompletString2.Replace(":", ";");
                        defIni.WriteValue(sectionName, "RemoveDrawingMod_" + i.ToString(), "mod:RemoveDrawing@%PARENT%@" + kompletString2 + "\" , \"0\" , \"0\" , \"0\" , \"\" , \"\" , \"\" , \"\" ,\"\" ,\"\" ,\"\" , \"\"", true);


                        i++;
                    }

                    i = 0;

                    // Writes the new door entries. Each value holds, in order: poszTab, 18,
                    // wymiarTab, then posxTab, bocznicaTab and posyTab each as ParentRel, then the
                    // opening side and the parent reference.
                    while (i < tablicaKompletDrzwoiString.Length - 1)
                    {

                        if (i == 0)
                        {
                            // For 15. and 07.31 articles the first door also gets a
                            // FRONT_STEROWANIE entry, and newDoor_0 names
                            // TEMP_DEF_ACCESSORY_newDoorKPL as its parent instead of defChild.
                            // ToLower has no effect on these digit prefixes.
                            if ((artNo.ToLower().StartsWith("15.")) || (artNo.ToLower().StartsWith("07.31")))
                            {
                                defIni.WriteValue(sectionName, "newDoorKPL", "FRONT_STEROWANIE\" , \"" + poszTab[i] + "\" , \"18\" , \"" + wymiarTab[i] + "\" , \"ParentRel:" + posxTab[i] + "\" , \"ParentRel:" + bocznicaTab[i] + "\" , \"ParentRel:" + posyTab[i] + "\" , \"\" ,\"\" ,\"" + openDoorTmp + "\" ,\"\" , \"%PARENT%\" , \"\" , \"%PARENT%", true);
                                defIni.WriteValue(sectionName, "newDoor_" + i.ToString(), "1325768726:FRONT:" + kolorTab[i] + "\" , \"" + poszTab[i] + "\" , \"18\" , \"" + wymiarTab[i] + "\" , \"ParentRel:" + posxTab[i] + "\" , \"ParentRel:" + bocznicaTab[i] + "\" , \"ParentRel:" + posyTab[i] + "\" , \"\" ,\"\" ,\"" + openDoorTmp + "\" ,\"\" , \"TEMP_DEF_ACCESSORY_newDoorKPL\" , \"\" , \"%PARENT%", true);
                            }
                            else
                            {
                                defIni.WriteValue(sectionName, "newDoor_" + i.ToString(), "1325768726:FRONT:" + kolorTab[i] + "\" , \"" + poszTab[i] + "\" , \"18\" , \"" + wymiarTab[i] + "\" , \"ParentRel:" + posxTab[i] + "\" , \"ParentRel:" + bocznicaTab[i] + "\" , \"ParentRel:" + posyTab[i] + "\" , \"\" ,\"\" ,\"" + openDoorTmp + "\" ,\"\" , \"defChild\" , \"\" , \"%PARENT%", true);
                            }
                        }
                        else
                        {
                            // For 15. and 07.31 articles, every later door writes to the same key
                            // newDoorKPL_2 and opens Prawy. For other articles, later doors use
                            // FMP instead of FRONT and keep the computed side.
                            if ((artNo.ToLower().StartsWith("15.")) || (artNo.ToLower().StartsWith("07.31")))
                            {
                                defIni.WriteValue(sectionName, "newDoorKPL_2", "FRONT_STEROWANIE2\" , \"" + poszTab[i] + "\" , \"18\" , \"" + wymiarTab[i] + "\" , \"ParentRel:" + posxTab[i] + "\" , \"ParentRel:" + bocznicaTab[i] + "\" , \"ParentRel:" + posyTab[i] + "\" , \"\" ,\"\" ,\"" + openDoorTmp + "\" ,\"\" , \"%PARENT%\" , \"\" , \"%PARENT%", true);
                                defIni.WriteValue(sectionName, "newDoor_" + i.ToString(), "1325768726:FRONT:" + kolorTab[i] + "\" , \"" + poszTab[i] + "\" , \"18\" , \"" + wymiarTab[i] + "\" , \"ParentRel:" + posxTab[i] + "\" , \"ParentRel:" + bocznicaTab[i] + "\" , \"ParentRel:" + posyTab[i] + "\" , \"\" ,\"\" ,\"Prawy\" ,\"\" , \"TEMP_DEF_ACCESSORY_newDoorKPL_2\" , \"\" , \"%PARENT%", true);
                            }
                            else
                            {
                                defIni.WriteValue(sectionName, "newDoor_" + i.ToString(), "1325768726:FMP:" + kolorTab[i] + "\" , \"" + poszTab[i] + "\" , \"18\" , \"" + wymiarTab[i] + "\" , \"ParentRel:" + posxTab[i] + "\" , \"ParentRel:" + bocznicaTab[i] + "\" , \"ParentRel:" + posyTab[i] + "\" , \"\" ,\"\" ,\"" + openDoorTmp + "\" ,\"\" , \"defChild\" , \"\" , \"%PARENT%", true);
                            }
                        }
                        i++;
                    }

                    i = 0;
                    while (i < tablicaKompletDrzwoiString.Length - 1)
                    {
                        //Zmiana przodu
                        string[] tablicaStringTypowFrontow2 = lastChoice.doorReplacmentString.Split(ampersand);
                        string kolorFrontu = tablicaStringTypowFrontow2[i];
                        // The colour is replaced only when replacements are shown and the expected
                        // front type differs from the original. The column name comes from
                        // oczekiwanyTypFrontu and the table name from FusionCatalogueId, with ]
                        // doubled and null treated as empty.
                        if (showAllDoorWithReplacements)
                        {
                            if (oczekiwanyTypFrontu != originalnyTypFrontu)
                            {
                                string newFrontKolor = "";
                                string frontQry = "SELECT [NEW_" + (oczekiwanyTypFrontu ?? "").Replace("]", "]]") + "] FROM [tb_CatalogueDoors_" + (FusionCatalogueId ?? "").Replace("]", "]]") + "] WHERE ([SOURCE_NO] = @sourceNo)";
                                SqlCeCommand cmdFronts = new SqlCeCommand(frontQry, connSdf);
                                cmdFronts.Parameters.AddWithValue("@sourceNo", kolorFrontu);
                                // The query runs twice, once for the DBNull check and once for the
                                // value. No row gives null, which keeps the original colour too.
                                if (!DBNull.Value.Equals(cmdFronts.ExecuteScalar()))
                                {
                                    newFrontKolor = (string)cmdFronts.ExecuteScalar();
                                }
                                // BRAK_DANYCH and BEZ_ZMIANY are treated like an empty result and
                                // keep the original colour.
                                if (!string.IsNullOrEmpty(newFrontKolor) && newFrontKolor != "BRAK_DANYCH" && newFrontKolor != "BEZ_ZMIANY") kolorFrontu = newFrontKolor;
                            }
                        }


                        // Colour C gives 600;200;C;kTrue. The mod targets the newDoor_i entry
                        // written above, so both loops must use the same index for the same door.
                        string kompletString2 = "600:200:" + kolorFrontu + ":kTrue";
                        kompletString2 = kompletString2.Replace(":", ";");
                        defIni.WriteValue(sectionName, "RemoveDrawingMod_newFront_" + i.ToString(), "mod:RemoveDrawingInDoor@TEMP_DEF_ACCESSORY_newDoor_" + i.ToString() + "@" + kompletString2 + "\" , \"0\" , \"0\" , \"0\" , \"\" , \"\" , \"\" , \"\" ,\"\" ,\"\" ,\"\" , \"\"", true);
                        i++;
                    }


                    // Attaches the price computed at the top to TEMP_DEF_ACCESSORY_1.
                    defIni.WriteValue(sectionName, "SetRetailPriceExVAT", "mod:SetRetailPriceExVAT@TEMP_DEF_ACCESSORY_1@" + price + "\" , \"0\" , \"0\" , \"0\" , \"\" , \"\" , \"\" , \"\" ,\"\" ,\"\" ,\"\" , \"\"", true);


                    // Links the whole section into TEMP_DEF_ACCESSORY under the first part of the
                    // picture name, so each group of pictures has one key. Unlike the other
                    // writes, this value carries its own surrounding quotes and is passed false.
                    defIni.WriteValue("TEMP_DEF_ACCESSORY", choiceParts[0], "\"def:" + sectionName + "\" , \"{X}\" , \"{Y}\" , \"{Z}\" , \"ParentRel:0\" , \"ParentRel:0\" , \"ParentRel:0\" , \"\" , \"\" , \"\" , \"\" , \"\"", false);
                }
                catch (Exception)
                {

                    // Rethrown unchanged; the finally below still runs its cleanup.
                    throw;
                }
                finally
                {
                    // The reader and connection are closed on an exception as well, so the next
                    // Open works.
                    if (rdr != null) rdr.Close();
                    connSdf.Close();
                }
            }
            // Repaints the new selection in every case, including when the article number is
            // Nothing.
            SelectedPictureBox.Invalidate();
        }





        // 2015.09.18 Występuje gdy wybieram dwa typy z listy PictureBoxChoice
        private void wybranyPictureBox(object sender, EventArgs e)
        {
            // Highlight-only variant: it moves the orange border and records the name in
            // ostatnioWybranyByPictureChoice. It does not touch outIni, defIni or the database.
            PictureBoxEx SelectedPictureBox = sender as PictureBoxEx;
            SelectedPictureBox.BorderColor = Color.Orange;
            SelectedPictureBox.BorderWidth = 2;

            if (SelectedPictureBox != PictureBoxChoiceLastChoice)
            {
                PictureBoxChoiceLastChoice.BorderColor = Color.Black;
                PictureBoxChoiceLastChoice.BorderWidth = 0;
                PictureBoxChoiceLastChoice.Invalidate();
                PictureBoxChoiceLastChoice = SelectedPictureBox;
            }

            ostatnioWybranyByPictureChoice = SelectedPictureBox.Name;

            SelectedPictureBox.Invalidate();
        }


        private void wybranyTypDef(object sender, EventArgs e)
        {
            // Click handler for a unit-type picture. The chosen picture becomes lastChoice, whose
            // doorRectangleString and doorReplacmentString are read later by
            // wybranyPictureBoxMultiChoice.
            UnitPictureBoxOne SelectedPictureBox = sender as UnitPictureBoxOne;
            SelectedPictureBox.BorderColor = Color.Orange;
            SelectedPictureBox.BorderWidth = 2;
            SelectedPictureBox.Invalidate();

            if (SelectedPictureBox != lastChoice)
            {
                lastChoice.BorderColor = Color.Black;
                lastChoice.BorderWidth = 0;
                lastChoice.Invalidate();
                lastChoice = SelectedPictureBox;
            }

            string newChoice = SelectedPictureBox.Name;



            // In SQL grid mode the parameter panel is neither cleared nor rebuilt.
            if (!sqlDataGridMode) Flow_Parametry.Controls.Clear();
            ostatnioWybrany = newChoice;
            // Saved next to the choice; AutoScrollPosition.Y is zero or negative once the panel
            // has been scrolled.
            int position = Flow_typy.AutoScrollPosition.Y;
            // The choice is recorded twice: with the scroll position under DefTypeChoice, and as
            // the {wizard} placeholder under Parametry.
            outIni.WriteValue("DefTypeChoice", aktualnyWizard, "\"" + ostatnioWybrany + "\",\"" + position.ToString() + "\"", false);
            outIni.WriteValue("Parametry", "{" + aktualnyWizard + "}", "\"" + ostatnioWybrany + "\"", false);

            if (!sqlDataGridMode) AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);

            string[] tempDefKeysArray;

            // Keeps TEMP_DEF_ACCESSORY matched to the choice. A type whose name contains alternat
            // (any case) drops the objLinkAccessoryMode section and every non-alternat key. Any
            // other type drops only the alternat keys.
            if (newChoice.ToLower().Contains("alternat"))
            {
                outIni.RemoveSection("objLinkAccessoryMode");
                tempDefKeysArray = defIni.ReadKeys("TEMP_DEF_ACCESSORY");
                foreach (var item in tempDefKeysArray)
                {
                    if (!item.ToLower().Contains("alternat"))defIni.RemoveValue("TEMP_DEF_ACCESSORY", item);
                };
            }
            else
            {
                tempDefKeysArray = defIni.ReadKeys("TEMP_DEF_ACCESSORY");
                foreach (var item in tempDefKeysArray)
                {
                    if (item.ToLower().Contains("alternat")) defIni.RemoveValue("TEMP_DEF_ACCESSORY", item);
                };
            }
        }




        /// <summary>
        /// Saves parameter control values for a type section. Per key, inIni value 2 is the
        /// parameter type and value 4 is a ;-separated list of Parametry keys to write; a type
        /// containing def: recurses into the named section. Controls are matched by the name
        /// section-key, the same form the picture handler splits on a dash.
        /// </summary>
        public void ZapiszParametry(string nazwaTypu)
        {
            string elementyParametru;

            foreach (var item in inIni.ReadKeys(nazwaTypu))
            {
                elementyParametru = inIni.ReadValue(nazwaTypu, item, 4);
                string typParametru = inIni.ReadValue(nazwaTypu, item, 2);
                if (typParametru.Contains("def:"))
                {
                     ZapiszParametry(typParametru.Replace("def:",""));
                }
                else
                {
                    char[] semicolon = { ';' };
                    string[] elementyIDsParam = elementyParametru.Split(semicolon);
                    
                    foreach (Control elems in Flow_Parametry.Controls)
                    {
                        if (elems.Name == nazwaTypu + "-" + item)
                        {
                            // Each write has the form value, quote-comma-quote, Tag. For example,
                            // a checked CheckBox with tag T writes 1","T to every listed key.
                            string stringDoZapisu;
                            switch (typParametru)
                            {
                                case "CheckBox":
                                    stringDoZapisu = ((elems as CheckBox).Checked) ? "1" : "0";
                                    foreach (var y in elementyIDsParam)
                                    {
                                        outIni.WriteValue("Parametry", y, stringDoZapisu + "\",\"" + elems.Tag, true);
                                    }
                                
                                    break;
                                ;

                                // All four picture types write the image location and tag of
                                // PictureBoxChoiceLastChoice. That is the picture most recently
                                // clicked in any group, not the control matched by name.
                                case "PictureBoxChoiceDefault":
                                    foreach (var y in elementyIDsParam)
                                    {
                                        outIni.WriteValue("Parametry", y, PictureBoxChoiceLastChoice.ImageLocation + "\",\"" + PictureBoxChoiceLastChoice.Tag, true);
                                    }
                                    break;
                                ;

                                case "PictureBoxChoice":
                                    foreach (var y in elementyIDsParam)
                                    {
                                        outIni.WriteValue("Parametry", y, PictureBoxChoiceLastChoice.ImageLocation + "\",\"" + PictureBoxChoiceLastChoice.Tag, true);
                                    }
                                    break;
                                ;

                                case "PictureBoxMultiChoiceDefault":
                                    foreach (var y in elementyIDsParam)
                                    {
                                        outIni.WriteValue("Parametry", y, PictureBoxChoiceLastChoice.ImageLocation + "\",\"" + PictureBoxChoiceLastChoice.Tag, true);
                                    }
                                    break;
                                ;

                                case "PictureBoxMultiChoice":
                                    foreach (var y in elementyIDsParam)
                                    {
                                        outIni.WriteValue("Parametry", y, PictureBoxChoiceLastChoice.ImageLocation + "\",\"" + PictureBoxChoiceLastChoice.Tag, true);
                                    }
                                    break;
                                ;

                                case "MathButton":
                                    // continue moves on to the next control in the outer foreach,
                                    // so MathButton parameters write nothing.
                                    continue;

                                case "Numeric":
                                    // Numeric writes Value as the current culture formats it;
                                    // NumericDecimal below turns a decimal comma into a dot.
                                    foreach (var y in elementyIDsParam)
                                    {
                                        var NumericUpDown = elems as NumericUpDown;
                                        outIni.WriteValue("Parametry", y, NumericUpDown.Value.ToString() + "\",\"" + elems.Tag, true);
                                    }
                                    break;
                                ;

                                case "NumericDecimal":
                                    foreach (var y in elementyIDsParam)
                                    {
                                        var NumericUpDown = elems as NumericUpDown;
                                        outIni.WriteValue("Parametry", y, NumericUpDown.Value.ToString().Replace(",", ".") + "\",\"" + elems.Tag, true);
                                    }
                                    break;
                                ;

                                case "StringBar1":
                                    // StringBar1 writes inIni value 3 and ignores the control's
                                    // own state.
                                    foreach (var y in elementyIDsParam)
                                    {
                                        string value2;
                                        value2 = inIni.ReadValue(nazwaTypu, item, 3);
                                        outIni.WriteValue("Parametry", y, value2 + "\",\"" + elems.Tag, true);
                                    }
                                    break;
                                ;

                                // Any other type writes the control's Text with commas turned into
                                // dots.
                                default:
                                    foreach (var y in elementyIDsParam)
                                    {
                                        outIni.WriteValue("Parametry", y, elems.Text.Replace(",", ".") + "\",\"" + elems.Tag, true);
                                    }
                                    break;
                                ;
                            }
                        }
                    }
                }
            }
        }
    }
}
