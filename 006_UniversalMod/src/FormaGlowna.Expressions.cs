/*
 * Adds to the main form a small recursive-descent evaluator for formula strings and three handlers
 * that build on it or on the program database. Oblicz hands the text to a Wyrazenie parser: each
 * of its methods handles one precedence level (comparison, sum, product, factor), and all of them
 * share one read position that moves forward through the text. GetCandidatesForSpace reads a
 * space's dimensions from the wizard file and gets the depth through Oblicz. It then queries the
 * fitting accessories and writes them back as picture choices. WykonajBtn_Click evaluates a stored
 * formula, writes the result to the output file and rebuilds the parameter panel, while
 * DataGridBtn_Click opens a grid for a stored query.
 */
using System;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Windows.Forms;

namespace UniversalMod
{
    public partial class FormaGlowna : Form
    {
        /// <summary>
        /// Evaluates an expression written with dot decimals: + - * /, parentheses, unary minus,
        /// Round(x) and Round(x, digits), texts in "..." or '...', and one comparison (= == != &lt;&gt;
        /// &lt; &gt; &lt;= &gt;=) that gives "True" or "False". Numbers come back with a dot, for example
        /// "Round(12.5*100*1.1+200)" gives "1575" and "\"A\"=\"A\"" gives "True". Anything else
        /// throws a FormatException.
        /// </summary>
        public string Oblicz(string wyrazenie)
        {
            // Each call builds a fresh parser, so the read position never carries over from an
            // earlier expression.
            return new Wyrazenie(wyrazenie).Oblicz();
        }

        /// <summary>
        /// The levels call downward, Porownanie to Suma to Iloczyn to Czynnik, so lower levels bind
        /// tighter; values travel as object holding a double, a bool or a string.
        /// </summary>
        private class Wyrazenie
        {
            private readonly string text;
            /// <summary>
            /// Index of the next unread character; every level advances it, and Peek also moves it
            /// past whitespace.
            /// </summary>
            private int pos;

            public Wyrazenie(string text)
            {
                this.text = text ?? "";
            }

            public string Oblicz()
            {
                object wynik = Porownanie();
                // Any character left after the top level means part of the input was not parsed,
                // so "1 2" stops at "2" and throws.
                if (Peek() != '\0')
                    throw Blad();
                if (wynik is double)
                    return ((double)wynik).ToString(CultureInfo.InvariantCulture);
                if (wynik is bool)
                    return (bool)wynik ? "True" : "False";
                return (string)wynik;
            }

            /// <summary>
            /// Allows at most one comparison, so in "1&lt;2&lt;3" the "&lt;3" is left over and
            /// Oblicz throws.
            /// </summary>
            private object Porownanie()
            {
                object lewy = Suma();
                string op = null;
                // Two-character operators are tested first so that "<=" is not taken as "<"
                // followed by a stray "=".
                foreach (string o in new string[] { "==", "!=", "<>", "<=", ">=", "=", "<", ">" })
                {
                    if (string.CompareOrdinal(text, pos, o, 0, o.Length) == 0)
                    {
                        op = o;
                        break;
                    }
                }
                if (op == null)
                    return lewy;
                pos += op.Length;
                object prawy = Suma();
                // Between two numbers all comparisons are numeric, and "=" and "==" both reach the
                // default equality.
                if (lewy is double && prawy is double)
                {
                    double a = (double)lewy, b = (double)prawy;
                    switch (op)
                    {
                        case "<": return a < b;
                        case ">": return a > b;
                        case "<=": return a <= b;
                        case ">=": return a >= b;
                        case "!=":
                        case "<>": return a != b;
                        default: return a == b;
                    }
                }
                // Otherwise both sides are compared as text, so 2="2" is True because 2 becomes
                // "2"; ordering operators on texts throw.
                string sa = Tekst(lewy), sb = Tekst(prawy);
                switch (op)
                {
                    case "!=":
                    case "<>": return sa != sb;
                    case "=":
                    case "==": return sa == sb;
                    default: throw Blad();
                }
            }

