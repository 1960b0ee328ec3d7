/*
 * Holds one column-mapping job read from an XML task file and applies it to three tables.
 * LoadTaskFromFile finds the task by name and fills in the relation key pair, the copy pairs, the
 * generic pairs, optional mask settings and optional calculation definitions. It returns null at
 * the first missing required part. Process walks the destination rows in order: a key that matches
 * a source row has its mapped values copied into the same-index row of resultTable, while a key
 * with no match yields a new row built on the source schema. After that pass, each calculation
 * definition rewrites columns of resultTable through formula evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using libATools.JALMERIX.Data.Xml;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;
using libCore.Basic;

namespace libRaport.ChangeCode.Data
{
    /// <summary>
    /// A Task built directly rather than by LoadTaskFromFile has empty collections, null relation
    /// names and no calculations.
    /// </summary>
    public class Task
    {
        private string taskName="";
        private CallculationCollection calculation = new CallculationCollection();
        public string Name
        {
            get { return taskName; }
            set { taskName = value; }
        }

        /// <summary>
        /// Set true only by LoadTaskFromFile once at least one calculation definition is parsed;
        /// while it is false, Process runs no calculations.
        /// </summary>
        private bool hasCalculation = false;
        public bool HasCalculation
        {
            get { return hasCalculation; }
        }

        public CallculationCollection Calc
        {
            get { return calculation; }
        }

        /// <summary>
        /// Key column name in sourceTable, taken from the second part of the relation text.
        /// </summary>
        private string relationFrom;
        public string RelationFrom
        {
            get { return relationFrom; }
            set { relationFrom = value; }
        }
        /// <summary>
        /// Key column name in destTable, taken from the first part of the relation text; its values
        /// are matched against RelationFrom values in the source.
        /// </summary>
        private string relationTo;
        public string RelationTo
        {
            get { return relationTo; }
            set { relationTo = value; }
        }
        /// <summary>
        /// Copy pairs: for a matched key, each pair's Source column of the source row is written to
        /// its Target column in resultTable.
        /// </summary>
        private ColumnDefCollect columns = new ColumnDefCollect();
        public ColumnDefCollect Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// Generic pairs: when a new row is built, a source column named by a pair's Source takes
        /// the value of that pair's Target column in the destination row.
        /// </summary>
        private ColumnGenericColl genericCols = new ColumnGenericColl();
        public ColumnGenericColl Generic
        {
            get { return genericCols; }
        }

        private MaskPseudoCode _maskColumns = new MaskPseudoCode();
        public MaskPseudoCode MaskColumns
        {
            get { return _maskColumns; }
        }
        
        /// <summary>
        /// resultTable must have at least as many rows as destTable, with row i standing for dest
        /// row i, because matched values are written by index. The returned table has the source
        /// schema and holds only rows created for unmatched keys.
        /// </summary>
        public DataTable Process(DataTable sourceTable, DataTable destTable, DataTable resultTable)
        {
            DataTable returnNewData=null;
            try
            {
                var copyOfDestTable = destTable.Copy();

                // Clone copies the columns, types and primary key without rows, so new rows line
                // up with sourceTable's column order.
                returnNewData = sourceTable.Clone();
                returnNewData.TableName = "returnNewData";

                bool wasFoundInNew = false;
                for (int i = 0; i < destTable.Rows.Count; i++)
                {
                    wasFoundInNew = false;
                    string relVal = copyOfDestTable.Rows[i][RelationTo].ToString();
                    // A DBNull or empty key turns into an empty string, and that dest row is
                    // skipped: nothing is copied and no row is created.
                    if (!string.IsNullOrEmpty(relVal))
                    {
                        IEnumerable<DataRow> drs = sourceTable.Rows.Cast<DataRow>().Where(
                       x => (x.RowState != DataRowState.Deleted) && (x[RelationFrom].ToString() == copyOfDestTable.Rows[i][RelationTo].ToString()));

                        // When no source row matches, rows added earlier in this call are searched
                        // too. A key repeated in destTable therefore yields one new row: with keys
                        // K9, K9 and no source match, the first K9 adds a row and the second finds
                        // it and hits the continue below.
                        if (drs.Count() == 0 && returnNewData.Rows.Count > 0)
                        {
                            drs = returnNewData.Rows.Cast<DataRow>().Where(x => (x.RowState != DataRowState.Deleted) && (x[RelationFrom].ToString() == copyOfDestTable.Rows[i][RelationTo].ToString()));
                            wasFoundInNew = true;
                        }
                        if (drs.Count() > 0)
                        {
                            if (wasFoundInNew) continue;
                            // When several source rows share the key, only the first one is used.
                            var dr = drs.ToArray()[0];
                            foreach (ColumsPairOperation c in Columns)
                            {
                                // Rows are addressed by the dest index i, so resultTable must keep
                                // destTable's row order.
                                resultTable.Rows[i][c.Target] = dr[c.Source];
                            }
                        }
                        else
                        {
                            // Values are collected in sourceTable column order, which is also
                            // returnNewData's order because it is a clone.
                            List<object> vals = new List<object>();
                            // Unmapped columns get a default value; a mapped column takes its
                            // pair's Target value from destTable.
                            foreach (DataColumn col in sourceTable.Columns)
                            {
                                // GetDefinitionFor matches on Source, so any pair it returns also
                                // passes the Source test below.
                                ColumnPair cd = GetDefinitionFor(col.ColumnName);
                                if (cd == null)
                                {
                                    switch (col.DataType.ToString())
                                    {
                                        case "System.Int32":
                                            // An Int32 primary key gets one more than the current
                                            // maximum, taken from sourceTable for the first new
                                            // row and from rows already added after that. For
                                            // example, source keys 3 and 7 give 8 for the first
                                            // new row and 9 for the next; an empty source gives 1.
                                            if (sourceTable.PrimaryKey.Contains(col))
                                            {
                                                if (returnNewData.Rows.Count == 0)
                                                {
                                                    object o = sourceTable.Rows.Cast<DataRow>().Where(p => p.RowState != DataRowState.Deleted).Select(x => x).Max(row => row[col.ColumnName]);
                                                    vals.Add(o == null ? 1 : (int)o + 1);
                                                }
                                                else
                                                {
                                                    object o = returnNewData.Rows.Cast<DataRow>().Where(p => p.RowState != DataRowState.Deleted).Select(x => x).Max(row => row[col.ColumnName]);
                                                    vals.Add(o == null ? 1 : (int)o + 1);
                                                }
                                            }
                                            else
                                            {
                                                vals.Add(0);
                                            }
                                            break;
                                        case "System.String":
                                            vals.Add("");
                                            break;
                                        case "System.Double":
                                            vals.Add(0.00);
                                            break;
                                        default:
                                            vals.Add("");
                                            break;
                                    }
                                }
                                else if (cd.Source == col.ColumnName)
                                {
                                    switch (col.DataType.ToString())
                                    {
                                        case "System.Int32":
                                            int val = 0;
                                            int temp = 0;
                                            // Dest text that does not parse as an integer gives 0;
                                            // parsing follows the current culture.
                                            if (int.TryParse(destTable.Rows[i][cd.Target].ToString(), out temp))
                                                val = temp;
                                            vals.Add(val);
                                            break;
                                        case "System.String":
                                            vals.Add(destTable.Rows[i][cd.Target].ToString());
                                            break;
                                        case "System.Double":
                                            double valD = 0.00;
                                            double tempD = 0.00;
                                            // The current culture decides which decimal separator
                                            // is accepted; unparsable text gives 0.
                                            if (double.TryParse(destTable.Rows[i][cd.Target].ToString(), out tempD))
                                                valD = tempD;
                                            vals.Add(valD);
                                            break;
                                        default:
                                            vals.Add("");
                                            break;
                                    }
                                }

                            }
                            // Rows.Add with an object array assigns values by position, so vals
                            // must follow the column order exactly.
                            returnNewData.Rows.Add(vals.ToArray());
                        }
                    }
                }

                // Calculations run after all copying so that formulas see the copied values.
                // Definitions run in list order, so a later one can read columns an earlier one
                // wrote.
                if (HasCalculation)
                {
                    foreach (CallculationSingleDefinition csd in calculation)
                    {
                        MakeCallcualation(csd, ref resultTable);
                    }
                }


            }
            catch (Exception e)
            {
                // Only the message is carried over; callers get a plain Exception without the
                // inner type or stack trace.
                throw new Exception(e.Message);
            }
            return returnNewData;
        }
        /// <summary>
        /// Does nothing when the target column is missing. A ColumnValue of "*" (surrounding spaces
        /// allowed) selects every row; any other value selects rows whose column text equals it
        /// exactly, without trimming.
        /// </summary>
        private void MakeCallcualation(CallculationSingleDefinition csd, ref DataTable resultTable)
        {
            if (resultTable.Columns[csd.ColumnName] == null) return;
            DataRow[] rows;
                if (csd.ColumnValue.Trim() != "*")
                {
                    rows = resultTable.Rows.Cast<DataRow>().Where(i => i[csd.ColumnName].ToString() == csd.ColumnValue).ToArray();
                }
                else
                {
                    rows =resultTable.Rows.Cast<DataRow>().Select(i => i).ToArray();
                }
                if (rows.Length == 0) return;

            foreach (DataRow dSR in rows)
            {
                CalculateSingleRow(dSR, csd, resultTable);
            }
        }
        /// <summary>
        /// Formulas are evaluated and written one at a time, so a later formula that reads ^column^
        /// or aggregates over resultTable sees the value an earlier one just wrote to this row.
        /// </summary>
        private void CalculateSingleRow(DataRow dSR, CallculationSingleDefinition csd, DataTable resultTable)
        {
            foreach (SingleCalulationSourceData scsd in csd.Calculation)
            {
                if (dSR[scsd.ColumnTarget] != null)
                {
                    dSR[scsd.ColumnTarget] = GetCalculationFromData(dSR, scsd.SourceCalculation, resultTable);
                }
            }
        }
        /// <summary>
        /// Resolves the formula in three passes: aggregate tokens become totals over resultTable,
        /// ^column^ tokens become this row's values, and MathParser evaluates the rest, giving 0
        /// when evaluation fails. For example, "^Qty^*^Price^" on a row holding "2" and "1.5"
        /// becomes "2*1,5" before evaluation.
        /// </summary>
        private object GetCalculationFromData(DataRow dSR, string formula, DataTable resultTable)
        {
            decimal returnVal = 0;
            // Token form is SUMA or ILOCZYN followed by (^column^:^value^), case-insensitive. The
            // column part allows only ASCII letters, digits, spaces and '*', and the value part
            // only ASCII letters, digits and '*'.
            Regex reCalculationCount = new Regex(@"(SUMA|ILOCZYN)\(\^([0-9a-zA-Z \*]*)\^[:]{1}\^([a-zA-Z0-9\*]*)\^\)", RegexOptions.CultureInvariant | RegexOptions.ECMAScript | RegexOptions.IgnoreCase);
            MatchCollection calculationMatches = reCalculationCount.Matches(formula, 0);
            if (calculationMatches.Count>0)
            {
                string whatToDo, colName, colvalue;
                foreach (Match m in calculationMatches)
                {
                    if (m.Groups.Count == 4)
                    {
                        whatToDo = m.Groups[1].Value.ToUpperInvariant();
                        colName = m.Groups[2].Value;
                        colvalue = m.Groups[3].Value;
                        // Replace rewrites every identical copy of the token, so repeats of the
                        // same aggregate in the formula all take the first computed total.
                        formula = formula.Replace(m.Groups[0].Value, GetCalculationFromData(whatToDo, colName, colvalue, resultTable,dSR));
                    }
                }
            }

            // Column links are resolved after aggregates so that the ^...^ parts inside aggregate
            // tokens are already gone. Names here may hold any letters or digits plus space, ?, _,
            // - and the dot.
            Regex reSingleColumnLink = new Regex(@"\^([ \p{L}\p{N}\?\_\-\.]*)\^", RegexOptions.CultureInvariant | RegexOptions.ECMAScript | RegexOptions.IgnoreCase );
            MatchCollection columnLinkMatches = reSingleColumnLink.Matches(formula);
            if (columnLinkMatches.Count > 0)
            {
                string colName;
                foreach (Match m in columnLinkMatches)
                {
                    if (m.Groups.Count == 2)
                    {
                        colName = m.Groups[1].Value;
                        // A name that is not a column of the row makes the DataRow indexer throw,
                        // and this surfaces from Process as a plain Exception.
                        if (dSR[colName] != null)
                        {
                            formula = formula.Replace(m.Groups[0].Value, dSR[colName].ToString());
                        }
                    }
                }
            }


            MathParser mp = new MathParser();
            // Every dot becomes a comma, including dots inside inserted row values and aggregate
            // totals.
            formula = formula.Replace( ".",",");
            if (mp.Evaluate(formula))
            {
                Double d =mp.Result;
                // A double outside decimal range, or NaN, makes Convert.ToDecimal throw.
                returnVal =Convert.ToDecimal(d);
            }
            return returnVal;
        }
        /// <summary>
        /// Filters resultTable on the same column it aggregates: with a value, only rows whose text
        /// equals it are used, and with "*" all rows are used. Text that does not parse is skipped.
        /// Over Qty values 2, 3 and "x" with "*", SUMA gives 5 and ILOCZYN gives 6; when no rows
        /// are selected, both give "0".
        /// </summary>
        private string GetCalculationFromData(string whatToDo, string colName, string colVal, DataTable resultTable, DataRow dSR)
        {
            DataRow[] rows;
                if (colVal.Trim() != "*")
                {
                    rows = resultTable.Rows.Cast<DataRow>().Where(i => i[colName].ToString() == colVal).ToArray();
                }
                else
                {
                    rows = resultTable.Rows.Cast<DataRow>().Select(i => i).ToArray();
                }
                if (rows.Length == 0) return "0";
                // Starts at the identity value, 1 for products and 0 for sums. whatToDo arrives
                // upper-cased, and any other keyword leaves 0 because every row is skipped.
                decimal calcVal = whatToDo == "ILOCZYN" ? 1 : 0;

                decimal tempDecimal = 0;
                string temp="";

                foreach (DataRow dr in rows)
                {
                    temp =dr[colName].ToString();
                    // Commas become dots and the text is parsed invariantly, so "2.5" and "2,5"
                    // both parse as 2.5 whatever the current culture.
                    temp = temp.Replace(",", ".");

                    switch (whatToDo)
                    {
                        case "SUMA":
                            // NumberStyles.Number allows thousands separators, but after the swap
                            // "1,234" reads as 1.234, not 1234.
                            if (!decimal.TryParse(temp, NumberStyles.Number, CultureInfo.InvariantCulture, out tempDecimal)) continue;
                            calcVal += tempDecimal;
                            break;
                        case "ILOCZYN":
                            if (decimal.TryParse(temp, NumberStyles.Number, CultureInfo.InvariantCulture, out tempDecimal))
                                calcVal *= tempDecimal;
                            break;
                        default:
                            continue;
                    }
                }
                // The total is rendered in the current culture and spliced into the formula text,
                // where the later dot-to-comma step applies to it too.
                return calcVal.ToString() ;
        }
        /// <summary>
        /// A generic pair matches a source column by its Source name; the first pair in the list
        /// wins.
        /// </summary>
        private ColumnPair GetDefinitionFor(string columnName)
        {
            // The comparison is ordinal and case-sensitive; null means no pair names the column.
            foreach (ColumnPair item in genericCols)
            {
                if (columnName == item.Source) return item;
            }
            return null;
        }

        /// <summary>
        /// XPath 1.0 string literals have no escape character, so the value is wrapped in single
        /// quotes unless it contains one, in double quotes unless it contains those, and otherwise
        /// split into a concat. For example, a"b'c gives concat('a"b',"'",'c').
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (value == null) return "''";
            if (!value.Contains("'")) return "'" + value + "'";
            if (!value.Contains("\"")) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// When true, each failed load step shows a message box before returning null.
        /// </summary>
        private static bool _debug = true;
        /// <summary>
        /// Expects /taskCollection/task elements with a name attribute and uses the first match.
        /// The required children, in the order checked, are genericData, relation and a copyColumn
        /// with at least one valid entry; maskPseudoCode, maskTypeReferance and calculations are
        /// optional. Malformed list entries are skipped without notice.
        /// </summary>
        public static Task LoadTaskFromFile(string fileName, string taskName)
        {
            // Szukam pliku i elementu
            if (!File.Exists(fileName))
            {
                if (_debug) MessageBox.Show("Nie mogę zneleźć pliku");
                return null;
            }
            XmlParser p = new XmlParser(fileName);
            // The name passes through ToXPathLiteral so that quotes in it cannot break the query
            // text.
            XmlNodeList listNode = (XmlNodeList)p[string.Format("/taskCollection/task[@name={0}]", ToXPathLiteral(taskName))];
            if (listNode.Count == 0)
            {
                if (_debug) MessageBox.Show("Nie mogę wczytać odpowiedniego zadania");
                return null;
            }
            XmlNode taskNode = listNode[0];

            // Szukam danych generycznych
            XmlNode genericData = taskNode.SelectSingleNode("genericData");
            Task t = new Task();
            // Only a missing genericData element fails; an empty one is accepted.
            if (genericData == null)
            {
                if (_debug) MessageBox.Show("Brak danych generycznych");
                return null;
            }
            if (genericData.HasChildNodes)
            {
                string[] listElem, tempArr;
                string source, target;
                foreach (XmlNode single in genericData.ChildNodes)
                {
                    // Entry text is "s->Source:t->Target" in either order, and each side splits on
                    // "->". The prefix "s" sets the source name and any other prefix sets the
                    // target. For example, "t->Code:s->Kod" gives Source Kod and Target Code,
                    // while two "s" sides leave Target empty.
                    listElem = single.InnerText.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                    // Empty pieces are dropped before counting, so "s->A:" or text with an extra
                    // colon fails this check and the entry is skipped.
                    if (listElem.Length == 2)
                    {
                        source = "";
                        target = "";
                        tempArr = listElem[0].Split(new string[] { "->" }, StringSplitOptions.RemoveEmptyEntries);
                        if (tempArr.Length == 2)
                        {
                            if (tempArr[0] == "s")
                            {
                                source = tempArr[1];
                            }
                            else
                            {
                                target = tempArr[1];
                            }
                            tempArr = listElem[1].Split(new string[] { "->" }, StringSplitOptions.RemoveEmptyEntries);
                            if (tempArr.Length == 2)
                            {
                                if (tempArr[0] == "s")
                                {
                                    source = tempArr[1];
                                }
                                else
                                {
                                    target = tempArr[1];
                                }

                                t.Generic.Add(new ColumnPair() { Source = source, Target = target });

                            }


                        }
                    }

                }
            }


            #region "Szukam danych o relacji"
            XmlNode relNode = taskNode.SelectSingleNode("relation");
            if (relNode == null)
            {
                if (_debug) MessageBox.Show("Brak danych o relacji");
                return null;
            }
            // Relation text is "destKey:sourceKey". For example, "IdDok:Id" matches the dest
            // column IdDok against the source column Id.
            string[] rels = relNode.InnerText.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            if (rels.Length != 2)
            {
                if (_debug) MessageBox.Show("Błędna konstrukcja relacji");
                return null;
            }
            t.RelationFrom = rels[1];
            t.RelationTo = rels[0];



            #endregion

            #region "Szukam danych o kopiowanych kolumnach"
            XmlNode copyNode = taskNode.SelectSingleNode("copyColumn");
            if (copyNode == null)
            {
                // This message shows even when _debug is false.
                MessageBox.Show("Nie sprecyzowano kolumn zamiennych");
                return null;
            }
            string[] listcp;
            foreach (XmlNode single in copyNode.ChildNodes)
            {
                // Copy entries read "Target:Operation:Source"; for example, "Nazwa:op:Name" copies
                // source Name into result column Nazwa. Entries without exactly three non-empty
                // parts are dropped.
                listcp = single.InnerText.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                if (listcp.Length == 3)
                {
                    t.Columns.Add(new ColumsPairOperation() { Source = listcp[2], Target = listcp[0], Operation = listcp[1] });

                }
            }
            if (t.Columns.Count == 0)
            {
                if (_debug) MessageBox.Show("Nie sprecyzowano kolumn zamiennych");
                return null;
            }
            #endregion

            // Both mask elements are optional, and their text is stored as is.
            XmlNode maskColumn  = taskNode.SelectSingleNode("maskPseudoCode");
            if (maskColumn != null)
            {
                t.MaskColumns.MaskColumnName = maskColumn.InnerText;
            }
            XmlNode maskTypeReferance = taskNode.SelectSingleNode("maskTypeReferance");
            if (maskTypeReferance != null)
            {
                t.MaskColumns.MaskTypeReferance = maskTypeReferance.InnerText;
            }

            XmlNode calculationNodes = taskNode.SelectSingleNode("calculations");
            if (calculationNodes != null)
            {
                foreach (XmlNode calcNode in calculationNodes.ChildNodes)
                {
                    if (calcNode.ChildNodes.Count > 0)
                    {
                        XmlNode targetNode = calcNode.SelectSingleNode("target");
                        if (targetNode != null)
                        {
                            CallculationSingleDefinition csd = new CallculationSingleDefinition();
                            // Target text "Column:Value" names the resultTable column and the
                            // value that selects rows, with "*" meaning all rows; a definition
                            // lacking either part is dropped.
                            string[] targInfo = targetNode.InnerText.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            if (targInfo.Length == 2)
                            {
                                csd.ColumnName = targInfo[0];
                                csd.ColumnValue = targInfo[1];

                                XmlNodeList sourceNodes = calcNode.SelectNodes("source");
                                // A definition with no source elements is skipped, while one whose
                                // sources all fail to parse is still added with an empty formula
                                // list.
                                if (sourceNodes.Count == 0) continue;
                                foreach (XmlNode source in sourceNodes)
                                {
                                    // Source text is "Target=formula", so a formula that contains
                                    // '=' splits into more than two parts and is dropped. Double
                                    // quotes are removed from the target name.
                                    string[] targetAndFormula = source.InnerText.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                                    if (targetAndFormula.Length == 2)
                                    {
                                        csd.Calculation.Add(new SingleCalulationSourceData()
                                        {
                                            ColumnTarget = targetAndFormula[0].Replace("\"",""),
                                            SourceCalculation = targetAndFormula[1]
                                        }
                                            );
                                    }

                                }
                                t.calculation.Add(csd);
                            }
                        }
                    }
                }
                // HasCalculation stays false when no definition was added, so Process then runs no
                // calculations.
                if (t.calculation.Count > 0)
                {
                    t.hasCalculation = true;
                }
            }


            return t;
        }


    }
}
