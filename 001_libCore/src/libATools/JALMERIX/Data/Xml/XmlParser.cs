/*
 * Wraps one XmlDocument tied to a file path, for reading nodes by tag name or XPath and for adding
 * text values along a slash-separated path. The public path constructor requires the file to exist
 * and loads it at once; the protected one, reached through CreateParser, starts with an empty
 * document. AddNode walks the path through CreateNodeFromXPath and CreateGetNode, reusing or
 * creating one element per segment, then saves the whole document back to the same path. The
 * parameterless constructor leaves the document null, so every query or edit then throws.
 */
using System;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;
using System.IO;

namespace libATools.JALMERIX.Data.Xml
{
    public class XmlParser
    {
        /// <summary>
        /// Checks the disk on each read, so it reflects the file as it is now, not as it was at
        /// load time.
        /// </summary>
        public bool FileExists
        {
            get
            {
                FileInfo fiInfo = new FileInfo(sPathToFile);
                return fiInfo.Exists;
            }
        }
        /// <summary>
        /// A path with neither slash nor backslash is taken as a tag name matched at any depth,
        /// e.g. "host" uses GetElementsByTagName while "config/host" runs as XPath; callers must
        /// cast the result.
        /// </summary>
        public object this[string path]
        {
            get
            {
                if (path.IndexOf("\\", 0) == -1 && path.IndexOf("/", 0) == -1)
                {
                    return GetNodes(path);
                }
                else
                {
                    return GetNodesXPath(path);
                }
            }
        }
        string sPathToFile = "";
        bool bCheckFileExists = true;
        XmlDocument xdDocument = null;

        #region Constructors
        public XmlParser()
        {
        }
        public XmlParser(string pathToFile) : this(pathToFile,false)
        {
        }
        protected XmlParser(string pathToFile, bool newFile)
        {
            sPathToFile = pathToFile;
            // newFile true skips both the existence check and the load, leaving an empty document.
            bCheckFileExists = !newFile;
            CreateDocument();
        }
        #endregion

        public XmlParser CreateParser()
        {
            return new XmlParser("", true);
        }
        public XmlParser CreateParser(string pathToFile)
        {
            return new XmlParser(pathToFile, true);
        }

        #region Document Functions
        private void CreateDocument()
        {
            if (bCheckFileExists && !FileExists)
                throw new Exception("Selected file not exists");
            xdDocument = new XmlDocument();
            // With no resolver, external DTDs and entities named by the file are not fetched
            // during Load.
            xdDocument.XmlResolver = null;
            if (bCheckFileExists)
                LoadDocuments();
        }
        private void LoadDocuments()
        {
            if (!FileExists)
                throw new Exception("Selected file not exists");
            xdDocument.Load(sPathToFile);
        }
        #endregion

        #region Get Xml Functions
        public XmlNode GetNode(string name)
        {
            if (xdDocument == null)
                throw new Exception("Document is null");
            XmlNodeList xnlList = GetNodes(name);
            if (xnlList.Count > 0)
                return xnlList[0];
            else
                return null;
        }
        public XmlNodeList GetNodes(string name)
        {
            if (xdDocument == null)
                throw new Exception("Document is null");
            return xdDocument.GetElementsByTagName(name);
        }
        public XmlNodeList GetNodesXPath(string xpath)
        {
            if (xdDocument == null)
                throw new Exception("Document is null");
            return xdDocument.SelectNodes(xpath);
        }
        #endregion

        #region Edit Xml Functions
        public bool AddNode(string xpath, object val)
        {
            if (xdDocument == null)
                throw new Exception("Document is null");
            XmlNode xnNewNode = CreateNodeFromXPath(xpath);
            
            if(xnNewNode != null)
            {
                XmlNode xnNew = xdDocument.CreateNode(XmlNodeType.Text, "sad", "");
                xnNew.Value = val.ToString();
                xnNewNode.AppendChild(xnNew);
            }

            // The save runs even when the path yielded no node, and the method returns true
            // whenever it does not throw.
            xdDocument.Save(sPathToFile);
            return true;
        }
        #endregion

        #region Private XML Functions
        private XmlNode CreateNodeFromXPath(string xpath)
        {
            if (xdDocument == null)
                throw new Exception("Document is null");
            // Empty segments are dropped, so "/config//db/" gives the same two steps as
            // "config/db".
            string[] arrXPaths = xpath.Split(new string[] { "\\", "/" },
                    StringSplitOptions.RemoveEmptyEntries);
            if (arrXPaths.Length == 0)
                return null;
            
            XmlNode xnLastParent = null;
            StringBuilder sbXPath = new StringBuilder();
            // For "config/db/host", CreateGetNode is asked for "//config", then "//config/db",
            // then "//config/db/host", and each node returned becomes the parent for the next
            // step.
            foreach (string sXPath in arrXPaths)
            {
                sbXPath.Append(sXPath);
                xnLastParent = CreateGetNode(xnLastParent, sXPath, sbXPath);
                sbXPath.Append("/");
            }
            return xnLastParent;
        }

        private XmlNode CreateGetNode(XmlNode parent, string s, StringBuilder sb)
        {
            if (xdDocument == null)
                throw new Exception("Document is null");

            // The leading "//" matches the prefix at any depth, so an existing node elsewhere in
            // the document is reused rather than one under the given parent.
            string sFullXPath = "//" + sb.ToString();
            XmlNodeList xnlResult = xdDocument.SelectNodes(sFullXPath);
            if (xnlResult.Count > 0)
                return xnlResult[0];
            else
            {
                // A segment such as item[@id='x1'] becomes an element item carrying the attribute
                // id="x1".
                Regex rTag = new Regex(@"([\p{L}\p{N}]*)\[\@([\p{L}\p{N}]*)=\'([\_\-\p{L}\p{N}]*)\'\]", RegexOptions.IgnoreCase | RegexOptions.ECMAScript | RegexOptions.CultureInvariant);
                MatchCollection mcResult = rTag.Matches(s);
                XmlNode xn = null;
                if (mcResult.Count == 1)
                {
                    
                    Match mGroup = mcResult[0];
                    if(mGroup.Groups.Count == 4)
                    {
                        Group gName = mGroup.Groups[1];
                        Group gAttribName = mGroup.Groups[2];
                        Group gAttribValue = mGroup.Groups[3];
        
                        xn = xdDocument.CreateNode(XmlNodeType.Element, gName.Value, null);
                        XmlAttribute attr = xdDocument.CreateAttribute(gAttribName.Value);
                        attr.Value = gAttribValue.Value;
                        xn.Attributes.Append(attr);
                    }
                }
                else
                {
                    // A segment with no match, or with more than one, is used verbatim as the
                    // element name.
                    xn = xdDocument.CreateNode(XmlNodeType.Element, s, null);
                }

                if (xn == null)
                    return null;
                // A top-level segment with no match goes under the root element, or becomes the
                // root element of a document that has none yet.
                if (parent != null)
                    parent.AppendChild(xn);
                else if (xdDocument.DocumentElement != null)
                    xdDocument.DocumentElement.AppendChild(xn);
                else
                    xdDocument.AppendChild(xn);
                return xn;
            }
        }
        #endregion
    }
}