            /// <summary>
            /// Left-associative, so "10-3-2" gives 5; a text or bool operand fails in Liczba, while
            /// a single term with no operator keeps its type.
            /// </summary>
            private object Suma()
            {
                object wynik = Iloczyn();
                while (Peek() == '+' || Peek() == '-')
                {
                    char op = text[pos++];
                    double prawy = Liczba(Iloczyn());
                    wynik = op == '+' ? Liczba(wynik) + prawy : Liczba(wynik) - prawy;
                }
                return wynik;
            }

            private object Iloczyn()
            {
                object wynik = Czynnik();
                while (Peek() == '*' || Peek() == '/')
                {
                    char op = text[pos++];
                    double prawy = Liczba(Czynnik());
                    // Follows double arithmetic, so 1/0 yields infinity instead of throwing.
                    wynik = op == '*' ? Liczba(wynik) * prawy : Liczba(wynik) / prawy;
                }
                return wynik;
            }

            private object Czynnik()
            {
                char c = Peek();
                if (c == '-' || c == '+')
                {
                    pos++;
                    // The sign recurses into Czynnik, so it binds tighter than * and /: "--3" is 3
                    // and "-2*3" is (-2)*3.
                    double v = Liczba(Czynnik());
                    return c == '-' ? -v : v;
                }
                if (c == '(')
                {
                    pos++;
                    object v = Porownanie();
                    Oczekuj(')');
                    return v;
                }
                if (c == '"' || c == '\'')
                {
                    // A text ends at the next quote of the same kind with no escaping, so it may
                    // contain only the other kind of quote.
                    int koniec = text.IndexOf(c, pos + 1);
                    if (koniec < 0)
                        throw Blad();
                    string s = text.Substring(pos + 1, koniec - pos - 1);
                    pos = koniec + 1;
                    return s;
                }
                if (char.IsDigit(c) || c == '.')
                {
                    int start = pos;
                    // Digits and dots are collected first and then parsed with only a decimal
                    // point allowed, so "1.2.3" and "1e3" throw and ".5" gives 0.5.
                    while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                        pos++;
                    double v;
                    if (!double.TryParse(text.Substring(start, pos - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out v))
                        throw Blad();
                    return v;
                }
                if (char.IsLetter(c))
                {
                    int start = pos;
                    while (pos < text.Length && char.IsLetter(text[pos]))
                        pos++;
                    // Names are letters only and case-insensitive; any name other than true, false
                    // or round falls through to the throw at the end.
                    string nazwa = text.Substring(start, pos - start).ToLowerInvariant();
                    if (nazwa == "true" || nazwa == "false")
                        return nazwa == "true";
                    if (nazwa == "round")
                    {
                        Oczekuj('(');
                        // The argument is parsed at the comparison level but must end up a number.
                        double v = Liczba(Porownanie());
                        int miejsca = 0;
                        if (Peek() == ',')
                        {
                            pos++;
                            // The cast truncates toward zero, so a digits value of 2.7 rounds to 2
                            // places.
                            miejsca = (int)Liczba(Porownanie());
                        }
                        Oczekuj(')');
                        // Midpoints go away from zero: 2.5 gives 3 and -2.5 gives -3.
                        return Math.Round(v, miejsca, MidpointRounding.AwayFromZero);
                    }
                }
                throw Blad();
            }

            private void Oczekuj(char c)
            {
                if (Peek() != c)
                    throw Blad();
                pos++;
            }

            /// <summary>
            /// Has the side effect of skipping whitespace; '\0' marks the end of the text.
            /// </summary>
            private char Peek()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                    pos++;
                return pos < text.Length ? text[pos] : '\0';
            }

            /// <summary>
            /// Accepts only doubles, so neither the text "3" nor a bool is converted.
            /// </summary>
            private double Liczba(object v)
            {
                if (v is double)
                    return (double)v;
                throw Blad();
            }

