namespace libRaport.DataOrganization
{
    partial class DataOrganizationData
    {
        /// <summary> 
        /// Zmienna wymagana przez projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.printStripBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.searchStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.expandAllStripBtn = new System.Windows.Forms.ToolStripButton();
            this.collapseAllStipBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.filterStripButton = new System.Windows.Forms.ToolStripButton();
            this.settingsStripButton = new System.Windows.Forms.ToolStripButton();
            this.importGroupsStripButton = new System.Windows.Forms.ToolStripButton();
            this.exportGroupStripButton = new System.Windows.Forms.ToolStripButton();
            this.dataViewTree = new libCore.Forms.TreeViewEx.TreeViewExtend();
            this.viewTypeStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printStripBtn,
            this.toolStripSeparator1,
            this.searchStripTextBox,
            this.expandAllStripBtn,
            this.collapseAllStipBtn,
            this.toolStripSeparator2,
            this.filterStripButton,
            this.settingsStripButton,
            this.importGroupsStripButton,
            this.exportGroupStripButton,
            this.viewTypeStripComboBox});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(150, 27);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // printStripBtn
            // 
            this.printStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printStripBtn.Image = global::libRaport.Properties.Resources.printer;
            this.printStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printStripBtn.Name = "printStripBtn";
            this.printStripBtn.Size = new System.Drawing.Size(23, 24);
            this.printStripBtn.Text = "toolStripButton1";
            this.printStripBtn.Click += new System.EventHandler(this.OnPrintStripBtn);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // searchStripTextBox
            // 
            this.searchStripTextBox.Name = "searchStripTextBox";
            this.searchStripTextBox.Size = new System.Drawing.Size(100, 23);
            this.searchStripTextBox.TextChanged += new System.EventHandler(this.searchStripTextBox_TextChanged);
            // 
            // expandAllStripBtn
            // 
            this.expandAllStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.expandAllStripBtn.Image = global::libRaport.Properties.Resources.folder;
            this.expandAllStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.expandAllStripBtn.Name = "expandAllStripBtn";
            this.expandAllStripBtn.Size = new System.Drawing.Size(23, 20);
            this.expandAllStripBtn.Text = "toolStripButton2";
            this.expandAllStripBtn.Click += new System.EventHandler(this.expandAllStripBtn_Click);
            // 
            // collapseAllStipBtn
            // 
            this.collapseAllStipBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.collapseAllStipBtn.Image = global::libRaport.Properties.Resources.folder_delete;
            this.collapseAllStipBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.collapseAllStipBtn.Name = "collapseAllStipBtn";
            this.collapseAllStipBtn.Size = new System.Drawing.Size(23, 20);
            this.collapseAllStipBtn.Text = "toolStripButton3";
            this.collapseAllStipBtn.Click += new System.EventHandler(this.collapseAllStipBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // filterStripButton
            // 
            this.filterStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.filterStripButton.Image = global::libRaport.Properties.Resources.filter;
            this.filterStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filterStripButton.Name = "filterStripButton";
            this.filterStripButton.Size = new System.Drawing.Size(23, 20);
            this.filterStripButton.Text = "toolStripButton4";
            this.filterStripButton.Click += new System.EventHandler(this.filterStripButton_Click_1);
            // 
            // settingsStripButton
            // 
            this.settingsStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.settingsStripButton.Image = global::libRaport.Properties.Resources.configure_toolbars;
            this.settingsStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.settingsStripButton.Name = "settingsStripButton";
            this.settingsStripButton.Size = new System.Drawing.Size(23, 20);
            this.settingsStripButton.Text = "toolStripButton5";
            this.settingsStripButton.Click += new System.EventHandler(this.settingsStripButton_Click);
            // 
            // importGroupsStripButton
            // 
            this.importGroupsStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importGroupsStripButton.Image = global::libRaport.Properties.Resources.agt_update_misc;
            this.importGroupsStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importGroupsStripButton.Name = "importGroupsStripButton";
            this.importGroupsStripButton.Size = new System.Drawing.Size(23, 20);
            this.importGroupsStripButton.Text = "toolStripButton6";
            this.importGroupsStripButton.Click += new System.EventHandler(this.importGroupsStripButton_Click);
            // 
            // exportGroupStripButton
            // 
            this.exportGroupStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportGroupStripButton.Image = global::libRaport.Properties.Resources.cnruninstall;
            this.exportGroupStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportGroupStripButton.Name = "exportGroupStripButton";
            this.exportGroupStripButton.Size = new System.Drawing.Size(23, 20);
            this.exportGroupStripButton.Text = "toolStripButton7";
            this.exportGroupStripButton.Click += new System.EventHandler(this.exportGroupStripButton_Click);
            // 
            // dataViewTree
            // 
            this.dataViewTree.AllowDrop = true;
            this.dataViewTree.DataSource = null;
            this.dataViewTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataViewTree.Location = new System.Drawing.Point(0, 27);
            this.dataViewTree.Name = "dataViewTree";
            this.dataViewTree.NullComment = null;
            this.dataViewTree.Size = new System.Drawing.Size(150, 123);
            this.dataViewTree.TabIndex = 2;
            // 
            // viewTypeStripComboBox
            // 
            this.viewTypeStripComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.viewTypeStripComboBox.Name = "viewTypeStripComboBox";
            this.viewTypeStripComboBox.Size = new System.Drawing.Size(121, 23);
            this.viewTypeStripComboBox.SelectedIndexChanged += new System.EventHandler(this.viewTypeStripComboBox_SelectedIndexChanged);
            // 
            // DataOrganizationData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataViewTree);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DataOrganizationData";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton printStripBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox searchStripTextBox;
        private System.Windows.Forms.ToolStripButton expandAllStripBtn;
        private System.Windows.Forms.ToolStripButton collapseAllStipBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton filterStripButton;
        private System.Windows.Forms.ToolStripButton settingsStripButton;
        private System.Windows.Forms.ToolStripButton importGroupsStripButton;
        private System.Windows.Forms.ToolStripButton exportGroupStripButton;
        private libCore.Forms.TreeViewEx.TreeViewExtend dataViewTree;
        private System.Windows.Forms.ToolStripComboBox viewTypeStripComboBox;
    }
}
