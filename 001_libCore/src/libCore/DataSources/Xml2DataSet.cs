/*
 * Reads a planit XML file into three DataTables inside a target DataSet, and writes such a DataSet
 * back out as XML. ConvertData checks the source file, pulls three node lists through XmlParser by
 * path, and builds a header table of path/value/attribute rows, a column-definition table, and a
 * data table whose columns are named by the definition rows plus a trailing "~~NodeName". Each
 * table is then added to the DataSet, or, when one of that name already exists, replaced or
 * appended according to one user answer cached in stat for the run. Export reverses this mapping,
 * rebuilding nodes from the stored paths and KOLUMNA elements.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

using libCore.Translation;
using libCore.Settings;
using libATools.JALMERIX.Data.Xml;
using libCore.Exceptions;
using libCore.Basic;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace libCore.DataSources
{
    public class Xml2DataSet : DataConvert
    {
        /// <summary>
        /// Names of the tables this converter has produced; each name is added once and the list is
        /// not cleared here, so repeated imports do not duplicate entries.
        /// </summary>
        List<string> addedTable = new List<string>();
        /// <summary>
        /// list of added tables
        /// </summary>
        public List<string> AddedTable
        {
            get{return addedTable;}
        }

        /// <summary>
        /// target dataset
        /// </summary>
        public DataSet DestinationObject
        {
            // Both typed properties store through the base members, so the null checks in
            // DataConvert.ConvertData see them; reading throws InvalidCastException if the base
            // holds an object of another type.
            get{return (DataSet)base.DestinationObject;}
            set{base.DestinationObject = value;}
        }

        /// <summary>
        /// file with data
        /// </summary>
        public string SourceObject
        {
            get { return (string)base.SourceObject;}
            set{ base.SourceObject = value; }
        }

        #region status
        /// <summary>
        /// Answer to the duplicate-table question for the current ConvertData run; NotAsk means the
        /// user has not been asked yet in this run.
        /// </summary>
        private Xml2DataSetWarningStatus stat = Xml2DataSetWarningStatus.NotAsk;
        #endregion

        /// <summary>
        /// convert data
        /// </summary>
        public override void ConvertData()
        {
            // A null source or destination throws from the base before any file access, and the
            // file must exist before XmlParser is created.
            base.ConvertData();
            if (!File.Exists(SourceObject))
                throw new Exception(string.Format("access file not exists {0}", SourceObject));
            XmlParser xpParam = new XmlParser(SourceObject);
            
            #region read data for dataTable 1
            // The table name doubles as the key passed to the parser's indexer, whose result is
            // used as the node list for that table.
            String tname = "planit/DANE_NAGLOWKOWE";
            if (!addedTable.Contains(tname))
                addedTable.Add(tname);
            DataTable dt = new DataTable(tname);

            dt.Columns.Add("data_XPath");
            dt.Columns.Add("data_VALUE");
            dt.Columns.Add("data_AtrName");
            dt.Columns.Add("data_HasAtr");
            dt.Columns.Add("data_AtrValue");

            XmlNodeList naglowek = (XmlNodeList)xpParam[tname];
            foreach (XmlNode n in naglowek)
            {
                // Recursion starts with path "planit", so each stored data_XPath begins at the
                // root element that Export recreates.
                AddRowToDataTable(ref dt, n, "planit");
            }
            #endregion
            #region read data for dataTable 2
            tname = "planit/KOLUMNY";
            if (!addedTable.Contains(tname))
                addedTable.Add(tname);

            XmlNodeList columnData = (XmlNodeList)xpParam[tname];
            DataTable dtColumnString = new DataTable(tname);
            dtColumnString.Columns.Add("data_Column_Name");
            dtColumnString.Columns.Add("data_Column_Atr");
            dtColumnString.Columns.Add("data_ExtenstionData");

            // Each child of a KOLUMNY node becomes one column-definition row, and their order
            // fixes the column order of the data table below.
            foreach (XmlNode n in columnData)
            {
                GetColumnData(ref dtColumnString, n);
            }
            #endregion
            #region read data for dataTable 3
            tname = "planit/DANE";
            if (!addedTable.Contains(tname))
                addedTable.Add(tname);

            DataTable dtDane = new DataTable(tname);

            // Data columns take their names from the definition rows in order; a repeated name
            // makes Columns.Add throw DuplicateNameException.
            foreach (DataRow dRow in dtColumnString.Rows)
            {
                dtDane.Columns.Add(dRow["data_Column_Name"].ToString());
            }
            // "~~NodeName" is added after every named column; AddRowsToDaneTable and Export both
            // rely on it being the last column.
            dtDane.Columns.Add("~~NodeName");
            dtDane.Columns["~~NodeName"].ReadOnly = true;
            XmlNodeList data = (XmlNodeList)xpParam[tname];
            foreach (XmlNode n in data) 
            {
                AddRowsToDaneTable(ref dtDane, n);
            }
            dtDane.Columns["~~NodeName"].ReadOnly = true;
           
            #endregion
            
            #region save data
            //columnData
            if (DestinationObject.Tables.Contains(dtColumnString.TableName))
            {
                // Tables are saved in the order column definitions, header, data rows, and the
                // dialog appears only at the first clash in that order; later clashes in the same
                // run reuse the answer.
                switch (GetDoubleTableOpinion())
			    {
                    // With no answer the existing table is replaced, the same as Yes; after Cancel
                    // (no case below) it is left as it is.
                    case Xml2DataSetWarningStatus.NotAsk:
                        AddTable(DestinationObject.Tables[dtColumnString.TableName], dtColumnString, true);
                        break;
                    case Xml2DataSetWarningStatus.Add:
                        AddTable(DestinationObject.Tables[dtColumnString.TableName], dtColumnString, false);
                        break;
                    case Xml2DataSetWarningStatus.Replace:
                        AddTable(DestinationObject.Tables[dtColumnString.TableName], dtColumnString, true);
                        break;
			    }
            }
            else
            {
                DestinationObject.Tables.Add(dtColumnString);
            }
            
            //header
            if (DestinationObject.Tables.Contains(dt.TableName))
            {
                switch (GetDoubleTableOpinion())
                {
                    case Xml2DataSetWarningStatus.NotAsk:
                        AddTable(DestinationObject.Tables[dt.TableName], dt, true);
                        break;
                    case Xml2DataSetWarningStatus.Add:
                        AddTable(DestinationObject.Tables[dt.TableName], dt, false);
                        break;
                    case Xml2DataSetWarningStatus.Replace:
                        AddTable(DestinationObject.Tables[dt.TableName], dt, true);
                        break;
                }
            }
            else
            {
                DestinationObject.Tables.Add(dt);
            }

            //rows
            if (DestinationObject.Tables.Contains(dtDane.TableName))
            {
                switch (GetDoubleTableOpinion())
                {
                    case Xml2DataSetWarningStatus.NotAsk:
                        AddTable(DestinationObject.Tables[dtDane.TableName], dtDane, true);
                        break;
                    case Xml2DataSetWarningStatus.Add:
                        AddTable(DestinationObject.Tables[dtDane.TableName], dtDane, false);
                        break;
                    case Xml2DataSetWarningStatus.Replace:
                        AddTable(DestinationObject.Tables[dtDane.TableName], dtDane, true);
                        break;
                }
            }
            else
            {
                DestinationObject.Tables.Add(dtDane);
            }   
            #endregion

            // Resetting here makes the cached answer last for one import only, so the next
            // ConvertData asks again.
            stat = Xml2DataSetWarningStatus.NotAsk;
        }
        /// <summary>
        /// add one table to another
        /// </summary>
        /// <param name="target">target table</param>
        /// <param name="source">source table</param>
        /// <param name="clearTarget">if true target table was clear before add rows</param>
        private void AddTable(DataTable target, DataTable source, bool clearTarget)
        {
            // Replace mode rebuilds the columns by name only, so they become string columns that
            // keep just the ReadOnly flag of the source; types, keys and other settings of the old
            // columns are not kept.
            if (clearTarget)
            {
                // Rows are copied by position, so the target takes the source's columns too.
                target.Clear();
                target.Columns.Clear();
                foreach (DataColumn c in source.Columns)
                    target.Columns.Add(c.ColumnName).ReadOnly = c.ReadOnly;
            }
            // Append mode adds values by position, not by column name. With the same layout they
            // line up; a source with more columns than the target makes Rows.Add throw, and one
            // with fewer leaves the trailing target fields at their defaults.
            foreach (DataRow r in source.Rows)
            {
                target.Rows.Add(r.ItemArray);
            }
        }
        /// <summary>
        /// ask user what to do
        /// </summary>
        /// <returns>status</returns>
        private Xml2DataSetWarningStatus GetDoubleTableOpinion()
        {
            // Only the first call in a run shows the dialog; every later call returns the stored
            // answer. Yes maps to Replace and No to Add.
            if (stat == Xml2DataSetWarningStatus.NotAsk)
            {
                // The dialog asks whether to replace the duplicate tables and states that choosing
                // No appends the imported data to the existing ones.
                switch (MessageBox.Show("Znaleziono duplikaty importowanych tabel\nCzy chcesz je zastąpić? Przy wyborze \"nie\" dane zostaną dodane do istniejących", "Pytanie", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
                {
                    case DialogResult.Cancel:
                        // Cancel keeps every existing table of this import as it is, without asking
                        // again.
                        stat = Xml2DataSetWarningStatus.Cancel;
                        break;
                    case DialogResult.No:
                        stat = Xml2DataSetWarningStatus.Add;
                        break;
                    case DialogResult.Yes:
                        stat = Xml2DataSetWarningStatus.Replace;
                        break;
                }
            }

            return stat;
        }
        /// <summary>
        /// read row data
        /// </summary>
        /// <param name="dtDane">data row</param>
        /// <param name="dataNode">xml node</param>
        private void AddRowsToDaneTable(ref DataTable dtDane, XmlNode dataNode)
        {
            List<string> colValues;
            // Example with three named columns plus "~~NodeName": a row element W with children a
            // and b yields [a, b, "", W]. A row with four value children yields five items, one
            // more than the four columns, and Rows.Add throws.
            foreach (XmlNode rowNode in dataNode.ChildNodes) 
            {
                colValues = new List<string>();
                foreach (XmlNode valueNode in rowNode.ChildNodes)
                {
                    // Values are taken by child order, not by child element name, so the first
                    // child fills the first named column.
                    colValues.Add(valueNode.InnerText);
                }
                // Missing values are left empty, so the element name goes last and lands in the
                // "~~NodeName" column.
                while (colValues.Count < dtDane.Columns.Count - 1)
                    colValues.Add("");
                colValues.Add(rowNode.Name);
                dtDane.Rows.Add(colValues.ToArray());
            }
        }

        /// <summary>
        /// read columns data
        /// </summary>
        /// <param name="columnTable">set of columns data</param>
        /// <param name="n">xml node</param>
        private void GetColumnData(ref DataTable columnTable, XmlNode n)
        {
            foreach (XmlNode n2 in n.ChildNodes) 
            {
                // Each column element needs an atr attribute to read its Value; extend is optional
                // and becomes an empty string when absent.
                columnTable.Rows.Add(new string[] { n2.InnerText, n2.Attributes["atr"].Value, n2.Attributes["extend"] != null ? n2.Attributes["extend"].Value : "" });
            }
            
        }
        /// <summary>
        /// read header data
        /// </summary>
        /// <param name="dt">destination row</param>
        /// <param name="node">xml node</param>
        /// <param name="path">path from root node</param>
        private void AddRowToDataTable(ref DataTable dt, XmlNode node, string path)
        {
            string hasParam, paramName;
            // Elements with children are walked recursively, each level appending the current
            // node's name to path. Only leaves produce rows, so a value's row carries the path of
            // the element around it.
            if (node.HasChildNodes)
            {
                foreach (XmlNode n in node)
                    AddRowToDataTable(ref dt, n, path + "/" + node.Name);
            }
            else
            {
                // Text leaves have no attribute collection, so this branch handles element text.
                // Here path already ends with the enclosing element's name, and atr is read from
                // that parent. Example: <X atr="k">v</X> under DANE_NAGLOWKOWE gives
                // (planit/DANE_NAGLOWKOWE/X, v, atr, 1, k).
                if (node.Attributes == null)
                {
                    hasParam = "0"; paramName = "";
                    if (node.ParentNode.Attributes != null)
                    {
                        if (node.ParentNode.Attributes["atr"] != null)
                        {
                            hasParam = "1";
                            paramName = node.ParentNode.Attributes["atr"].Value;
                        }
                    }
                    
                    dt.Rows.Add(path, node.InnerText, "atr", hasParam, paramName);

                    
                }
                else
                {
                    // An element with no children, such as <Y/>, is its own leaf: its name is
                    // appended to path and its own atr attribute is used. With no atr this gives
                    // (planit/DANE_NAGLOWKOWE/Y, "", atr, 0, "").
                    paramName = (node.Attributes["atr"] != null ? node.Attributes["atr"].Value : "");
                    dt.Rows.Add(path + "/" + node.Name, node.InnerText, "atr", (node.Attributes["atr"] == null ? "0" : "1"), (node.Attributes["atr"] != null ? node.Attributes["atr"].Value : ""));
                }
            }
        }
        /// <summary>
        /// export data from dataSet to file
        /// </summary>
        /// <param name="silent">if true don't show file dialog</param>
        public void ExportData(bool silent)
        {
            // Silent export writes back over the imported file and needs SourceObject to be set.
            // Otherwise the user picks a target, and cancelling the dialog writes nothing.
            string fTosave = SourceObject;
            if (silent && string.IsNullOrEmpty(fTosave))
            {
                MessageBox.Show("Nie został wczytany żaden plik aby móc eksportować");
                return;
            }
            if (!silent)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Xml files (*.xml)|*.xml";
                sfd.FilterIndex = 0;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    fTosave = sfd.FileName;
                }
                else
                {
                    return;
                }
            }
            else
            {
                fTosave = SourceObject;
            }
            Export(fTosave);
        }

        public void Export(string fileToExport)
        {

            // The sections below read the DataSet's tables by fixed names, and the root element is
            // planit to match the paths stored by AddRowToDataTable.
            if (DestinationObject == null)
            {
                MessageBox.Show("Nie można wygenerować pliku BLAD#GEN01");
                return;
            }
            // Index 0 names the table used for data rows, 1 the column definitions and 2 the
            // header.
            string[] workOnTable = new string[] { "dtResult", 
                "planit/KOLUMNY",
                "planit/DANE_NAGLOWKOWE"};

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml("<?xml version=\"1.0\" encoding=\"windows-1250\" ?><planit></planit>");

            #region get header data
            DataTable workTable = DestinationObject.Tables[workOnTable[2]];
            // A missing header table yields no header nodes, since the Tables indexer returns null
            // for an unknown name.
            if (workTable != null)
            {
                foreach (DataRow r in workTable.Rows)
                {
                    // Each stored path is turned into nodes, reusing existing ones. A node that
                    // already has a child, such as text written by an earlier row with the same
                    // path, is left unchanged, so the first row for a path wins.
                    XmlNode addedObject = CreateNodeFromXPath(r["data_XPath"].ToString(), ref xDoc);
                    if (!addedObject.HasChildNodes)
                    {
                        // An empty or blank value is written as a single space. The attribute is
                        // named by data_AtrName, which the import always sets to "atr".
                        addedObject.InnerText = (string.IsNullOrEmpty(r["data_VALUE"].ToString().Trim()))?" ":r["data_VALUE"].ToString().Trim();
                        if (r["data_HasAtr"].ToString() == "1")
                        {
                            XmlAttribute xA = xDoc.CreateAttribute(r["data_AtrName"].ToString());
                            xA.Value = r["data_AtrValue"].ToString();
                            addedObject.Attributes.Append(xA);
                        }        
                    }           

                }
            }
            #endregion
            #region get column data
            workTable = DestinationObject.Tables[workOnTable[1]];
            XmlNode columnData = xDoc.CreateNode(XmlNodeType.Element, "KOLUMNY", null);
            for(int i = 0; i < workTable.Rows.Count; i++)
            {
                // Column elements are numbered from one by row position: three definition rows
                // produce KOLUMNA1 to KOLUMNA3, followed by an IK element holding "3".
                XmlNode cnode = xDoc.CreateNode(XmlNodeType.Element, string.Format("KOLUMNA{0}", i + 1), null);
                cnode.InnerText = workTable.Rows[i]["data_Column_Name"].ToString();

                XmlAttribute xA = xDoc.CreateAttribute("atr");              
                xA.Value = workTable.Rows[i]["data_Column_Atr"].ToString();
                cnode.Attributes.Append(xA);
                // The optional "extend" attribute read by GetColumnData is written back.
                if (!string.IsNullOrEmpty(workTable.Rows[i]["data_ExtenstionData"].ToString()))
                    cnode.Attributes.Append(xDoc.CreateAttribute("extend")).Value = workTable.Rows[i]["data_ExtenstionData"].ToString();

                columnData.AppendChild(cnode);
            }
            xDoc.DocumentElement.AppendChild(columnData);
            XmlNode columnCountNode = xDoc.CreateNode(XmlNodeType.Element, "IK", null);
            columnCountNode.InnerText = workTable.Rows.Count.ToString();
            xDoc.DocumentElement.AppendChild(columnCountNode);
            #endregion
            #region get row
            XmlNode rows = xDoc.CreateNode(XmlNodeType.Element, "DANE", null);
            workTable = DestinationObject.Tables[workOnTable[0]];
            for(int i = 0; i < workTable.Rows.Count; i++)
            {
                XmlNode r = xDoc.CreateNode(XmlNodeType.Element, workTable.Rows[i]["~~NodeName"].ToString(), null);
                // The loop stops one short of the item count, taking the last column as
                // "~~NodeName"; the other columns become KOLUMNA1, KOLUMNA2 and so on by position.
                // Empty values are written as two spaces, so [a, "", W] becomes
                // <W><KOLUMNA1>a</KOLUMNA1><KOLUMNA2>  </KOLUMNA2></W>.
                for (int c = 0; c < workTable.Rows[i].ItemArray.Length - 1; c++)
                {
                    XmlNode col = xDoc.CreateNode(XmlNodeType.Element, string.Format("KOLUMNA{0}", c + 1), null);
                    string colData = workTable.Rows[i][c].ToString();
                    if (string.IsNullOrEmpty(colData))
                    {
                        colData = "  ";
                    }
                    col.InnerText = colData;
                    r.AppendChild(col);
                }
                rows.AppendChild(r);
            }

            xDoc.DocumentElement.AppendChild(rows);
            #endregion

            // Header nodes come first under planit, followed by KOLUMNY, IK and DANE, and Save
            // overwrites any existing file of that name.
            xDoc.Save(fileToExport);
        }
        /// <summary>
        /// create new xml node from xpath
        /// </summary>
        private XmlNode CreateNodeFromXPath(string xPath, ref XmlDocument xDoc)
        {
            // Both slash and backslash separate levels, and empty segments are dropped, so
            // "planit//A" and "planit\A" both give [planit, A]; a path with no segments returns
            // null.
            string[] levels = xPath.Split(new string[] { "/", "\\" }, StringSplitOptions.RemoveEmptyEntries);
            if (levels.Length == 0)
                return null;
            XmlNode beginNode = xDoc.DocumentElement;
            // l counts the levels walked so far; each pass builds the absolute XPath of the first
            // l segments and looks it up. For [planit, DANE_NAGLOWKOWE, X] on a fresh document,
            // /planit finds the root, the two missing levels are created one below the other, and
            // X is returned.
            int l = 1;
            for (int i = 0; i < levels.Length; i++)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int il = 0; il < l; il++)
                {
                    sb.Append("/").Append(levels[il]);
                }
                // SelectSingleNode returns the first match, so sibling elements of the same name
                // collapse into the first one.
                XmlNode n = xDoc.SelectSingleNode(sb.ToString());
                if (n == null)
                {
                    XmlNode newNode = xDoc.CreateNode(XmlNodeType.Element, levels[l - 1], null);
                    if (beginNode != null)
                    {
                        beginNode.AppendChild(newNode);
                        beginNode = newNode;
                    }
                }
                else
                {
                    beginNode = n;
                }
                l++;
            }

            return beginNode;
        }

        /// <summary>
        /// Builds an element for path[index] and, recursively, one nested element for each later
        /// entry, then appends the chain to beginNode; it returns beginNode, not the deepest
        /// element created.
        /// </summary>
        private XmlNode CreateNodeFromLevelArray(string[] path, XmlDocument doc, XmlNode beginNode, int index)
        {
            XmlNode n = doc.CreateNode(XmlNodeType.Element, path[index], "");
            if (index + 1 < path.Length)
                CreateNodeFromLevelArray(path, doc, n, index + 1);
            beginNode.AppendChild(n);
            return beginNode;
        }
       
    }
}
