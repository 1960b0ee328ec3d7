/*
 * Builds the on-screen form for one parameter entry read from inIni, whose values give its
 * caption, control type, default or range, output targets, tooltip, display condition and refresh
 * action. Captions, tooltips, list items and conditions written as text@number are replaced by
 * SettingsProgram.Trans[number], and in Automatic translate mode translation records are written
 * back into inIni. A type of the form def:Section hands that section's keys to AddParametrsFields
 * before anything else is read. When the display condition passes, a label and a control chosen by
 * the type string go into Flow_Parametry, seeded from the value stored in outIni under Parametry,
 * and the formula and Numeric types write their final value back there. State shared across calls
 * includes inIni, outIni, Flow_Parametry, the PictureBoxMultiChoiceFlowControl counter and the dt
 * table behind the SQL grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProgramUtility;
using Skybound.VisualTips;
using System.Text.RegularExpressions;
using UtilityCrService;
using System.IO;
using System.Data;
using System.Drawing;
using System.Resources;

namespace UniversalMod
{
    public partial class FormaGlowna : Form
    {
        #region Parametry - metody
        /// <summary>
        /// Adds the fields for the entry keyName in section nazwaTypu of inIni. Exactly one type
        /// branch below can match, because each compares typ for equality with a different literal.
        /// A typ that matches none of them, such as one still carrying def:, adds no label or
        /// control of its own.
        /// </summary>
        public void DodajPoleParametru(String nazwaTypu, String keyName)
        {
            // The caption (value 1) and the type (value 2) are read first, because the type
            // decides whether an untranslated caption gets a translation index below.
            string opis = inIni.ReadValue(nazwaTypu, keyName, 1);                       //String Opis Parametru
            string typ = inIni.ReadValue(nazwaTypu, keyName, 2);                        //String Typ Parametru
            // A caption written as text@index is looked up in SettingsProgram.Trans. For example,
            // "Width@120" shows Trans[120], or "Width" when Trans[120] is "ERROR". An index that
            // is not a number makes Convert.ToInt16 throw before any control is built.
            if (opis.Contains("@"))
            {
                string[] captionParts = opis.Split('@');
                string Translation = SettingsProgram.Trans[Convert.ToInt16(captionParts[1])];
                
                if (Translation != "ERROR")
                {
                    opis = Translation;
                }
                else
                {
                    opis = captionParts[0];
                }


                // In Automatic mode the pair index","caption is recorded under the Translation
                // section with the key nazwaTypu_keyName1. The caption recorded is the one just
                // chosen, which may be the translated text.
                if (SettingsProgram.Translate == "Automatic")
                {
                    inIni.WriteValue("Translation", nazwaTypu + "_" + keyName + "1", captionParts[1] +
                                                                                 "\",\"" + opis, true); // zapis do ini w celu stworzenia pliku tłumaczeń
                }
            }
            else
            {
                // Captions without an index get one, except on Hidden types, whose fields ordinary
                // users do not see.
                if (!typ.Contains("Hidden")) // Dodajemy tłumaczenial Hashy
                {
                    if (SettingsProgram.Translate == "Automatic")
                    {
                        // The pre-increment means the first index handed out is one above the
                        // starting value. For example, a start of 5000 gives this caption 5001 and
                        // leaves 5001 in TranslateStartIndex for the next caption.
                        int translationIndex = ++SettingsProgram.TranslateStartIndex;

                        // Value 1 is rewritten as caption@index, so the next build of this entry
                        // takes the @ branch above and never hands out a second index for it.
                        inIni.WriteValue(nazwaTypu, keyName, opis + "@" + translationIndex, 1);

                        inIni.WriteValue("Translation", nazwaTypu + "_" + keyName + "1", translationIndex + 
                                                                                     "\",\"" + opis, true); // zapis do ini w celu stworzenia pliku tłumaczeń
                    }
                }
            }
            // For def:Name the keys of section Name are added through AddParametrsFields before
            // this entry's own values are read. Those nested fields therefore sit ahead of
            // anything this call adds in Flow_Parametry.
            if (typ.Contains("def:"))
            {
                AddParametrsFields(inIni.ReadKeys(typ.Replace("def:", "")), typ.Replace("def:", "")); 
            }

            //Zmienne połączone z kontrolkami
            string typIni = inIni.ReadValue(nazwaTypu, keyName, 3); //Ini Typ parametru
            // Value 4 may name several output keys separated by ';'. Only the first one supplies
            // the stored value, while the formula and Numeric branches write to all of them.
            string cel = inIni.ReadValue(nazwaTypu, keyName, 4);    //String Cel Parametru
            string Tag = inIni.ReadValue(nazwaTypu, keyName, 5);    //String Tag Parametru

            string ToolTip = inIni.ReadValue(nazwaTypu, keyName, 6);    //String Tool-Tip Wyposażenia
            string TTitle = inIni.ReadValue(nazwaTypu, keyName, 7);     //String Tool-Tip Tytuł Wyposażenia    
            string TImage = inIni.ReadValue(nazwaTypu, keyName, 8);     //String Tool-Tip Grafika Wyposażenia

            string[] targets = cel.Split(';');
            // String.Split always returns at least one element, so targets[0] exists even when
            // value 4 is empty.
            string storedValue = outIni.ReadValue("Parametry", targets[0], 1); //zmienna wartość parametru

            string warunek = inIni.ReadValue(nazwaTypu, keyName, 9);  //Warunek Wyświetlania
            // Value 10 names the handler that user changes also trigger: Refresh, Save or
            // LoadTemplate. Any other text adds no extra handler.
            string refreshable = inIni.ReadValue(nazwaTypu, keyName, 10);  //Refresh Kontrolki

            // LabelSize and ControlSize are shared by every entry, so all labels and controls line
            // up in columns. The separator bars below use their sum plus 6 as their width.
            int LabelSize = Convert.ToInt16(inIni.ReadValue("General", "LabelSize", 1));
            int ControlSize = Convert.ToInt16(inIni.ReadValue("General", "ControlSize", 1));

            bool ShowField = true;
            // An empty condition always shows the field. Otherwise SprawdzWarunek decides, after
            // any @index in the condition has been turned into its translated text.
            if (warunek != "")
            {
                if (warunek.Contains("@")) // Zastosowanie translacji dla warunków wyświetlania
                {
                    // The pattern finds the first @ followed by digits. In "Colour=White@7", nrEl
                    // is "@7" and Trans[7] becomes the translated text.
                    Regex myReg = new Regex(@"\@([\d]*)");
                    Match myMatch = myReg.Match(warunek);
                    string nrEl = myMatch.ToString();

                    string Translation = SettingsProgram.Trans[Convert.ToInt16(nrEl.Replace("@", ""))];
                    // With exactly one '=' and text on both sides, the right-hand side is replaced
                    // whole and quoted. "Colour=White@7" becomes "Colour='<Trans[7]>'".
                    string[] conditionParts = warunek.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);

                    if (conditionParts.Length == 2)
                    {
                        warunek = conditionParts[0] + "='" + Translation + "'";
                    }
                    else
                    {
                        // In other shapes only the word fused to the index is replaced, without
                        // quotes. In "A=1;B=x@7" the first match is "x@7", giving
                        // "A=1;B=<Trans[7]>". The following Replace of nrEl then finds nothing
                        // left to change.
                        Regex wordWithNumber = new Regex(@"([a-zA-Z0-9]*)" + @"\@([0-9]*)");
                        Match wordWithNumberMatch = wordWithNumber.Match(warunek);

                        warunek = warunek.Replace(wordWithNumberMatch.Value, Translation);
                        warunek = warunek.Replace(nrEl, Translation);


                    }
                }

                ShowField = SprawdzWarunek(warunek);
            }



            // With nothing stored in outIni, typIni serves as the stored value. For Numeric,
            // "0^100" then yields 0 through the split on '^' below, and for Lista the first item
            // is usually chosen because the whole range string matches no single item.
            if (storedValue == "") storedValue = typIni;
            // A hidden field adds nothing at all to Flow_Parametry and writes nothing to outIni.
            if (ShowField)
            {

                // The label is created for every shown entry, but only the branches that add it to
                // Flow_Parametry display it. The picture-choice, SQL grid and MessageBox types
                // leave it out.
                Label opisParametru = new Label();
                opisParametru.AutoSize = true;
                opisParametru.MinimumSize = new Size(LabelSize, 0);
                // The name is the control's name plus -_label, so a label and its control can be
                // paired by name. The Tag value marks it as a parameter label.
                opisParametru.Name = nazwaTypu + "-" + keyName + "-_label";
                opisParametru.Padding = new Padding(0, 5, 0, 0);
                opisParametru.Size = new Size(LabelSize, 18);
                opisParametru.Text = opis;
                opisParametru.ContextMenuStrip = AdminPopUp1;
                opisParametru.Tag = "labelParametru";
                // One tip object and one provider are made for each call. The provider attaches
                // the tip to the label only, never to the control beside it.
                VisualTip ToolTipItem = new VisualTip();

                VisualTipProvider TopToolTip = new VisualTipProvider(components);

                if (ToolTip != "")
                {
                    // Tooltip text follows the same text@index rule as the caption, keeping the
                    // text before @ when the translation is "ERROR".
                    if (ToolTip.Contains("@"))
                    {
                        string[] tipParts = ToolTip.Split('@');
                        string Translation = SettingsProgram.Trans[Convert.ToInt16(tipParts[1])];

                        if (Translation != "ERROR")
                        {
                            ToolTipItem.Text = Translation;
                        }
                        else
                        {
                            ToolTipItem.Text = tipParts[0];
                        }
                    }
                    else
                    {
                        ToolTipItem.Text = ToolTip;
                    }
                }
                if (TTitle != "")
                {
                    // The tooltip title uses the same text@index rule as the caption.
                    if (TTitle.Contains("@"))
                    {
                        string[] titleParts = TTitle.Split('@');
                        string Translation = SettingsProgram.Trans[Convert.ToInt16(titleParts[1])];

                        if (Translation != "ERROR")
                        {
                            ToolTipItem.Title = Translation;
                        }
                        else
                        {
                            ToolTipItem.Title = titleParts[0];
                        }
                    }
                    else
                    {
                        ToolTipItem.Title = TTitle;
                    }
                }
                // The footer image path is relative to the application folder. Image.FromFile
                // throws when the file is missing or is not an image, and that stops the build of
                // this field.
                if (TImage != "")
                {
                    ToolTipItem.FooterImage =
                        Image.FromFile(Application.StartupPath + "\\" + TImage);
                }

                // A tip is attached only when at least one of text, title or image is set, so
                // labels without any of them show no empty tip.
                if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                {
                    TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                }

                // The Default text boxes ignore the stored value. The formula in typIni is
                // evaluated each time the field is built, after PodstawZmienne has substituted
                // variables into it.
                if (typ == "TextBoxDefault")
                {
                    TextBox ustawienie = new TextBox();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    typIni = Oblicz(PodstawZmienne(typIni));
                    ustawienie.Text = typIni; //string wartość parametru
                    ustawienie.Tag = Tag;
                    // The flow break after the control starts a new row, so each label and control
                    // pair takes a row of its own.
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                if (typ == "TextBoxDefaultRO")
                {
                    TextBox ustawienie = new TextBox();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    typIni = Oblicz(PodstawZmienne(typIni));
                    ustawienie.Text = typIni; //string wartość parametru
                    ustawienie.Tag = Tag;
                    ustawienie.ReadOnly = true;
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // Plain TextBox shows the stored outIni value, or typIni when nothing is stored.
                // It writes nothing back here.
                if (typ == "TextBox")
                {
                    TextBox ustawienie = new TextBox();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    ustawienie.Text = storedValue; //string wartość parametru
                    ustawienie.Tag = Tag;
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                if (typ == "TextBoxRO")
                {
                    TextBox ustawienie = new TextBox();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    ustawienie.Text = storedValue; //string wartość parametru
                    ustawienie.Tag = Tag;
                    ustawienie.ReadOnly = true;
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // The formula is read again from value 3 and has variables substituted. A def:
                // reference is then followed to another entry's caption value, which gets its own
                // substitution.
                if (typ == "MathTextBoxRO")
                {
                    TextBox ustawienie = new TextBox();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    string v = inIni.ReadValue(nazwaTypu, keyName, 3);
                    v = PodstawZmienne(v);

                    if (v.Contains("def:"))
                    {
                        // Spaces become underscores before the split, so "def:My Section:Key"
                        // reads section "My_Section", key "Key". The text before the first ':' is
                        // skipped whatever it is.
                        v = v.Replace(" ", "_");
                        string[] defParts = v.Split(':');
                        v = inIni.ReadValue(defParts[1], defParts[2], 1);
                        v = PodstawZmienne(v);
                    }

                    string val3 = v;

                    // A formula that Oblicz cannot evaluate is reported and shown unevaluated. The
                    // raw text is then also written to outIni below. The number in the message
                    // tells this branch from the hidden one.
                    try
                    {
                        val3 = Oblicz(val3);
                    }
                    catch
                    {
                        MessageBox.Show("Bład w równaniu (4): " + val3);
                    }

                    ustawienie.Text = val3; //string wartość parametru


                    // The group is read for keyName itself, not for each target. Every target then
                    // gets the same value and group.
                    string grupa = outIni.ReadValue("Parametry", keyName, 2);
                    foreach (string target in targets)
                    {
                        // Commas become dots before writing, so a result like "12,5" is stored as
                        // 12.5 with its group, as the pair 12.5","group.
                        outIni.WriteValue("Parametry", target, val3.Replace(",", ".") + "\",\"" +
                                                                 grupa, true);

                    }
                    ustawienie.Tag = Tag;
                    ustawienie.ReadOnly = true;
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }
                if (typ == "MathTextBoxROHidden")
                {
                    TextBox ustawienie = new TextBox();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    string v = inIni.ReadValue(nazwaTypu, keyName, 3);
                    v = PodstawZmienne(v);
                    if (v.Contains("def:"))
                    {
                        v = v.Replace(" ", "_");
                        string[] defParts = v.Split(':');
                        v = inIni.ReadValue(defParts[1], defParts[2], 1);
                        v = PodstawZmienne(v);
                    }
                    string val3 = v;
                    try
                    {
                        val3 = Oblicz(val3);
                    }
                    catch
                    {
                        MessageBox.Show("Bład w równaniu (1): " + val3);
                    }

                    ustawienie.Text = val3; //string wartość parametru

                    string grupa = outIni.ReadValue("Parametry", keyName, 2);
                    foreach (string target in targets)
                    {
                        outIni.WriteValue("Parametry", target, val3.Replace(",", ".") + "\",\"" +
                                                                 grupa, true);
                    }

                    // Hidden formula fields are still built and saved. Administrators see them
                    // with " (ukryty)" appended to the caption, while other users get both label
                    // and box invisible.
                    if (SettingsProgram.Type == TypeOfRunning.Administrator)
                    {
                        opisParametru.Text = opisParametru.Text + " (ukryty)";

                    }
                    else
                    {
                        ustawienie.Visible = false;
                        opisParametru.Visible = false;
                    }

                    ustawienie.Tag = Tag;
                    ustawienie.ReadOnly = true;
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // typIni is shown as is, without substitution or evaluation. Unlike the other
                // hidden type it writes nothing to outIni and attaches no tooltip.
                if (typ == "TextBoxDefaultROHidden")
                {
                    TextBox ustawienie = new TextBox();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    ustawienie.Text = typIni; //string wartość parametru
                    ustawienie.Tag = Tag;
                    ustawienie.ReadOnly = true;

                    if (SettingsProgram.Type == TypeOfRunning.Administrator)
                    {
                        opisParametru.Text = opisParametru.Text + " (ukryty)";

                    }
                    else
                    {
                        ustawienie.Visible = false;
                        opisParametru.Visible = false;
                    }

                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);
                }

                // typIni must hold min^max. A missing ^ leaves range1[1] out of bounds, and text
                // that is not a number makes Convert.ToDecimal throw.
                if (typ == "Numeric")
                {
                    NumericUpDown ustawienie = new NumericUpDown();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    string[] range1 = typIni.Split('^');
                    ustawienie.Minimum = Convert.ToDecimal(range1[0]);
                    ustawienie.Maximum = Convert.ToDecimal(range1[1]);
                    string[] valTemp4 = storedValue.Split('^');
                    // The stored text before any ^ goes through Oblicz, so a formula is allowed as
                    // the start value. Convert.ToDecimal then parses the result with the current
                    // culture.
                    decimal valTemp3 = Convert.ToDecimal(Oblicz(valTemp4[0]));

                    // The value is clamped before it is assigned, because NumericUpDown.Value
                    // throws for anything outside Minimum..Maximum. With a range of 0^100 and a
                    // stored 150, the box shows 100.
                    if (valTemp3 < ustawienie.Minimum) valTemp3 = ustawienie.Minimum;
                    if (valTemp3 > ustawienie.Maximum) valTemp3 = ustawienie.Maximum;
                    ustawienie.Value = valTemp3;

                    
                    // The handlers are attached after Value is set, so the initial assignment
                    // raises no ValueChanged. Only later user changes reach numeric_Leave and the
                    // optional Refresh, Save or LoadTemplate handler.
                    ustawienie.Leave += new EventHandler(numeric_Leave);

                    ustawienie.ValueChanged += new EventHandler(numeric_Leave);
                    if (refreshable == "Refresh")
                    {
                        ustawienie.ValueChanged += new EventHandler(RefreshBtn_Click);
                    }
                    if (refreshable == "Save")
                    {
                        ustawienie.ValueChanged += new EventHandler(SaveBtn_Click);
                    }


                    if (refreshable == "LoadTemplate")
                    {
                        ustawienie.ValueChanged += new EventHandler(LoadTemplate);
                    }

                    // The clamped value is written to every target, so outIni never keeps a value
                    // outside the range. A stored 150 with maximum 100 is saved as 100.
                    string grupa = outIni.ReadValue("Parametry", keyName, 2);
                    foreach (string target in targets)
                    {
                        outIni.WriteValue("Parametry", target, valTemp3.ToString().Replace(",", ".") +
                                                                 "\",\"" + grupa, true);
                    }


                    ustawienie.Tag = Tag;
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // Same as Numeric but with two decimal places, and without Oblicz or a write back
                // to outIni.
                if (typ == "NumericDecimal")
                {
                    NumericUpDown ustawienie = new NumericUpDown();
                    ustawienie.DecimalPlaces = 2;
                    // The int[] is the decimal bit layout: low word 1 and scale 1 in the flags
                    // word (65536 is 1 << 16), so the arrows step by 0.1.
                    ustawienie.Increment = new decimal(new int[]
                                                           {
                                                               1,
                                                               0,
                                                               0,
                                                               65536
                                                           });
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    string[] range1 = typIni.Split('^');
                    ustawienie.Minimum = Convert.ToDecimal(range1[0]);
                    ustawienie.Maximum = Convert.ToDecimal(range1[1]);

                    string[] valTemp4 = storedValue.Split('^');
                    // The stored '.' is turned into the culture's decimal separator before
                    // Convert.ToDecimal. Unlike Numeric, this value is not passed through Oblicz.
                    decimal valTemp3 = Convert.ToDecimal(valTemp4[0].Replace(".", decimalNumberSeparator));

                    // Clamping again keeps the Value assignment inside Minimum..Maximum.
                    if (valTemp3 < ustawienie.Minimum) valTemp3 = ustawienie.Minimum;
                    if (valTemp3 > ustawienie.Maximum) valTemp3 = ustawienie.Maximum;

                    ustawienie.Value = valTemp3;
                    ustawienie.Leave += new EventHandler(numeric_Leave);
                    ustawienie.ValueChanged += new EventHandler(numeric_Leave);

                    if (refreshable == "Refresh")
                    {
                        ustawienie.ValueChanged += new EventHandler(RefreshBtn_Click);
                    }
                    if (refreshable == "Save")
                    {
                        ustawienie.ValueChanged += new EventHandler(SaveBtn_Click);
                    }

                    if (refreshable == "LoadTemplate")
                    {
                        ustawienie.ValueChanged += new EventHandler(LoadTemplate);
                    }


                    ustawienie.Tag = Tag;
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // The fixed list takes its items from typIni split on '^'. Each item may carry a
                // licence range, a translated caption and display conditions.
                if (typ == "Lista")
                {
                    ComboBox ustawienie = new ComboBox();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);

                    // DropDownList lets the user pick only from the items. Setting Text below
                    // therefore selects a matching item and cannot enter new text.
                    ustawienie.DropDownStyle = ComboBoxStyle.DropDownList;

                    bool indexOut = false;

                            // SelectionChangeCommitted fires only when the user commits a choice,
                            // so the Text set while building does not trigger these handlers.
                            if (refreshable == "Refresh")
                            {
                                ustawienie.SelectionChangeCommitted += new EventHandler(RefreshBtn_Click);
                            }
                            if (refreshable == "Save")
                            {
                                ustawienie.SelectionChangeCommitted += new EventHandler(SaveBtn_Click);
                            }

                            if (refreshable == "LoadTemplate")
                            {
                                ustawienie.SelectionChangeCommitted += new EventHandler(LoadTemplate);
                            }
                    

                    string[] range1 = typIni.Split('^');
                   
                    // An item may contain "(start=>stop)". For "Oak(10=>20)", IsValid is asked
                    // about 10 and 20 with keyNumber; the item is dropped when it fails and
                    // becomes "Oak" when it passes. Empty digits make Int32.Parse throw.
                    Regex reg = new Regex(@"\(([\d]*)=>([\d]*)\)");
                    for (int i = 0; i < range1.Length; i++)
                    {
                        string temp1 = range1[i];
                        if (reg.IsMatch(temp1))
                        {
                            Match mat = reg.Match(temp1);
                            if (mat.Groups.Count == 3)
                            {
                                string start = mat.Groups[1].Value;
                                string stop = mat.Groups[2].Value;
                                int s1 = Int32.Parse(start);
                                int s2 = Int32.Parse(stop);
                                if (!license.LicenseMenager.Current.IsValid(s1, s2, keyNumber))
                                {
                                    continue;
                                }
                                else
                                {
                                    temp1 = temp1.Replace(mat.Groups[0].Value, "");
                                }
                            }
                        }
                        // After the licence marker is removed, an item reads caption:cond1;cond2.
                        // The caption may use text@index, with the text before @ kept when the
                        // translation is "ERROR".
                        string[] temp2 = temp1.Split(':');
                        bool show = true;
                        if (temp2[0].Contains("@"))
                        {
                            string[] captionParts = temp2[0].Split('@');
                            string Translation = SettingsProgram.Trans[Convert.ToInt16(captionParts[1])];

                            if (Translation != "ERROR")
                            {
                                temp2[0] = Translation;
                            }
                            else
                            {
                                temp2[0] = captionParts[0];
                            }

                        }

                        if (temp2.Length > 1)
                        {
                            // All conditions must pass for the item to be listed. One failing
                            // condition hides it even if the others pass.
                            string[] temp3 = temp2[1].Split(';');
                            foreach (string condition in temp3)
                            {
                                bool sprWar = SprawdzWarunek(condition);
                                if (!sprWar)
                                {
                                    show = false;
                                }
                            }

                            if (show)
                            {
                                ustawienie.Items.Add(temp2[0]);
                                // The comparison uses the translated caption, so the stored value
                                // must hold the caption as displayed for the selection to be
                                // restored.
                                if (temp2[0] == storedValue) indexOut = true;
                            }
                        }
                        else
                        {
                            ustawienie.Items.Add(temp2[0]);
                            if (temp2[0] == storedValue) indexOut = true;

                        }

                    }

                    // When the stored value is not among the listed items, the first item is
                    // chosen. An empty list gets a single placeholder from GetTranslation,
                    // selected so the box is not blank.
                    if (indexOut)
                    {
                        ustawienie.Text = storedValue;
                    }
                    else
                    {
                        if (ustawienie.Items.Count > 0)
                        {
                            ustawienie.Text = ustawienie.Items[0].ToString();
                        }
                        else
                        {
                            ustawienie.Items.Add(GetTranslation("*Brak elementów do wyboru", 50006));
                            ustawienie.SelectedIndex = 0;
                        }
                    }


                    ustawienie.Tag = Tag;
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    // Lista is the only type here that calls ZapiszParametry, with
                    // ostatnioWybrany, and only after the combo box has its chosen text and is in
                    // Flow_Parametry.
                    this.ZapiszParametry(this.ostatnioWybrany);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // The editable list adds every part of typIni unchanged. It has no licence
                // markers, translation or conditions, and the user may type text that is not in
                // the list.
                if (typ == "ListaEd")
                {
                    ComboBox ustawienie = new ComboBox();
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);

                    ustawienie.DropDownStyle = ComboBoxStyle.DropDown;

                    
                    if (refreshable == "Refresh")
                    {
                        ustawienie.SelectionChangeCommitted += new EventHandler(RefreshBtn_Click);
                    }
                    if (refreshable == "Save")
                    {
                        ustawienie.SelectionChangeCommitted += new EventHandler(SaveBtn_Click);
                    }

                    if (refreshable == "LoadTemplate")
                    {
                        ustawienie.SelectionChangeCommitted += new EventHandler(LoadTemplate);
                    }


                    string[] range1 = typIni.Split('^');
                    ustawienie.Items.AddRange(range1);
                    string[] valTemp4 = storedValue.Split('^');
                    // The text is the stored value before any ^. With nothing stored it is the
                    // first item of typIni.
                    ustawienie.Text = valTemp4[0];

                    ustawienie.Tag = Tag;
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // The stored value must be an integer text, such as "0" or "1". Any non-zero value
                // checks the box, and non-numeric text makes Convert.ToInt16 throw.
                if (typ == "CheckBox")
                {
                    CheckBox ustawienie = new CheckBox();

                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 20);
                    ustawienie.Text = "";
                    ustawienie.Checked = Convert.ToBoolean(Convert.ToInt16(storedValue));

                    ustawienie.Tag = Tag;

                            // These handlers hang on Click, which follows user clicks, so setting
                            // Checked above does not raise them.
                            if (refreshable == "Refresh")
                            {
                                ustawienie.Click += new EventHandler(RefreshBtn_Click);
                            }
                            if (refreshable == "Save")
                            {
                                ustawienie.Click += new EventHandler(SaveBtn_Click);
                            }

                            if (refreshable == "LoadTemplate")
                            {
                                ustawienie.Click += new EventHandler(LoadTemplate);
                            }
                    

                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // The caption comes from Trans[11], and a click runs WykonajBtn_Click.
                if (typ == "MathButton")
                {
                    Button ustawienie = new Button();                    

                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 23);
                    ustawienie.Text = SettingsProgram.Trans[11];
                    ustawienie.UseVisualStyleBackColor = true;

                    ustawienie.Tag = Tag;
                    ustawienie.Click += new EventHandler(WykonajBtn_Click);
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // A click runs DataGridBtn_Click. The button text is fixed and not translated.
                if (typ == "DataGridButton")
                {
                    Button ustawienie = new Button();

                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 23);
                    ustawienie.Text = "DataGrid";
                    ustawienie.UseVisualStyleBackColor = true;

                    ustawienie.Tag = Tag;
                    ustawienie.Click += new EventHandler(DataGridBtn_Click);
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // A click runs WykonajProcBtn_Click. The button text is fixed and not translated.
                if (typ == "ProcButton")
                {
                    Button ustawienie = new Button();

                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 23);
                    ustawienie.Text = "Edytuj";
                    ustawienie.UseVisualStyleBackColor = true;

                    ustawienie.Tag = Tag;
                    ustawienie.Click += new EventHandler(WykonajProcBtn_Click);
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // The caption comes from Trans[12], and a click runs the same RefreshBtn_Click
                // that Refresh-type fields hook to their changes.
                if (typ == "RefreshButton")
                {
                    Button ustawienie = new Button();

                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.Size = new Size(ControlSize, 23);
                    ustawienie.Text = SettingsProgram.Trans[12];
                    ustawienie.UseVisualStyleBackColor = true;

                    ustawienie.Tag = Tag;
                    ustawienie.Click += new EventHandler(RefreshBtn_Click);
                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }
                }

                // String shows only the label, styled by typIni as size:style. An empty typIni or
                // "aa" means 8.25 Regular.
                if (typ == "String")
                {
                    // The comma in the default is swapped for decimalNumberSeparator, so
                    // Convert.ToSingle reads 8.25 in the current culture.
                    if (typIni == "") typIni = "8,25:Regular".Replace(",", decimalNumberSeparator);
                    if (typIni == "aa") typIni = "8,25:Regular".Replace(",", decimalNumberSeparator);
                    string[] fontParts = typIni.Split(':');
                    string FontSize = fontParts[0];
                    string FontType = fontParts[1];
                    // Only Bold and Regular change the font. Any other style keeps the label's
                    // default font, and a typIni without ':' makes fontParts[1] throw.
                    if (FontType == "Bold") opisParametru.Font = new Font("Microsoft Sans Serif", Convert.ToSingle(FontSize),
                                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    if (FontType == "Regular") opisParametru.Font = new Font("Microsoft Sans Serif", Convert.ToSingle(FontSize),
                                 System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    Flow_Parametry.SetFlowBreak(opisParametru, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                }

                // StringBar1 puts the caption first and a separator line under it. Without ':' in
                // typIni the caption keeps 8.25 Regular.
                if (typ == "StringBar1")
                {
                    string FontSize = "8,25".Replace(",", decimalNumberSeparator);
                    string FontType = "Regular";

                    if (typIni.Contains(":"))
                    {
                        string[] fontParts = typIni.Split(':');
                        // An empty size part keeps the default size. For ":Bold" the caption
                        // becomes 8.25 Bold.
                        if (fontParts[0] != "") FontSize = fontParts[0];
                        FontType = fontParts[1];

                        if (fontParts.Length == 3)
                        {
                            typIni = fontParts[2];
                        }
                    }

                    if (FontType == "Bold") opisParametru.Font = new Font("Microsoft Sans Serif", Convert.ToSingle(FontSize),
                                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    if (FontType == "Regular") opisParametru.Font = new Font("Microsoft Sans Serif", Convert.ToSingle(FontSize),
                                 System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    Flow_Parametry.SetFlowBreak(opisParametru, true);
                    Flow_Parametry.Controls.Add(opisParametru);

                    // The separator is a 1-pixel-high grey panel as wide as a label, a control and
                    // 6 pixels together. Its flow break keeps it on a line of its own.
                    Panel nowy = new Panel();
                    nowy.Location = new Point(159, 3);
                    nowy.Name = nazwaTypu + "-" + keyName;
                    nowy.Size = new Size(LabelSize + ControlSize + 6, 1);
                    nowy.BackColor = Color.DimGray;

                    Flow_Parametry.SetFlowBreak(nowy, true);
                    Flow_Parametry.Controls.Add(nowy);
                }

                // StringBar2 puts the separator line first and the caption under it. The font
                // rules match the String type.
                if (typ == "StringBar2")
                {
                    Panel nowy = new Panel();
                    nowy.Location = new Point(159, 3);
                    nowy.Name = nazwaTypu + "-" + keyName;
                    nowy.Size = new Size(LabelSize + ControlSize + 6, 1);
                    nowy.BackColor = Color.DimGray;

                    Flow_Parametry.SetFlowBreak(nowy, true);
                    Flow_Parametry.Controls.Add(nowy);
                    if (typIni == "") typIni = "8,25:Regular".Replace(",", decimalNumberSeparator);
                    if (typIni == "aa") typIni = "8,25:Regular".Replace(",", decimalNumberSeparator);
                    string[] fontParts = typIni.Split(':');
                    string FontSize = fontParts[0];
                    string FontType = fontParts[1];
                    if (FontType == "Bold") opisParametru.Font = new Font("Microsoft Sans Serif", Convert.ToSingle(FontSize),
                                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    if (FontType == "Regular") opisParametru.Font = new Font("Microsoft Sans Serif", Convert.ToSingle(FontSize),
                                 System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    Flow_Parametry.SetFlowBreak(opisParametru, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                }

                // The message box is modal and appears each time this entry is built and its
                // condition passes. It shows the caption as text and typIni as the title, and adds
                // nothing to Flow_Parametry.
                if (typ == "MessageBox")
                {
                    MessageBox.Show(opis, typIni);
                }

                // The default single-choice picture is drawn with a 2-pixel orange border. It is
                // stored as PictureBoxChoiceLastChoice and its name is kept in
                // ostatnioWybranyByPictureChoice, so it starts out as the current choice.
                if (typ == "PictureBoxChoiceDefault")
                {
                    PictureBoxEx ustawienie = new PictureBoxEx();
                    ustawienie.Cursor = Cursors.Hand;
                    ustawienie.BorderStyle = BorderStyle.FixedSingle;
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.SizeMode = PictureBoxSizeMode.Zoom;
                    ustawienie.BorderColor = Color.Orange;
                    ustawienie.BorderWidth = 2;

                    ustawienie.Tag = Tag;


                    ustawienie.Click += new EventHandler(wybranyPictureBox);
                    PictureBoxChoiceLastChoice = ustawienie;
                    this.ostatnioWybranyByPictureChoice = ustawienie.Name;

                    // typIni is width;height;image. "120;80;Grafika\a.jpg" gives a 120 by 80 box
                    // showing that file from the application folder.
                    string[] rozmiar = typIni.Split(';');
                    ustawienie.Size = new Size(Convert.ToInt16(rozmiar[0]), Convert.ToInt16(rozmiar[1]));


                    string imagePath = rozmiar[2];
                    // The image may be def:Section:Key, read from the first value of that entry.
                    // Only the section name has variables substituted.
                    if (imagePath.Contains("def:"))
                    {
                        string[] defParts = imagePath.Split(':');
                        imagePath = inIni.ReadValue(PodstawZmienne(defParts[1]), defParts[2], 1);
                    }

                    ustawienie.ImageLocation = Application.StartupPath + "\\" + imagePath;
                    ustawienie.Text = TTitle;


                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(ustawienie);
                }

                // A non-default single-choice picture starts with no visible border. The shared
                // wybranyPictureBox handler is attached to it.
                if (typ == "PictureBoxChoice")
                {
                    PictureBoxEx ustawienie = new PictureBoxEx();
                    ustawienie.Cursor = Cursors.Hand;
                    ustawienie.BorderStyle = BorderStyle.FixedSingle;
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.SizeMode = PictureBoxSizeMode.Zoom;
                    ustawienie.BorderColor = Color.Black;
                    ustawienie.BorderWidth = 0;


                    ustawienie.Click += new EventHandler(wybranyPictureBox);

                    ustawienie.Tag = Tag;

                    string[] rozmiar = typIni.Split(';');
                    ustawienie.Size = new Size(Convert.ToInt16(rozmiar[0]), Convert.ToInt16(rozmiar[1]));

                    string imagePath = rozmiar[2];
                    if (imagePath.Contains("def:"))
                    {
                        string[] defParts = imagePath.Split(':');
                        imagePath = inIni.ReadValue(PodstawZmienne(defParts[1]), defParts[2], 1);
                    }
                    
                    ustawienie.ImageLocation = Application.StartupPath + "\\" + imagePath;
                    ustawienie.Text = TTitle;

                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(ustawienie);
                }

                // Multi-choice pictures count themselves in PictureBoxMultiChoiceFlowControl, a
                // field that keeps its value across calls.
                if (typ == "PictureBoxMultiChoiceDefault")
                {
                    PictureBoxMultiChoiceFlowControl++;
                    PictureBoxEx ustawienie = new PictureBoxEx();
                    ustawienie.Cursor = Cursors.Hand;
                    ustawienie.BorderStyle = BorderStyle.FixedSingle;
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.SizeMode = PictureBoxSizeMode.Zoom;

                    // The default picture is highlighted and made the last choice only while
                    // outIni records no choice for this section under objLinkAccessoryMode.
                    if (outIni.ReadValue("objLinkAccessoryMode", nazwaTypu, 1) != "")
                    {
                        ustawienie.BorderColor = Color.Black;
                        ustawienie.BorderWidth = 0;                        
                    }
                    else
                    {
                        ustawienie.BorderColor = Color.Orange;
                        ustawienie.BorderWidth = 2;
                        this.PictureBoxChoiceLastChoice = ustawienie;                        
                    }

                    ustawienie.Tag = Tag;

                    ustawienie.Click += new EventHandler(wybranyPictureBoxMultiChoice);
                    this.ostatnioWybranyByPictureChoice = ustawienie.Name;


                    string[] rozmiar = typIni.Split(';');
                    ustawienie.Size = new Size(Convert.ToInt16(rozmiar[0]), Convert.ToInt16(rozmiar[1]));

                    string imagePath = rozmiar[2];
                    if (imagePath.Contains("def:"))
                    {
                        string[] defParts = imagePath.Split(':');
                        imagePath = inIni.ReadValue(PodstawZmienne(defParts[1]), defParts[2], 1);
                    }

                    ustawienie.ImageLocation = Application.StartupPath + "\\" + imagePath;
                    // The caption shown on the picture comes from value 11, not from the tooltip
                    // title.
                    string pictureText = inIni.ReadValue(nazwaTypu, keyName, 11);
                    ustawienie.Text = pictureText;

                    

                    // A flow break after every even count puts two pictures on each row. The
                    // counts 1 and 2 fill the first row, and 3 starts the next.
                    if (this.PictureBoxMultiChoiceFlowControl % 2 == 0) Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(ustawienie);
                }

                // This type only resets the counter, so the next multi-choice picture starts a new
                // pair. It adds no control.
                if (typ == "ResetPictureBoxMultiChoiceFlowControl")
                {
                    PictureBoxMultiChoiceFlowControl =0;
                }

                // The grid shows article rows from tb_Accessory_PEKA through the shared da adapter
                // and dt table.
                if (typ == "DataGridViewBySQL")
                {
                    this.sqlDataGridMode = true;

                    // krok records the last step reached, and the catch below puts it in front of
                    // the exception text.
                    string krok = "";
                    try
                    {
                        bool fillFromDB = false;

                        // The database is queried only while dt has no img column. Once it has
                        // been filled and given that column, later builds reuse the same rows.
                        if (!dt.Columns.Contains("img")) fillFromDB = true;

                        this.toolStripStatusWyniki.Text = "    ------- Proszę czekać -------";
                        DataGridView ustawienie = new DataGridView();
                        Flow_Parametry.SetFlowBreak(ustawienie, true);
                        // The grid fills the flow panel less 10 pixels each way and has a flow
                        // break after it.
                        ustawienie.Size = new Size(Flow_Parametry.Size.Width - 10, Flow_Parametry.Size.Height - 10);
                        Flow_Parametry.Controls.Add(ustawienie);

                        ustawienie.MouseClick += click_DataGridViewBySQLChoose;
                        // Mono's grid moves on to a fresh new row when an edit in its new row
                        // ends, and fails unless that row has been committed first.
                        ustawienie.CellEndEdit += delegate (object s, DataGridViewCellEventArgs a) { if (a.RowIndex == ustawienie.NewRowIndex) BindingContext[dt].EndCurrentEdit(); };
                        ustawienie.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        ustawienie.MultiSelect = false;
                        ustawienie.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

                        krok = "1";
                        if (fillFromDB)
                        {
                            // AdministratorDB gets every column, editable. Others get four
                            // columns, read-only. Both skip the _FRONT article and sort by
                            // IMPORTANCE first, then by ART_NO.
                            if (SettingsProgram.Type == TypeOfRunning.AdministratorDB)
                            {
                                da.SelectCommand = new System.Data.SqlServerCe.SqlCeCommand(
                                    "SELECT * FROM tb_Accessory_PEKA WHERE ART_NO <> '_FRONT' ORDER BY IMPORTANCE DESC, ART_NO ", connSdf);
                                ustawienie.ReadOnly = false;
                            }
                            else
                            {
                                ustawienie.ReadOnly = true;
                                da.SelectCommand = new System.Data.SqlServerCe.SqlCeCommand(
                                    "SELECT ART_NO, NAME, ANIM, WWW FROM tb_Accessory_PEKA WHERE ART_NO <> '_FRONT' ORDER BY IMPORTANCE DESC, ART_NO ", connSdf);
                            }

                            da.Fill(dt);
                            // The img column is added after Fill, so the query result does not
                            // need it. Its presence is also what later calls test to skip the
                            // query.
                            System.Data.DataColumn imageColumn = new System.Data.DataColumn();
                            imageColumn.ColumnName = "img";
                            imageColumn.DataType = typeof(Image); // holds the photos put in below
                            dt.Columns.Add(imageColumn);
                            dt.Columns["ANIM"].DataType = System.Type.GetType("System.Boolean");
                            dt.Columns["WWW"].DataType = System.Type.GetType("System.String");
                        }

                        krok = "2";
                        ustawienie.DataSource = dt;

                        ustawienie.Columns["ART_NO"].HeaderText = "Kod";
                        ustawienie.Columns["ART_NO"].ToolTipText = "Kod produktu";

                        ustawienie.Columns["NAME"].HeaderText = "Nazwa";
                        ustawienie.Columns["NAME"].ToolTipText = "Nazwa/opis produktu";

                        ustawienie.Columns["ANIM"].HeaderText = "ANIM";
                        ustawienie.Columns["ANIM"].ToolTipText = "Zaznaczony, jeśli produkt pozwala na animację";
                        ustawienie.Columns["WWW"].HeaderText = "WWW";
                
                        krok = "2a";
                        krok = "2b";
                        // These columns are looked up by name, so in AdministratorDB the table
                        // must have each of them or the lookup fails and krok shows 2b.
                        if (SettingsProgram.Type == TypeOfRunning.AdministratorDB)
                        {
                            ustawienie.Columns["PRICE"].ToolTipText = "Cena wyjściowa artykułu bez uwzględnienia mnożników";
                            ustawienie.Columns["PRICE"].HeaderText = "Cena producenta";

                            ustawienie.Columns["DIM_X_MIN"].ToolTipText = "Wymiar minimalny przestrzeni X";
                            ustawienie.Columns["DIM_Y_MIN"].ToolTipText = "Wymiar minimalny przestrzeni Y";
                            ustawienie.Columns["DIM_Z_MIN"].ToolTipText = "Wymiar minimalny przestrzeni Z";

                            ustawienie.Columns["DIM_X_MAX"].ToolTipText = "Wymiar maksymalny przestrzeni X";
                            ustawienie.Columns["DIM_Y_MAX"].ToolTipText = "Wymiar maksymalny przestrzeni Y";
                            ustawienie.Columns["DIM_Z_MAX"].ToolTipText = "Wymiar maksymalny przestrzeni Z";

                            ustawienie.Columns["DIM_FRONTX_MIN"].ToolTipText = "Wymiar minimalny frontu X";
                            ustawienie.Columns["DIM_FRONTX_MAX"].ToolTipText = "Wymiar maksymalny frontu Y";

                            ustawienie.Columns["POS_Z_MIN"].ToolTipText = "Minimalna wysokość wstawienia produktu";
                            ustawienie.Columns["POS_Z_MAX"].ToolTipText = "Maksymalna wysokość wstawienia produktu";

                            ustawienie.Columns["ART_FR_TYPE"].ToolTipText = "Typ frontu wymagany przez produkt";

                            ustawienie.Columns["TYPE"].ToolTipText = "Typ produkty";

                            ustawienie.Columns["IMPORTANCE"].HeaderText = "Waga";
                            ustawienie.Columns["IMPORTANCE"].ToolTipText = "Priorytet wyświetlania na liście produktów";
                        }

                        krok = "3";

                        ustawienie.Columns["img"].HeaderText = "Foto";
                        // The photo is moved to display position 2 and ANIM to 3, and the link
                        // column goes to 4 below.
                        ustawienie.Columns["img"].DisplayIndex = 2;
                        ustawienie.Columns["ANIM"].DisplayIndex = 3;
                        ustawienie.AutoResizeColumns();

                        

                        // With UseColumnTextForLinkValue false and DataPropertyName WWW, each link
                        // cell shows that row's own WWW value.
                        DataGridViewLinkColumn column1 = new DataGridViewLinkColumn();
                        column1.UseColumnTextForLinkValue = false;
                        column1.HeaderText = "Link do www produktu";

                        column1.DataPropertyName = "WWW";

                        krok = "4";
                        // Outside AdministratorDB the plain WWW column is dropped. The link column
                        // is bound to WWW in both modes. It joins the grid before its link colours
                        // are set, which Mono's link column needs.
                        if (!(SettingsProgram.Type == TypeOfRunning.AdministratorDB)) ustawienie.Columns.Remove("WWW");
                        ustawienie.Columns.Add(column1);

                        column1.ActiveLinkColor = System.Drawing.Color.Black;
                        column1.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
                        column1.LinkColor = System.Drawing.Color.Blue;
                        column1.TrackVisitedState = true;
                        column1.VisitedLinkColor = System.Drawing.Color.YellowGreen;

                        column1.DisplayIndex = 4;
                        column1.Width = 45;

                        // RowCount is taken once here. The status bar shows it and the photo loop
                        // uses it as its upper limit.
                        int CountRows = ustawienie.RowCount;
                        
                        toolStripStatusWyniki.Text = "    Wyników wyszukiwania: " + CountRows;

                        krok = "5";
                        // The loop stops at the grid's empty new-row line where it has one (a
                        // read-only grid may not), so every article row gets its photo.
                        for (int i = 0; i < CountRows && !ustawienie.Rows[i].IsNewRow; i++)
                        {
                            string ImageLocation = "";
                            try
                            {
                                string artNo;

                                // The article code is taken from the row's first cell, and '/' is
                                // replaced so it can be part of a file name. "AB/12" looks for
                                // AB#212.jpg.
                                artNo = ustawienie.Rows[i].Cells[0].Value.ToString();
                                artNo = artNo.Replace("/", "#2");

                                ImageLocation = Application.StartupPath +
                                                        "\\Grafika\\Accesory_PEKA\\" + artNo + ".jpg";


                                string ImageLocationNothing = Application.StartupPath +
                                                        "\\Grafika\\Accesory_PEKA\\Nothing.jpg";
                                Image img;

                                // When an article has no photo, Nothing.jpg from the same folder
                                // is shown instead.
                                if (File.Exists(ImageLocation))
                                {
                                    img = new Bitmap(ImageLocation);
                                }
                                else
                                {
                                    img = new Bitmap(ImageLocationNothing);
                                }


                                ustawienie.Rows[i].Cells["img"].Value = img;

                             
                            }
                            catch (Exception)
                            {
                            }
                        }
                        krok = "6";

                        ustawienie.Columns["img"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        ustawienie.Columns["ART_NO"].Width = 95;
                        // NAME takes the width left after 70 pixels, ART_NO's 95 and the photo's
                        // 100. A 600-pixel flow panel gives NAME 335 pixels.
                        ustawienie.Columns["NAME"].Width = Flow_Parametry.Size.Width - 70 - 95 - 100;
                        ustawienie.Columns["img"].Width = 100;
                        ustawienie.Columns["ANIM"].Width = 45;

                        krok = "7";
                    }
                    catch (Exception ex)
                    {
                        // The message starts with krok. "3 …" means the failure happened while
                        // arranging columns, after the data was bound.
                        MessageBox.Show(krok + " " + ex.ToString());
                    }
                }

                // Non-default multi-choice pictures take part in the same pairing counter as the
                // default one.
                if (typ == "PictureBoxMultiChoice")
                {
                    PictureBoxMultiChoiceFlowControl++;
                    PictureBoxEx ustawienie = new PictureBoxEx();
                    ustawienie.Cursor = Cursors.Hand;
                    ustawienie.BorderStyle = BorderStyle.FixedSingle;
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.SizeMode = PictureBoxSizeMode.Zoom;

                    
                        // A picture is highlighted and made the last choice only when outIni
                        // records this keyName as the choice for this section. All the others show
                        // no border.
                        if (outIni.ReadValue("objLinkAccessoryMode", nazwaTypu, 1) != keyName)
                        {
                            ustawienie.BorderColor = Color.Black;
                            ustawienie.BorderWidth = 0;
                        }
                        else
                        {
                            ustawienie.BorderColor = Color.Orange;
                            ustawienie.BorderWidth = 2;
                            this.PictureBoxChoiceLastChoice = ustawienie;
                        }
                    

                    ustawienie.Click += new EventHandler(wybranyPictureBoxMultiChoice);
                    ustawienie.Tag = Tag;

                    string[] rozmiar = typIni.Split(';');
                    
                    ustawienie.Size = new Size(Convert.ToInt16(rozmiar[0]), Convert.ToInt16(rozmiar[1]));

                    string imagePath = rozmiar[2];
                    if (imagePath.Contains("def:"))
                    {
                        string[] defParts = imagePath.Split(':');
                        imagePath = inIni.ReadValue(PodstawZmienne(defParts[1]), defParts[2], 1);
                    }
                
                    ustawienie.ImageLocation = Application.StartupPath + "\\" + imagePath;

              
                    string pictureText = inIni.ReadValue(nazwaTypu, keyName, 11);
                    ustawienie.Text = pictureText;

                    // Values 12 to 14 are stored on the picture box as price, anim and msg. The
                    // click handler can read them from there.
                    ustawienie.price = inIni.ReadValue(nazwaTypu, keyName, 12);
                    ustawienie.anim = inIni.ReadValue(nazwaTypu, keyName, 13);
                    ustawienie.msg = inIni.ReadValue(nazwaTypu, keyName, 14);

                    
                       
                    if (this.PictureBoxMultiChoiceFlowControl % 2 == 0) Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(ustawienie);
                }

                // A plain picture with a label beside it and no click handler. It uses the same
                // width;height;image value and the same def: rule as the choice pictures.
                if (typ == "PictureBox")
                {
                    PictureBoxEx ustawienie = new PictureBoxEx();
                    ustawienie.BorderStyle = BorderStyle.FixedSingle;
                    ustawienie.Location = new Point(159, 3);
                    ustawienie.Name = nazwaTypu + "-" + keyName;
                    ustawienie.SizeMode = PictureBoxSizeMode.Zoom;
                    ustawienie.BorderColor = Color.Black;
                    ustawienie.BorderWidth = 0;
                    string[] rozmiar = typIni.Split(';');
                    ustawienie.Size = new Size(Convert.ToInt16(rozmiar[0]), Convert.ToInt16(rozmiar[1]));

                    string imagePath = rozmiar[2];
                    if (imagePath.Contains("def:"))
                    {
                        string[] defParts = imagePath.Split(':');
                        imagePath = inIni.ReadValue(PodstawZmienne(defParts[1]), defParts[2], 1);
                    }

                    ustawienie.ImageLocation = Application.StartupPath + "\\" + imagePath;

                    ustawienie.Text = TTitle;

                    Flow_Parametry.SetFlowBreak(ustawienie, true);
                    Flow_Parametry.Controls.Add(opisParametru);
                    Flow_Parametry.Controls.Add(ustawienie);

                    if ((ToolTip != "") || (TTitle != "") || (TImage != ""))
                    {
                        TopToolTip.SetVisualTip(opisParametru, ToolTipItem);
                    }


                }
            }
        }
        #endregion Parametry - metody
    }
}
