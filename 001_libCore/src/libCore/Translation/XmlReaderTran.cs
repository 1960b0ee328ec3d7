using System.Xml;
using libATools.JALMERIX.Data.Xml;
using libCore.Translation.Interfaces;

namespace libCore.Translation
{
    /// <summary>
    /// Reads translation texts from an XML file; keys are XPaths.
    /// </summary>
    public class XmlReaderTran : ISourceReader
    {
        private XmlParser _parser;

        public XmlReaderTran(string fileName)
        {
            _parser = new XmlParser(fileName);
        }

        public bool GetTranslation(string key, out string value)
        {
            XmlNodeList nodes = _parser.GetNodesXPath(key);
            if (nodes.Count == 0)
            {
                value = null;
                return false;
            }
            value = nodes[0].InnerText;
            return true;
        }

        /// <summary>
        /// adds the text to the file under the key's path
        /// </summary>
        public void SetTranslation(string key, string value)
        {
            _parser.AddNode(key, value);
        }
    }
}
