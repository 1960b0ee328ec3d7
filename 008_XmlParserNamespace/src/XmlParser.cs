/*
 * Loads an XML file into an XmlDocument when constructed, picks a root node from its top-level
 * children, and answers queries by walking node trees recursively from that root or from a
 * caller-given start node. CountNodeByName adds matches to a counter shared across calls, which
 * callers reset through Numbers. GetNodeData returns the first depth-first match by name,
 * optionally filtered by an attribute value. Load failures are shown in message boxes instead of
 * being thrown. Save writes the document, including edits made through the nodes exposed by
 * RootNode or Document.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace XmlParserNamespace
{
    public class XmlParser
    {
        private string _pathToFile;
        private XmlNode _rootNode;
        private XmlDocument _doc;
        /// <summary>
        /// Running match total shared by CountNodeByName and its recursive calls; only the Numbers
        /// setter resets it.
        /// </summary>
        private int _count;

        /// <summary>
        /// Write-only; set it to 0 before a new CountNodeByName search.
        /// </summary>
        public int Numbers
        {
            set { _count = value; }
        }

        /// <summary>
        /// Mreża wskaźników po zparsowaniu pliku
        /// </summary>
        public XmlNode RootNode
        {
            get { return _rootNode; }
        }

        public XmlDocument Document
        {
            get { return _doc; }
        }
        /// <summary>
        /// Parsuje podany plik i tworzy mirzę wskaźników do poszczególnych węzłów
        /// </summary>
        /// <param name="pathToFile">Ścieżka do pliku Xml</param>
        public XmlParser(string pathToFile)
        {
            _pathToFile = pathToFile;

            ParseFile();
        }
        
        /// <summary>
        /// Parsuje wybrany wcześniejszy plik.
        /// </summary>
        private void ParseFile()
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file
            // references.
            doc.XmlResolver = null;
            // Assigned before Load, so Document is non-null even when loading fails.
            _doc = doc;
            try
            {
                try
                {
                    doc.Load(_pathToFile);
                    // A single top-level node means the file has only the element, with no
                    // declaration or comment beside it.
                    if (doc.ChildNodes.Count == 1)
                    {
                        _rootNode = doc.ChildNodes[0];
                    }
                    else
                    {

                        // Any top-level node named "planit" is preferred; if several matched, the
                        // last one would win.
                        foreach (XmlNode node in doc.ChildNodes)
                        {
                            if (node.Name == "planit")
                            {
                                _rootNode = node;
                            }
                        }
                        if (_rootNode == null)
                        {
                            // Fallback for an unnamed root: for children [declaration, element],
                            // index 1 is the element, but a comment placed before the element
                            // would be picked instead.
                            _rootNode = doc.ChildNodes[1];
                        }
                    }
                }
                catch (Exception e) when (!(e is XmlException))
                {
                    MessageBox.Show("Błąd - XMLParser" + Environment.NewLine + e.Message);
                }
            }
            catch (XmlException e)
            {
                // Malformed XML: the parser message is shown and the application is asked to
                // close, but the constructor still returns normally.
                MessageBox.Show(e.Message);
                Application.Exit();
            }
            catch (StackOverflowException e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Counts how many nodes are named name, adding each match to the running total _count, and
        /// returns that total. The total is never reset here, so a caller must set Numbers to zero
        /// before a fresh count, or results pile up across calls. With matchCase false, both the
        /// search name and each node name are lowercased before comparing.
        /// </summary>
        public int CountNodeByName(XmlNode node, string name, bool searchChildren, bool matchCase)
        {
            if (!matchCase)
            {
                name = name.ToLower();
            }
            // A null node means "start at _rootNode", which requires that parsing set a root.
            // Example: root <a><b/><b><b/></b></a>, Numbers set to 0, name "b", searchChildren
            // true: returns 3.
            if (node == null)
            {
                if ((matchCase ? _rootNode.Name : _rootNode.Name.ToLower()) == name)
                {
                    _count++;
                }

                if (searchChildren)
                {
                    for (int i = 0; i < _rootNode.ChildNodes.Count; i++)
                    {
                        CountNodeByName(_rootNode.ChildNodes[i], name, searchChildren, matchCase);
                    }
                }
            }
            else
            {
                if ((matchCase ? node.Name : node.Name.ToLower()) == name)
                {
                    _count++;
                }

                if (searchChildren)
                {
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        CountNodeByName(node.ChildNodes[i], name, searchChildren, matchCase);
                    }
                }
            }
            return _count;
        }

        /// <summary>
        /// Pre-order depth-first search returning the first node named sectionName and, when atrVal
        /// is non-null, whose attribute atr equals atrVal; returns null if nothing matches or no
        /// root was parsed.
        /// </summary>
        public XmlNode GetNodeData(XmlNode startNode, string sectionName, string atr, string atrVal, bool matchCase)
        {
            if (_rootNode == null)
            {
                return null;
            }
            XmlNode searchNode = null;
            // Only names are folded to lower case; the attribute value comparison stays
            // case-sensitive.
            if (!matchCase)
            {
                sectionName = sectionName.ToLower();
            }
            if (startNode == null)//Jeżeli startNode jest nullem to serch odpala się z _rootNode 
            {
                if ((matchCase ? _rootNode.Name : _rootNode.Name.ToLower()) == sectionName)
                {
                    // A node whose name matches but whose attribute fails is not searched further,
                    // so its children are skipped and the result stays null for that branch.
                    if (atrVal != null)
                    {
                        if (_rootNode.Attributes != null && _rootNode.Attributes[atr] != null && _rootNode.Attributes[atr].Value == atrVal)
                        {
                            return _rootNode;
                        }
                    }
                    else
                    {
                        return _rootNode;
                    }
                }
                else
                {
                    for (int i = 0; i < _rootNode.ChildNodes.Count; i++)
                    {
                        // Stops at the first child subtree that returns a match, so earlier
                        // siblings win.
                        searchNode = this.GetNodeData(_rootNode.ChildNodes[i], sectionName, atr, atrVal, matchCase);
                        if (searchNode != null)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                if ((matchCase ? startNode.Name : startNode.Name.ToLower()) == sectionName)
                {
                    if (atrVal != null)
                    {
                        if (startNode.Attributes != null && startNode.Attributes[atr] != null && startNode.Attributes[atr].Value == atrVal)
                        {
                            return startNode;
                        }
                    }
                    else
                    {
                        return startNode;
                    }
                }
                else
                {
                    for (int i = 0; i < startNode.ChildNodes.Count; i++)
                    {
                        searchNode = this.GetNodeData(startNode.ChildNodes[i], sectionName, atr, atrVal, matchCase);
                        if (searchNode != null)
                        {
                            break;
                        }
                    }
                }
            }
            return searchNode;
        }

        public void Save(string file)
        {
            // Writes the in-memory document, so changes made through RootNode or Document are
            // saved too.
            _doc.Save(file);
        }
    }

}
