/*
 * Print first flattens the tree into (level, text) pairs, then passes a PrintDocument to a dialog
 * or straight to the printer. OnPrintPage draws from the shared _lines list and resumes at
 * _nextLine on each page. The lines are captured when Print is called, so expanding or collapsing
 * nodes afterwards does not change the output.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace libRaport.DataOrganization
{
    /// <summary>
    /// Prints the shown nodes of a tree (children of expanded nodes), indented by level, over as
    /// many pages as needed.
    /// </summary>
    public class TreeViewPrinter
    {
        private bool showDialogOptions = false;
        /// <summary>
        /// Asks for the printer first; with no printer installed a preview is shown instead.
        /// </summary>
        public bool ShowDialogOptions
        {
            get { return showDialogOptions; }
            set { showDialogOptions = value; }
        }

        private List<KeyValuePair<int, string>> _lines = new List<KeyValuePair<int, string>>();
        private int _nextLine;
        private Font _font;

        public void Print(TreeView tree)
        {
            _lines.Clear();
            CollectLines(tree.Nodes, 0);
            _font = tree.Font;
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = tree.Name;
            // Resetting here makes each run of the document, such as a preview followed by a
            // print, start again at the first line.
            doc.BeginPrint += delegate { _nextLine = 0; };
            doc.PrintPage += new PrintPageEventHandler(OnPrintPage);
            if (showDialogOptions)
            {
                if (PrinterSettings.InstalledPrinters.Count == 0)
                {
                    PrintPreviewDialog preview = new PrintPreviewDialog();
                    preview.Document = doc;
                    preview.ShowDialog();
                    return;
                }
                PrintDialog pd = new PrintDialog();
                pd.Document = doc;
                pd.AllowPrintToFile = true;
                if (pd.ShowDialog() != DialogResult.OK) return;
            }
            // Without ShowDialogOptions the document goes straight to its default printer
            // settings.
            doc.Print();
        }

        private void CollectLines(TreeNodeCollection nodes, int level)
        {
            foreach (TreeNode node in nodes)
            {
                _lines.Add(new KeyValuePair<int, string>(level, node.Text));
                // Depth-first, each parent before its children; children of a collapsed node are
                // left out.
                if (node.IsExpanded) CollectLines(node.Nodes, level + 1);
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            float lineHeight = _font.GetHeight(e.Graphics);
            float y = e.MarginBounds.Top;
            // Draws only whole lines: a line goes on this page only if its bottom stays inside the
            // margin.
            while (_nextLine < _lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
            {
                KeyValuePair<int, string> line = _lines[_nextLine++];
                // Each level indents by 20 units, so a level-2 node starts 40 units right of the
                // left margin.
                e.Graphics.DrawString(line.Value, _font, Brushes.Black, e.MarginBounds.Left + line.Key * 20, y);
                y += lineHeight;
            }
            // An empty tree prints one blank page, because the loop draws nothing and this is
            // false.
            e.HasMorePages = _nextLine < _lines.Count;
        }
    }
}