            /// <summary>
            /// Formats values exactly as Oblicz formats its final result, which keeps text
            /// comparisons consistent with printed numbers.
            /// </summary>
            private static string Tekst(object v)
            {
                if (v is double)
                    return ((double)v).ToString(CultureInfo.InvariantCulture);
                if (v is bool)
                    return (bool)v ? "True" : "False";
                return (string)v;
            }

            private FormatException Blad()
            {
                return new FormatException("Błędne wyrażenie: " + text);
            }
        }

        /// <summary>
        /// Fills the space's own section of the wizard file with the accessories of
        /// tb_Accessory_PEKA that fit it, as picture choices after a default "Nothing". The space's
        /// size, height and front width are read from its tempWizzard entry, the depth from {Y}.
        /// Accessories of TYPE INNE are offered only while showOtherAccessory is on. A handed
        /// accessory must match the space's handing when the space table has its own handing
        /// column. unitType names the unit the spaces belong to; the space alone decides the fit.
        /// </summary>
        private void GetCandidatesForSpace(string unitType, string spaceName, bool hasHandingField)
        {
            toolStripFilter.Visible = true;
            // Clearing the section first keeps Akc_ entries from an earlier, longer list from
            // lingering.
            inIni.RemoveSection(spaceName);
            // Reset and Nothing are written before any query so the default choice exists even
            // when no accessory fits.
            inIni.WriteValue(spaceName, "Reset", "\"\" , \"ResetPictureBoxMultiChoiceFlowControl\"", false);
            inIni.WriteValue(spaceName, "Nothing", "\"Nothing\" , \"PictureBoxMultiChoiceDefault\" , \"280;130;Grafika\\Accesory_PEKA\\Nothing.jpg\" , \"\" , \"\" , \"\" , \"\" , \"\" , \"\" , \"\" , \"nothing://Bez akcesorium\"", false);

            // Field 8 is cut at the first '&' and split on ';'; indexes 1, 2, 3, 12 and 15 feed
            // posZ, x, z, frontX and handing below, and Convert.ToInt32 throws on a value such as
            // "12.5".
            string[] przestrzen = inIni.ReadValue("tempWizzard", spaceName, 8).Split('&')[0].Split(';');
            // Every dimension must lie inside its MIN..MAX range inclusive, and the ordering by
            // IMPORTANCE then ART_NO fixes the Akc_ numbering.
            SqlCeCommand cmd = new SqlCeCommand(
                "SELECT ART_NO, PRICE, ANIM, WWW, MSG FROM tb_Accessory_PEKA WHERE ART_NO <> '_FRONT'" +
                " AND DIM_X_MIN <= @x AND DIM_X_MAX >= @x AND DIM_Y_MIN <= @y AND DIM_Y_MAX >= @y" +
                " AND DIM_Z_MIN <= @z AND DIM_Z_MAX >= @z AND POS_Z_MIN <= @posZ AND POS_Z_MAX >= @posZ" +
                " AND DIM_FRONTX_MIN <= @frontX AND DIM_FRONTX_MAX >= @frontX" +
                " AND (@inne = 1 OR TYPE <> 'INNE') AND (@handing = '' OR HANDING = '' OR HANDING = @handing)" +
                " ORDER BY IMPORTANCE DESC, ART_NO", connSdf);
            cmd.Parameters.AddWithValue("@x", Convert.ToInt32(przestrzen[2]));
            // Wrapping {Y} in Round turns a formula or decimal into a whole number: "600/2+0.5"
            // gives 300.5, then "301", then 301.
            cmd.Parameters.AddWithValue("@y", Convert.ToInt32(Oblicz("Round(" + outIni.ReadValue("Parametry", "{Y}", 1) + ")")));
            cmd.Parameters.AddWithValue("@z", Convert.ToInt32(przestrzen[3]));
            cmd.Parameters.AddWithValue("@posZ", Convert.ToInt32(przestrzen[1]));
            cmd.Parameters.AddWithValue("@frontX", Convert.ToInt32(przestrzen[12]));
            cmd.Parameters.AddWithValue("@inne", showOtherAccessory ? 1 : 0);
            // An empty handing makes the @handing = '' test true, which switches the handing check
            // off.
            cmd.Parameters.AddWithValue("@handing", hasHandingField ? przestrzen[15] : "");

            SqlCeDataReader rdr = cmd.ExecuteReader();
            int nr = 0;
            while (rdr.Read())
            {
                // Keys run Akc_1, Akc_2 and so on in query order.
                nr++;
                string kod = rdr.GetString(0);
                // The price is written with two decimals and a dot, so 12.5 becomes "12.50", and
                // it is used twice in the entry.
                string cena = Convert.ToDouble(rdr.GetValue(1)).ToString("0.00", CultureInfo.InvariantCulture);
                string anim = rdr.GetValue(2).ToString();
                string www = rdr.IsDBNull(3) ? "" : rdr.GetString(3);
                string msg = rdr.IsDBNull(4) ? "" : rdr.GetString(4);
                // The picture is named like the grid's photos: '/' in a code becomes "#2".
                inIni.WriteValue(spaceName, "Akc_" + nr, "\"" + kod + "\" , \"PictureBoxMultiChoice\" , \"280;130;Grafika\\Accesory_PEKA\\" + kod.Replace("/", "#2") + ".jpg\" , \"\" , \"\" , \"\" , \"\" , \"\" , \"\" , \"\" , \"" + www + ";" + kod + ";" + cena + "\" , \"" + cena + "\" , \"" + anim + "\" , \"" + msg + "\"", false);
            }
            rdr.Close();
        }

