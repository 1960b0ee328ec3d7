/*
 * A docked, fill-sized tree view with one fixed root and three child nodes, expanded on
 * construction and exposed for callers to read.
 */
using System.Windows.Forms;
using System.Drawing;

using libCore;

namespace libRaport.ChangeCode
{
	/// <summary>
	/// Description of ChangeCodePreview.
	/// </summary>
	public class ChangeCodePreview : UserControl
	{
		TreeView structureTree;
		public TreeView Tree
		{
			get
			{
				return this.structureTree;
			}
		}

		public ChangeCodePreview()
		{
			InitializeComponent();
			// Must follow InitializeComponent, since the nodes only exist afterwards.
			this.structureTree.ExpandAll();
		}

		void InitializeComponent()
		{
			this.structureTree = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// structureTree
			// 
			this.structureTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.structureTree.Location = new System.Drawing.Point(0, 0);
			this.structureTree.Name = "structureTree";
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Dane z pliku XML");
			treeNode4.Name = "datafromXmlFile";
			treeNode4.Text = "Dane z pliku XML";
			System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Dane w aktualnej bazie danych");
			treeNode5.Name = "currentDatabase";
			treeNode5.Text = "Dane w aktualnej bazie danych";
			System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Dane wynikowe");
			treeNode6.Name = "resultData";
			treeNode6.Text = "Dane wynikowe";
			System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Dane"
						, new System.Windows.Forms.TreeNode[] {
							treeNode4,
							treeNode5,
							treeNode6});
			treeNode7.Name = "dataNode";
			treeNode7.Text = "Dane";
			this.structureTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
						treeNode7});
			this.structureTree.Size = new System.Drawing.Size(427, 369);
			this.structureTree.TabIndex = 0;
			// 
			// ChangeCodePreview
			// 
			this.Controls.Add(this.structureTree);
			this.Name = "ChangeCodePreview";
			this.Size = new System.Drawing.Size(427, 369);
			this.ResumeLayout(false);

		}
	}
}
