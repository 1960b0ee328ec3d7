using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace libCore.Forms.TreeViewEx
{
    /// <summary>
    /// Tree node with a kind, the rows it groups and an optional column summed over those rows.
    /// </summary>
    public class TreeNodeEx : TreeNode
    {
        public enum TreeNodeType
        {
            Catalogue,
            Group,
            Field,
            Item
        }

        public enum TreeNodeBehavior
        {
            ReadOnly,
            Editable
        }

        private TreeNodeType _nodeType = TreeNodeType.Group;
        private TreeNodeBehavior _behavior = TreeNodeBehavior.ReadOnly;
        private string _sumColumn = "";
        private DataTable _dataTable;
        private TreeNode _previewNode;

        public TreeNodeEx()
        {
        }

        public TreeNodeEx(string text)
            : base(text)
        {
        }

        public TreeNodeEx(string text, int imageIndex, int selectedImageIndex)
            : base(text, imageIndex, selectedImageIndex)
        {
        }

        public TreeNodeType NodeType
        {
            get { return _nodeType; }
            set { _nodeType = value; }
        }

        public TreeNodeBehavior Behavior
        {
            get { return _behavior; }
            set { _behavior = value; }
        }

        /// <summary>
        /// name of the column summed for this node; empty for none
        /// </summary>
        public string SetSumColumn
        {
            get { return _sumColumn; }
            set { _sumColumn = value; }
        }

        /// <summary>
        /// rows grouped under this node
        /// </summary>
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; }
        }

        /// <summary>
        /// node of the data tree showing this node's group
        /// </summary>
        public TreeNode PreviewNode
        {
            get { return _previewNode; }
            set { _previewNode = value; }
        }

        /// <summary>
        /// Text followed by the sum of SetSumColumn over the node's rows (or, with no rows of its
        /// own, over its child nodes' rows), e.g. "Kolor [ILOSC: 12.5]".
        /// </summary>
        public string ExtendText
        {
            get
            {
                if (string.IsNullOrEmpty(_sumColumn))
                    return Text;
                double sum = 0;
                if (_dataTable != null)
                {
                    sum = SumColumn(_dataTable);
                }
                else
                {
                    foreach (TreeNode child in Nodes)
                    {
                        if (child is TreeNodeEx && ((TreeNodeEx)child).DataTable != null)
                            sum += SumColumn(((TreeNodeEx)child).DataTable);
                    }
                }
                return string.Format("{0} [{1}: {2}]", Text, _sumColumn, sum.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Path of the group this node stands for, as "//column: value/column: value"; each value
        /// node is joined with the column node above it.
        /// </summary>
        public string GetXPathExtend()
        {
            string path = "";
            TreeNode node = (_nodeType == TreeNodeType.Field) ? this : Parent;
            while (node != null && node.Parent != null)
            {
                path = string.Format("/{0}: {1}{2}", node.Parent.Text, node.Text, path);
                node = node.Parent.Parent;
            }
            return "/" + path;
        }

        public override object Clone()
        {
            TreeNodeEx node = (TreeNodeEx)base.Clone();
            node.NodeType = _nodeType;
            node.Behavior = _behavior;
            node.SetSumColumn = _sumColumn;
            node.DataTable = _dataTable;
            node.PreviewNode = _previewNode;
            return node;
        }

        private double SumColumn(DataTable table)
        {
            double sum = 0;
            if (!table.Columns.Contains(_sumColumn))
                return sum;
            double value;
            foreach (DataRow row in table.Rows)
            {
                if (double.TryParse(row[_sumColumn].ToString().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    sum += value;
            }
            return sum;
        }
    }
}
