/*
 * Copies a TreeView to and from XML as one "node" element per tree node, each with name, type and
 * sum attributes, nested like the tree. Export walks the root nodes, and ExportNode appends each
 * one under the given parent element and recurses into its children. Import reads each child of
 * the given element, and ImportNode rebuilds TreeNodeEx nodes recursively. Each rebuilt node goes
 * into the tree's roots when it has no parent node, otherwise under its parent.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using libCore.Forms.TreeViewEx;

namespace libCore.DataSources
{
    public class TreeView2Xml
    {
        public static void Export(ref XmlDocument document, TreeView treeView, XmlNode parent)
        {
            // root
            foreach (TreeNode node in treeView.Nodes)
            {
                ExportNode(ref document, parent, node);
            }
        }

        public static void Import(ref XmlDocument document, TreeView treeView, XmlNode parent)
        {
            // root
            foreach (XmlNode parsedNode in parent)
            {
                ImportNode(parsedNode,treeView,null);
            }
        }

        private static void ImportNode(XmlNode parsedNode, TreeView treeView,TreeNodeEx parent)
        {
            // The type attribute must hold the name of a TreeNodeType member; Enum.Parse throws on
            // any other text. A missing type or name attribute makes the indexer return null and
            // fails here.
            TreeNodeEx.TreeNodeType type = ((TreeNodeEx.TreeNodeType)Enum.Parse(typeof(TreeNodeEx.TreeNodeType), parsedNode.Attributes["type"].Value));
            // Catalogue nodes get image 1 and every other type gets image 2.
            int imageIndex = (type == TreeNodeEx.TreeNodeType.Catalogue ? 1 : 2);
            TreeNodeEx node = new TreeNodeEx(parsedNode.Attributes["name"].Value, imageIndex, imageIndex);
            node.NodeType = type;
            // An absent or empty sum attribute leaves SetSumColumn unset.
            if (parsedNode.Attributes["sum"] != null && !string.IsNullOrEmpty(parsedNode.Attributes["sum"].Value))
            {
                node.SetSumColumn = parsedNode.Attributes["sum"].Value;
            }
            if (parent == null) { treeView.Nodes.Add(node); } else { parent.Nodes.Add(node); }

            if (parsedNode.ChildNodes.Count > 0)
            {
                foreach (XmlNode tNode in parsedNode.ChildNodes)
                {
                    ImportNode(tNode, treeView, node);
                }
            }
       }

        private static void ExportNode(ref XmlDocument document, XmlNode xmlNode, TreeNode parsedNode)
        {
            XmlNode tNode = document.CreateNode(XmlNodeType.Element, "node", "");
            XmlAttribute xmlAttName = document.CreateAttribute("name");
            XmlAttribute xmlAttType = document.CreateAttribute("type");
            XmlAttribute xmlSum = document.CreateAttribute("sum");
            xmlSum.Value = "";
            xmlAttName.Value = parsedNode.Text;
            tNode.Attributes.Append(xmlAttName);
            tNode.Attributes.Append(xmlAttType);
            tNode.Attributes.Append(xmlSum);
            // Plain TreeNode objects are written as Catalogue with an empty sum, so after a round
            // trip they come back as TreeNodeEx catalogues.
            if (parsedNode is TreeNodeEx)
            {
                TreeNodeEx temp = (TreeNodeEx)parsedNode;
                xmlAttType.Value = temp.NodeType.ToString();
                xmlSum.Value = temp.SetSumColumn;
            }
            else
            {
                xmlAttType.Value = TreeNodeEx.TreeNodeType.Catalogue.ToString();
            }
            xmlNode.AppendChild(tNode);
            if (parsedNode.Nodes.Count > 0)
            {
                foreach (TreeNode tnNode in parsedNode.Nodes)
                {
                    ExportNode(ref document, tNode, tnNode);
                }
            }
        }
    }
}