        /// <summary>
        /// MathButton: evaluates the parameter's formula (field 3) with the values entered so far,
        /// stores the result under its target names (field 4) and rebuilds the parameters so the
        /// fields that depend on it show the new value.
        /// </summary>
        private void WykonajBtn_Click(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            // The control name carries the section and key separated by '-', and any further
            // dash-separated parts are ignored.
            string[] nameParts = ctrl.Name.Split('-');
            // Saving ostatnioWybrany first makes the stored values current before the formula is
            // read and evaluated.
            ZapiszParametry(ostatnioWybrany);

            string wynik = PodstawZmienne(inIni.ReadValue(nameParts[0], nameParts[1], 3));
            try
            {
                // On any failure the substituted formula is shown and nothing is written.
                wynik = Oblicz(wynik);
            }
            catch
            {
                MessageBox.Show("Bład w równaniu: " + wynik);
                return;
            }

            // Field 4 may list several target names separated by ';', and each receives the same
            // result.
            foreach (string cel in inIni.ReadValue(nameParts[0], nameParts[1], 4).Split(';'))
            {
                // The result and the control's Tag are joined by a closing quote, a comma and an
                // opening quote, so the stored entry holds two quoted values.
                outIni.WriteValue("Parametry", cel, wynik + "\",\"" + ctrl.Tag, true);
            }
            // Rebuilt without saving the fields again, which would put their old values back.
            int scroll = Flow_Parametry.AutoScrollPosition.Y;
            Flow_Parametry.Controls.Clear();
            AddParametrsFields(inIni.ReadKeys(nameParts[0]), nameParts[0]);
            // AutoScrollPosition reads back negative but is set with positive offsets, hence the
            // minus that restores the saved scroll.
            Flow_Parametry.AutoScrollPosition = new System.Drawing.Point(Flow_Parametry.AutoScrollPosition.X, -scroll);
        }

        /// <summary>
        /// DataGridButton: shows the rows of the parameter's query (field 3) from the program
        /// database in a grid window.
        /// </summary>
        private void DataGridBtn_Click(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            string[] nameParts = ctrl.Name.Split('-');
            // Otherwise this form, kept on top, would cover the grid window.
            TopMost = false;
            DataGridSQL view = new DataGridSQL()
            {
                sqlAdapterQuery = inIni.ReadValue(nameParts[0], nameParts[1], 3),
                updateDT = false,
                dtForUpdateId = 0
            };
            // Show is non-modal, so the handler returns at once while the grid stays open.
            view.Show();
        }
    }
}
