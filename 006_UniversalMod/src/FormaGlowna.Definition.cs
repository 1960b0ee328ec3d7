/*
 * Expands a named definition section of defIni into a numbered TEMP_DEF_ section, one row at a
 * time. Each row's fields get X, Y and Z dimensions filled in, @number references swapped for
 * texts from SettingsProgram.Trans, and conditions in fields 8 and 9 tested through
 * SprawdzWarunek. Fields of rows that pass are then evaluated through unit conversion, {name}
 * values from the Parametry section of outIni and MathParser. Nested def: rows are expanded
 * recursively into further sections numbered by the shared counter tempDefNr, and param:
 * references are copied into TEMP_PARAM_ sections numbered by iTempParam. Two context-menu
 * handlers filter a grid's DataTable by NAME or ART_NO with an escaped LIKE pattern.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using libCore.Basic;
using Dalmerio;

namespace UniversalMod
{
    public partial class FormaGlowna : Form
    {

        //new version of prepare definition method, it can insert more params
        //in format: {pa:ra:me:te:rs}
        //in the result schematic the values are comma separated
        public void PrepareDefinition(string nazwaSchematu, int numer,
            string x, string y, string z)
        {

            // Rebuilds TEMP_DEF_<numer> from the rows of section nazwaSchematu, keeping each row's
            // key. Rows whose condition fails are not written. Nested def: rows are expanded
            // through recursion before their own row is written, so tempDefNr, iTempParam and
            // defIni are shared across the whole call tree.
            int keyCount = defIni.ReadKeys(nazwaSchematu).Length;
            // With three keys progressStep is 33.33 and each row adds it to progress, so the bar shows 33, 66 and
            // about 100; with more than 100 keys each row still moves it. With no keys the loop
            // never runs, so dividing by zero here is never used.
            float progressStep = 100f / keyCount;
            float progress = 0;
            // Set once any row's field 8 mentions Offset and never reset inside this call, so from
            // that row on, field 8 of every later row is written without evaluation; the
            // evaluation step for field 8 checks this flag rather than its table entry.
            bool czyOffset = false;
            // Per-row flags telling whether each field mentions Offset; flagged fields are written
            // unevaluated. All entries are overwritten for every row before they are read, so the
            // initial false values are never used.
            Hashtable hashtablePerOffset = new Hashtable();
            hashtablePerOffset["param1"] = false;
            hashtablePerOffset["param2"] = false;
            hashtablePerOffset["param3"] = false;
            hashtablePerOffset["param4"] = false;
            hashtablePerOffset["param5"] = false;
            hashtablePerOffset["param6"] = false;
            hashtablePerOffset["param7"] = false;
            hashtablePerOffset["param8"] = false;
            hashtablePerOffset["param9"] = false;
            hashtablePerOffset["param10"] = false;
            hashtablePerOffset["param11"] = false;
            hashtablePerOffset["param12"] = false;
            hashtablePerOffset["param13"] = false;
            hashtablePerOffset["param14"] = false;

            // Clearing the target first keeps rows from an earlier run with the same number from
            // mixing with the new ones.
            defIni.RemoveSection("TEMP_DEF_" + numer.ToString());

            foreach (string item in defIni.ReadKeys(nazwaSchematu))
            {
                // The bar moves only while expanding the schematic named by ostatnioWybrany, so
                // nested definitions with other names, expanded through recursion, don't advance
                // it.
                if (nazwaSchematu.Equals(ostatnioWybrany))
                {
                    progress += progressStep;
                    // Progress is skipped when ss is null or reports itself disposed, and the
                    // value is clamped to 100 before the cast to int.
                    if (ss != null && !ss.IsWasDispose())
                        ss.SetProgress(GetTranslation("*Zapis danych do pliku...", 50005), progress > 100 ? 100 : (int)progress);
                }

                // Fields are read by 1-based position from the row's comma-separated value.
                string param1 = defIni.ReadValue(nazwaSchematu, item, 1);
                if (param1.Equals("def:MODULYSTYL_SZAFA"))
                {
                }

                // Fields 2–4 and 5–7 are two sets of X, Y, Z values. An empty argument leaves its
                // placeholder in place: x = "600" turns "{X}-18" into "600-18", while x = "" keeps
                // "{X}-18".
                string param2 = defIni.ReadValue(nazwaSchematu, item, 2); //podstawowy o wymiarach X
                if (x != string.Empty) { param2 = param2.Replace("{X}", x); }
                string param3 = defIni.ReadValue(nazwaSchematu, item, 3);
                if (y != string.Empty) { param3 = param3.Replace("{Y}", y); }
                string param4 = defIni.ReadValue(nazwaSchematu, item, 4);
                if (z != string.Empty) { param4 = param4.Replace("{Z}", z); }

                string param5 = defIni.ReadValue(nazwaSchematu, item, 5); //alternatywny o wymiarach X
                if (x != string.Empty) { param5 = param5.Replace("{X}", x); }
                string param6 = defIni.ReadValue(nazwaSchematu, item, 6);
                if (y != string.Empty) { param6 = param6.Replace("{Y}", y); }
                string param7 = defIni.ReadValue(nazwaSchematu, item, 7);
                if (z != string.Empty) { param7 = param7.Replace("{Z}", z); }

                // Fields 8 and 9 hold conditions; fields 10–14 are only evaluated and passed
                // through.
                string param8 = defIni.ReadValue(nazwaSchematu, item, 8);
                string param9 = defIni.ReadValue(nazwaSchematu, item, 9);
                string param10 = defIni.ReadValue(nazwaSchematu, item, 10);
                string param11 = defIni.ReadValue(nazwaSchematu, item, 11);
                string param12 = defIni.ReadValue(nazwaSchematu, item, 12);
                string param13 = defIni.ReadValue(nazwaSchematu, item, 13);
                string param14 = defIni.ReadValue(nazwaSchematu, item, 14);


                // The flags are taken after the dimension substitution, so an x, y or z argument
                // containing Offset also marks the field it was put into.
                hashtablePerOffset["param1"] = param1.Contains("Offset");
                hashtablePerOffset["param2"] = param2.Contains("Offset");
                hashtablePerOffset["param3"] = param3.Contains("Offset");
                hashtablePerOffset["param4"] = param4.Contains("Offset");
                hashtablePerOffset["param5"] = param5.Contains("Offset");
                hashtablePerOffset["param6"] = param6.Contains("Offset");
                hashtablePerOffset["param7"] = param7.Contains("Offset");
                hashtablePerOffset["param8"] = param8.Contains("Offset");
                hashtablePerOffset["param9"] = param9.Contains("Offset");
                hashtablePerOffset["param10"] = param10.Contains("Offset");
                hashtablePerOffset["param11"] = param11.Contains("Offset");
                hashtablePerOffset["param12"] = param12.Contains("Offset");
                hashtablePerOffset["param13"] = param13.Contains("Offset");
                hashtablePerOffset["param14"] = param14.Contains("Offset");



                // The row is written only if this stays true through the checks of fields 8 and 9.
                bool czyWarunekSpelniony = true;


                if (param8 != "")
                {

                    // The pattern splits the field into runs of letters, digits, spaces, hyphens
                    // and @. Any run holding @ is replaced as a whole, so in "@12 = A" the run
                    // "@12 " is replaced together with its trailing space.
                    System.Text.RegularExpressions.Regex reg =
                        new System.Text.RegularExpressions.Regex(@"([\p{L}\ \- 0-9\@]*)",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                        System.Text.RegularExpressions.RegexOptions.ECMAScript |
                        System.Text.RegularExpressions.RegexOptions.CultureInvariant);



                    System.Text.RegularExpressions.MatchCollection mcol = reg.Matches(param8);


                    foreach (System.Text.RegularExpressions.Match match in mcol)
                    {
                        string s = match.Value;
                        if (s.Contains("@"))
                        {
                            System.Text.RegularExpressions.Regex reg1 = new
                               System.Text.RegularExpressions.Regex(@"\@([\d]*)");


                            // Only the first @number in a run is looked up. Convert.ToInt16 throws
                            // when @ is not followed by digits, since the captured text is then
                            // just "@".
                            System.Text.RegularExpressions.Match m = reg1.Match(s);
                            string p = m.ToString();

                            string novStr = SettingsProgram.Trans[Convert.ToInt16(p.Replace("@",""))];

                            // Replace swaps every occurrence of the run's text in the field, not
                            // only this match.
                            param8 = param8.Replace(match.Value, novStr);
                        }
                    }

                    // A field 8 mentioning Offset is not treated as a condition and is kept as
                    // text. Otherwise the field is tested and then blanked, so the written row
                    // carries an empty field 8.
                    if (!param8.Contains("Offset"))
                    {
                        czyWarunekSpelniony = SprawdzWarunek(param8);
                        param8 = "";
                    }
                    else
                    {
                        czyOffset = true;
                    }
                }
                // Field 9 is tested only if field 8 passed. Each == becomes a quoted =, and the
                // whole field is then wrapped in quotes, so A==B reaches SprawdzWarunek as
                // "A"="B".
                if (param9 != "" && czyWarunekSpelniony)
                {
                    param9 = param9.Replace("==", "\"=\"");


                    if (numer == 3)
                    {
                    }

                    // The @number translation runs after the == rewrite, so runs are split at the
                    // added quotes and = signs.
                    System.Text.RegularExpressions.Regex reg =
                        new System.Text.RegularExpressions.Regex(@"([\p{L}\ \- 0-9\@]*)",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                        System.Text.RegularExpressions.RegexOptions.ECMAScript |
                        System.Text.RegularExpressions.RegexOptions.CultureInvariant);



                    System.Text.RegularExpressions.MatchCollection mcol = reg.Matches(param9);


                    foreach (System.Text.RegularExpressions.Match match in mcol)
                    {
                        string s = match.Value;
                        if (s.Contains("@"))
                        {
                            System.Text.RegularExpressions.Regex reg1 = new
                               System.Text.RegularExpressions.Regex(@"\@([\d]*)");


                            System.Text.RegularExpressions.Match m = reg1.Match(s);
                            string p = m.ToString();

                            string novStr = SettingsProgram.Trans[Convert.ToInt16(p.Replace("@", ""))];

                            param9 = param9.Replace(match.Value, novStr);
                        }
                    }

                    czyWarunekSpelniony = SprawdzWarunek("\"" + param9 + "\"");
                    param9 = "";
                }



                if (czyWarunekSpelniony)
                {
                    // A def: row names another definition. It takes the next tempDefNr, and its
                    // reference is rewritten so that def:ABC becomes def:TEMP_DEF_5 when tempDefNr
                    // was 4.
                    if (param1.Contains("def:"))
                    {
                        tempDefNr++;

                        string nazwaDef = param1.Replace("def:", "");

                        param1 = param1.Replace(nazwaDef, "TEMP_DEF_" + tempDefNr.ToString());


                        // The nested call runs before this row's fields are evaluated, so it
                        // receives fields 2–4 as expressions with only {X}, {Y} and {Z} filled in.
                        PrepareDefinition(nazwaDef, tempDefNr, param2, param3, param4);
                    }
                    else
                    {
                        // Other names are looked up in the DICT section. A non-empty entry
                        // replaces field 1; an empty one keeps it.
                        string dictValue = defIni.ReadValue("DICT", param1, 1);
                        if (dictValue != "") param1 = dictValue;
                    }


                    if (numer == 4) { }


                    // A param:SECTION value is copied into a TEMP_PARAM_ section with its fields
                    // evaluated, and field 1 is pointed at that copy.
                    if (param1.Trim().StartsWith("param:"))
                    {
                        param1 = ResolveParamPath(param1);
                    }


                    // Each field without Offset goes through unit conversion, {name} substitution
                    // and arithmetic. Flagged fields keep only the dimension substitution made
                    // above.
                    if (!(bool)hashtablePerOffset["param1"]) param1 = ParseAndCalculateParametr(param1);
                    if (!(bool)hashtablePerOffset["param2"]) param2 = ParseAndCalculateParametr(param2);
                    if (!(bool)hashtablePerOffset["param3"]) param3 = ParseAndCalculateParametr(param3);
                    if (!(bool)hashtablePerOffset["param4"]) param4 = ParseAndCalculateParametr(param4);
                    if (!(bool)hashtablePerOffset["param5"]) param5 = ParseAndCalculateParametr(param5);
                    if (!(bool)hashtablePerOffset["param6"]) param6 = ParseAndCalculateParametr(param6);
                    if (!(bool)hashtablePerOffset["param7"]) param7 = ParseAndCalculateParametr(param7);
                    if (!czyOffset) param8 = ParseAndCalculateParametr(param8);
                    if (!(bool)hashtablePerOffset["param9"]) param9 = ParseAndCalculateParametr(param9);
                    if (!(bool)hashtablePerOffset["param10"]) param10 = ParseAndCalculateParametr(param10);
                    if (!(bool)hashtablePerOffset["param11"]) param11 = ParseAndCalculateParametr(param11);
                    if (!(bool)hashtablePerOffset["param12"]) param12 = ParseAndCalculateParametr(param12);
                    if (!(bool)hashtablePerOffset["param13"]) param13 = ParseAndCalculateParametr(param13);
                    if (!(bool)hashtablePerOffset["param14"]) param14 = ParseAndCalculateParametr(param14);
                    // In accessory mode, the placeholder TEMP_DEF_ACCESSORY in any field is
                    // pointed at this call's own section, TEMP_DEF_<numer>.
                    if (objLinkAccessoryMode)
                    {

                        param1 = param1.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param2 = param2.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param3 = param3.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param4 = param4.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param5 = param5.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param6 = param6.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param7 = param7.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param8 = param8.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param9 = param9.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param10 = param10.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param11 = param11.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param12 = param12.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param13 = param13.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());
                        param14 = param14.Replace("TEMP_DEF_ACCESSORY", "TEMP_DEF_" + numer.ToString());


                    }

                    // The row is stored under its source key as 14 fields, each in double quotes
                    // and joined by space, comma, space, e.g. "600" , "18" , "" and so on.
                    defIni.WriteValue("TEMP_DEF_" + numer.ToString(), item,
                        "\"" + param1 + "\" , \"" +
                        param2 + "\" , \"" +
                        param3 + "\" , \"" +
                        param4 + "\" , \"" +
                        param5 + "\" , \"" +
                        param6 + "\" , \"" +
                        param7 + "\" , \"" +
                        param8 + "\" , \"" +
                        param9 + "\" , \"" +
                        param10 + "\" , \"" +
                        param11 + "\" , \"" +
                        param12 + "\" , \"" +
                        param13 + "\" , \"" +
                        param14 + "\"", false);
                }


            }

            // In accessory mode the source section is deleted after its rows are copied, so a
            // later call with the same name finds no keys to expand.
            if (objLinkAccessoryMode) defIni.RemoveSection(nazwaSchematu);
        }


        private string ResolveParamPath(string paramKeyValue)
        {
            // Copies the section named after the colon into TEMP_PARAM_<iTempParam>, evaluating
            // the first six fields of each row. For example, "param:ABC" with iTempParam 2 returns
            // "param:TEMP_PARAM_2", and the counter moves to 3.
            string tempParam = "TEMP_PARAM_" + iTempParam.ToString();

            // Empty pieces are dropped, so "param::ABC" still gives two parts. Any other count,
            // such as no section name or an extra colon, returns the value untouched and writes no
            // section.
            string[] nameAndSection = paramKeyValue.Split(new string[] { ":" },
                StringSplitOptions.RemoveEmptyEntries);

            if (nameAndSection.Length == 2)
            {
                defIni.RemoveSection(tempParam);
                string[] sectionParams = defIni.ReadKeys(nameAndSection[1].Trim());

                // The buffer is reused for every row, and all six slots are overwritten before
                // each write.
                string[] valueParams = new string[6];

                foreach (string itemSection in sectionParams)
                {
                    for (int pos = 1; pos <= 6; pos++)
                    {
                        string param = defIni.ReadValue(nameAndSection[1].Trim(), itemSection, pos);
                        valueParams[pos - 1] = ParseAndCalculateParametr(param);
                    }

                    defIni.WriteValue(tempParam, itemSection,
                         "\"" + valueParams[0] + "\" , \"" +
                         valueParams[1] + "\" , \"" +
                         valueParams[2] + "\" , \"" +
                         valueParams[3] + "\" , \"" +
                         valueParams[4] + "\" , \"" +
                         valueParams[5] + "\"", false);

                }

                // The counter moves only when a section was written, so each resolved reference
                // gets its own section.
                iTempParam++;

                // The section name was trimmed for reading, but the prefix keeps any spaces it had
                // in the original value.
                paramKeyValue = nameAndSection[0] + ":" + tempParam;
            }

            return paramKeyValue;
        }

        /// <summary>
        /// Evaluates each colon-separated piece on its own and rejoins them with colons: "10+5:2*3"
        /// gives the results of 10+5 and 2*3 joined by a colon. The split drops empty pieces, so
        /// "a::b" comes back as "a:b", while a value made only of colons yields no pieces and is
        /// returned unchanged.
        /// </summary>
        private string ParseAndCalculateParametr(string par)
        {

            if (par.IndexOf(":") != -1)
            {
                string[] parms = par.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                for (int p = 0; p < parms.Length; p++)
                {
                    parms[p] = ReplaceParametrs(parms[p]);
                }

                for (int p = 0; p < parms.Length; p++)
                {
                    if (p == 0)
                    {
                        par = parms[p];
                    }
                    else
                        par += ":" + parms[p];
                }
            }
            else
            {
                par = ReplaceParametrs(par);
            }

            return par;
        }

        /// <summary>
        /// Substitutes units and {name} values first, then tries the arithmetic. Points become
        /// commas only in the text handed to the parser, so "1.5*2" is parsed as "1,5*2" and the
        /// result gets points back. If Evaluate returns false, the substituted text is returned
        /// with its original points.
        /// </summary>
        private string ReplaceParametrs(string par)
        {
            par = PodstawZmienne(par);

            MathParser mp = new MathParser();
            if (mp.Evaluate(par.Replace(".", ",").Trim())) par = mp.Result.ToString().Replace(",", ".").Trim();

            return par;
        }

        /// <summary>
        /// Turns the unit suffixes into arithmetic for the configured unit and puts in the values of
        /// "{name}" from the Parametry section of the output file, without evaluating the result.
        /// </summary>
        public string PodstawZmienne(string par)
        {
            // The unit comes from the General section; any value other than mm or cm leaves the
            // suffixes untouched. With mm, "60cm" becomes "60*10" and "18mm" becomes "18"; with
            // cm, "18mm" becomes "18/10". The letters are replaced wherever they appear, not only
            // after a number.
            string jednostka = confIni.ReadValue("General", "Jednostka", 1);

            if (jednostka == "mm") par = par.Replace("mm", ""); //1cm=10 mm
            if (jednostka == "mm") par = par.Replace("cm", "*10");

            if (jednostka == "cm") par = par.Replace("cm", "");
            if (jednostka == "cm") par = par.Replace("mm", "/10");


            //podstaw wartości parametrów "{....}" z sekcji Parametry

            System.Text.RegularExpressions.Regex reg =
                new System.Text.RegularExpressions.Regex(@"\{([\p{L}0-9_-]*)\}");

            // Matches {name} where the name holds only letters, digits, underscores and hyphens; a
            // name with other characters, such as a space, stays unsubstituted.
            System.Text.RegularExpressions.MatchCollection mcol = reg.Matches(par);


            foreach (System.Text.RegularExpressions.Match match in mcol)
            {
                // Group 0 equals the whole match, so only the inner-name group reaches the lookup.
                // The key read from Parametry is the full text with braces, e.g. {H}, and every
                // occurrence is replaced at once, so a repeated name finds nothing more to replace
                // on its later matches.
                foreach (System.Text.RegularExpressions.Group group in match.Groups)
                {
                    if (match.Value.Equals(group.Value))
                    {
                    }
                    else
                    {

                        string data = outIni.ReadValue("Parametry", match.Value, 1);

                        par = par.Replace(match.Value, data);


                    }

                }
            }

            return par;
        }

        /// <summary>
        /// Przygotowuje definicje czesci detali i zapisuje definicje do tymczasowej sekcji
        /// </summary>
        /// <param name="nazwaSchematu">Nazwa definicji z ktorej nalezy odczytac wartosci numerow detali i opisow</param>
        /// <param name="numer">Numer tymczasowej sekcji, do ktorej zapisywana jest definicja</param>
        public void PrepareDefinition__(string nazwaSchematu, int numer)
        {
            // Unlike PrepareDefinition, this does no dimension, @ or DICT substitution and
            // evaluates no fields. It only applies the conditions in fields 8 and 9 and expands
            // nested def: rows, which go through PrepareDefinition with empty X, Y and Z.
            defIni.RemoveSection("TEMP_DEF_" + numer.ToString());
            // d counts every row read, including rows whose conditions fail, so the TEMP_DEF_1
            // case below can only apply to the very first row.
            int d = 0;
            foreach (string item in defIni.ReadKeys(nazwaSchematu))
            {
                d++;
                string param1 = defIni.ReadValue(nazwaSchematu, item, 1);
                string param2 = defIni.ReadValue(nazwaSchematu, item, 2);
                string param3 = defIni.ReadValue(nazwaSchematu, item, 3);
                string param4 = defIni.ReadValue(nazwaSchematu, item, 4);
                string param5 = defIni.ReadValue(nazwaSchematu, item, 5);
                string param6 = defIni.ReadValue(nazwaSchematu, item, 6);
                string param7 = defIni.ReadValue(nazwaSchematu, item, 7);
                string param8 = defIni.ReadValue(nazwaSchematu, item, 8);
                string param9 = defIni.ReadValue(nazwaSchematu, item, 9);
                string param10 = defIni.ReadValue(nazwaSchematu, item, 10);
                string param11 = defIni.ReadValue(nazwaSchematu, item, 11);
                string param12 = defIni.ReadValue(nazwaSchematu, item, 12);
                string param13 = defIni.ReadValue(nazwaSchematu, item, 13);
                string param14 = defIni.ReadValue(nazwaSchematu, item, 14);
                bool czyWarunekSpelniony = true;

                if (param8 != "")
                {

                    // The check here looks for "Offse", so any field 8 containing that text is
                    // kept and its condition is not tested.
                    if (!param8.Contains("Offse"))
                    {
                        czyWarunekSpelniony = SprawdzWarunek(param8);
                        param8 = "";
                    }
                }
                if (param9 != "" && czyWarunekSpelniony)
                {
                    param9 = param9.Replace("==", "\"=\"");
                    czyWarunekSpelniony = SprawdzWarunek("\"" + param9 + "\"");
                    param9 = "";
                }

                if (czyWarunekSpelniony)
                {
                    if (param1.Contains("def:"))
                    {
                        // The number is kept, as the nested call raises tempDefNr again for its
                        // own nested rows.
                        int nrDef = ++tempDefNr;

                        string nazwaDef = param1.Replace("def:", "");

                        PrepareDefinition(nazwaDef, nrDef, string.Empty, string.Empty, string.Empty);

                        // When writing section 0, a nested definition in the first row is
                        // referenced as TEMP_DEF_1, whatever number it was expanded into. Every
                        // other row points at the section nrDef it was written to.
                        if (numer == 0 && d == 1)
                        {
                            param1 = param1.Replace(nazwaDef, "TEMP_DEF_1");
                        }
                        else
                            param1 = param1.Replace(nazwaDef, "TEMP_DEF_" + nrDef.ToString());

                    }

                    // Fields 2–7 and 10–14 are written exactly as read.
                    defIni.WriteValue("TEMP_DEF_" + numer.ToString(), item,
                        "\"" + param1 + "\" , \"" +
                        param2 + "\" , \"" +
                        param3 + "\" , \"" +
                        param4 + "\" , \"" +
                        param5 + "\" , \"" +
                        param6 + "\" , \"" +
                        param7 + "\" , \"" +
                        param8 + "\" , \"" +
                        param9 + "\" , \"" +
                        param10 + "\" , \"" +
                        param11 + "\" , \"" +
                        param12 + "\" , \"" +
                        param13 + "\" , \"" +
                        param14 + "\"", false);
                }


            }
        }


        /// <summary>
        /// The OK button sits in a ContextMenu_UC_LabelTextBoxOK hosted in a ContextMenuStrip, and
        /// the casts throw if that parent chain differs. The grid is the control the menu was
        /// opened on, or the menu's Tag when SourceControl is null, and its DataSource must be a
        /// DataTable.
        /// </summary>
        private void okFilterNameButton_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;

            ContextMenuStrip mnu = (ContextMenuStrip)bt.Parent.Parent;
            ContextMenu_UC_LabelTextBoxOK uc_tb = (ContextMenu_UC_LabelTextBoxOK)bt.Parent;

            TextBox tb1 = (TextBox)uc_tb.Controls["textBox1"];

            DataGridView dgv = (DataGridView)(mnu.SourceControl ?? mnu.Tag);
            DataTable dt1 = (DataTable)dgv.DataSource;
            // The filter is set on the table's default view, which the grid shows. Typing 50%
            // gives NAME LIKE '%50[%]%', matching names that contain the text.
            dt1.DefaultView.RowFilter = string.Format("NAME LIKE '%{0}%'",
                EscapeLikeValue(tb1.Text));
            dgv.AutoResizeRows();
            // The status shows the grid's row count read after the filter is applied.
            this.toolStripStatusWyniki.Text = "    Wyników wyszukiwania: " + dgv.RowCount.ToString();
            mnu.Close();
        }

        /// <summary>
        /// Works like the name filter, but on the ART_NO column.
        /// </summary>
        private void okFilterArtNoButton_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;

            ContextMenuStrip mnu = (ContextMenuStrip)bt.Parent.Parent;
            ContextMenu_UC_LabelTextBoxOK uc_tb = (ContextMenu_UC_LabelTextBoxOK)bt.Parent;

            TextBox tb1 = (TextBox)uc_tb.Controls["textBox1"];

            DataGridView dgv = (DataGridView)(mnu.SourceControl ?? mnu.Tag);
            DataTable dt1 = (DataTable)dgv.DataSource;
            dt1.DefaultView.RowFilter = string.Format("ART_NO LIKE '%{0}%'",
                EscapeLikeValue(tb1.Text));
            dgv.AutoResizeRows();
            this.toolStripStatusWyniki.Text = "    Wyników wyszukiwania: " + dgv.RowCount.ToString();
            mnu.Close();
        }

        /// <summary>
        /// Makes text literal inside a DataColumn LIKE pattern: [, ], * and % are each wrapped in
        /// brackets, and a single quote is doubled so it can't close the quoted pattern. For
        /// example, a'b* becomes a''b[*]. Null or empty input is returned as is, so an empty box
        /// gives the pattern '%%'.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        sb.Append('[').Append(ch).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }



    }
}
