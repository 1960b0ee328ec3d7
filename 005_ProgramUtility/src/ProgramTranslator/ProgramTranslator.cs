/*
 * Loads numbered messages from one section of an XML file. The constructor checks the path and
 * section name, then ParseFile adds each child of the section node from XmlParser.GetNodeData to a
 * private table. The int indexer looks messages up by id. Parse errors show a message box instead
 * of propagating, so construction can finish with a partial or empty table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using XmlParserNamespace;
using System.Xml;

namespace ProgramUtility.ProgramTranslator
{
    public class ProgramTranslator
    {
        public string Path
        {
            get { return _pathToFile; }
        }
        public string this[int index]
        {
            get
            {
                return _tb[index];
            }
        }
        private string _pathToFile = "";
        private string _sectionName = "";
        private TranslateDatabase _tb = new TranslateDatabase();

        /// <summary>
        /// Two parallel lists: position i of each describes the same entry. Duplicate ids or texts
        /// are kept, and lookups return the first match.
        /// </summary>
        private class TranslateDatabase
        {
            public string this[int indexFromFile]
            {
                get
                {
                    // For an unknown id this returns the text "ERROR". For example, with ids 5 and
                    // 7 loaded, this[6] gives "ERROR".
                    if(!_listOfIndex.Contains(indexFromFile)) return "ERROR";
                    return _listOfMessage[_listOfIndex.IndexOf(indexFromFile)];
                }
            }
            public int this[string str]
            {
                get
                {
                    if (!_listOfMessage.Contains(str)) return -1;
                    return _listOfIndex[_listOfMessage.IndexOf(str)];
                }

            }
            List<int> _listOfIndex = new List<int>();
            List<string> _listOfMessage = new List<string>();
            public TranslateDatabase()
            { }
            public int AddMessage(int index, string msg)
            {
                _listOfIndex.Add(index);
                _listOfMessage.Add(msg);
                // Returns the entry's list position, not its id.
                return _listOfIndex.Count - 1;
            }
        }
        public ProgramTranslator(string pathToSourceFile, string sectionName)
        {
            if(!File.Exists(pathToSourceFile))
            {
                throw new Exception("Selected file with translation not exist");
            }
            if (string.IsNullOrEmpty(sectionName))
                throw new Exception("Select section name");
            _sectionName = sectionName;
            _pathToFile = pathToSourceFile;
            ParseFile();
        }
        private void ParseFile()
        {
            try
            {
                XmlParser xml = new XmlParser(_pathToFile);
                XmlNode section = xml.GetNodeData(null, _sectionName, null, null, false);
                // This is caught below, so a missing section shows a message and leaves the table
                // empty.
                if (section == null) throw new Exception("Selected section not exist");
                foreach (XmlNode node in section.ChildNodes)
                {
                    // A child without an id attribute is stored under -1. A non-numeric id makes
                    // int.Parse throw, which stops parsing at that child.
                    int id = -1;
                    if(node.Attributes["id"] != null)
                         id = int.Parse(node.Attributes["id"].Value);
                    _tb.AddMessage(id, node.InnerText);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
