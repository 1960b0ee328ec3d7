namespace UniversalMod.Settings
{
    partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.licenseTabPage = new System.Windows.Forms.TabPage();
            this.licenseOrder = new System.Windows.Forms.LinkLabel();
            this.arrowPictureBox = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkOnlineLicense = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.licenseView = new System.Windows.Forms.ListView();
            this.licLabelColumn = new System.Windows.Forms.ColumnHeader();
            this.expireDataColumn = new System.Windows.Forms.ColumnHeader();
            this.groupColumn = new System.Windows.Forms.ColumnHeader();
            this.keyColumnVal = new System.Windows.Forms.ColumnHeader();
            this.licenseID = new System.Windows.Forms.ColumnHeader();
            this.subLicenseData = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeLicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button2 = new System.Windows.Forms.Button();
            this.keyValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.animateConnection = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.licenseTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.arrowPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.subLicenseData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.licenseTabPage);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(484, 280);
            this.tabControl1.TabIndex = 0;
            // 
            // licenseTabPage
            // 
            this.licenseTabPage.Controls.Add(this.licenseOrder);
            this.licenseTabPage.Controls.Add(this.arrowPictureBox);
            this.licenseTabPage.Controls.Add(this.pictureBox1);
            this.licenseTabPage.Controls.Add(this.checkOnlineLicense);
            this.licenseTabPage.Controls.Add(this.label2);
            this.licenseTabPage.Controls.Add(this.licenseView);
            this.licenseTabPage.Controls.Add(this.button2);
            this.licenseTabPage.Controls.Add(this.keyValue);
            this.licenseTabPage.Controls.Add(this.label1);
            this.licenseTabPage.Location = new System.Drawing.Point(4, 22);
            this.licenseTabPage.Name = "licenseTabPage";
            this.licenseTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.licenseTabPage.Size = new System.Drawing.Size(476, 254);
            this.licenseTabPage.TabIndex = 0;
            this.licenseTabPage.Text = "Licencje";
            this.licenseTabPage.UseVisualStyleBackColor = true;
            // 
            // licenseOrder
            // 
            this.licenseOrder.AutoSize = true;
            this.licenseOrder.Location = new System.Drawing.Point(40, 224);
            this.licenseOrder.Name = "licenseOrder";
            this.licenseOrder.Size = new System.Drawing.Size(81, 13);
            this.licenseOrder.TabIndex = 8;
            this.licenseOrder.TabStop = true;
            this.licenseOrder.Text = "Zamów licencję";
            this.licenseOrder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // arrowPictureBox
            // 
            this.arrowPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.arrowPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("arrowPictureBox.Image")));
            this.arrowPictureBox.Location = new System.Drawing.Point(22, 223);
            this.arrowPictureBox.Name = "arrowPictureBox";
            this.arrowPictureBox.Size = new System.Drawing.Size(22, 16);
            this.arrowPictureBox.TabIndex = 7;
            this.arrowPictureBox.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(312, 35);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 18);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // checkOnlineLicense
            // 
            this.checkOnlineLicense.AutoSize = true;
            this.checkOnlineLicense.Location = new System.Drawing.Point(330, 36);
            this.checkOnlineLicense.Name = "checkOnlineLicense";
            this.checkOnlineLicense.Size = new System.Drawing.Size(134, 13);
            this.checkOnlineLicense.TabIndex = 5;
            this.checkOnlineLicense.TabStop = true;
            this.checkOnlineLicense.Text = "Sprawdź dostępne licencje";
            this.checkOnlineLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.checkOnlineLicense_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Aktualne licencje:";
            // 
            // licenseView
            // 
            this.licenseView.CheckBoxes = true;
            this.licenseView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.licLabelColumn,
            this.expireDataColumn,
            this.groupColumn,
            this.keyColumnVal,
            this.licenseID});
            this.licenseView.ContextMenuStrip = this.subLicenseData;
            this.licenseView.FullRowSelect = true;
            this.licenseView.Location = new System.Drawing.Point(18, 55);
            this.licenseView.Name = "licenseView";
            this.licenseView.ShowItemToolTips = true;
            this.licenseView.Size = new System.Drawing.Size(446, 162);
            this.licenseView.TabIndex = 3;
            this.licenseView.UseCompatibleStateImageBehavior = false;
            this.licenseView.View = System.Windows.Forms.View.Details;
            this.licenseView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnClickColumnHeader);
            // 
            // licLabelColumn
            // 
            this.licLabelColumn.Text = "Licencja";
            this.licLabelColumn.Width = 132;
            // 
            // expireDataColumn
            // 
            this.expireDataColumn.Text = "Data wygaśnięcia";
            this.expireDataColumn.Width = 135;
            // 
            // groupColumn
            // 
            this.groupColumn.Text = "Grupa";
            this.groupColumn.Width = 100;
            // 
            // keyColumnVal
            // 
            this.keyColumnVal.Text = "Klucz";
            // 
            // licenseID
            // 
            this.licenseID.Text = "LicenseID";
            // 
            // subLicenseData
            // 
            this.subLicenseData.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeLicenseToolStripMenuItem});
            this.subLicenseData.Name = "subLicenseData";
            this.subLicenseData.Size = new System.Drawing.Size(145, 26);
            // 
            // removeLicenseToolStripMenuItem
            // 
            this.removeLicenseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("removeLicenseToolStripMenuItem.Image")));
            this.removeLicenseToolStripMenuItem.Name = "removeLicenseToolStripMenuItem";
            this.removeLicenseToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.removeLicenseToolStripMenuItem.Text = "Usuń licencję";
            this.removeLicenseToolStripMenuItem.Click += new System.EventHandler(this.OnRemoveLicenseClick);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(427, 10);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(37, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // keyValue
            // 
            this.keyValue.Location = new System.Drawing.Point(50, 13);
            this.keyValue.Name = "keyValue";
            this.keyValue.Size = new System.Drawing.Size(371, 20);
            this.keyValue.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kod:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(417, 298);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // animateConnection
            // 
            this.animateConnection.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("animateConnection.ImageStream")));
            this.animateConnection.TransparentColor = System.Drawing.Color.Transparent;
            this.animateConnection.Images.SetKeyName(0, "file1.bmp");
            this.animateConnection.Images.SetKeyName(1, "file2.bmp");
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 333);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SettingsForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.licenseTabPage.ResumeLayout(false);
            this.licenseTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.arrowPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.subLicenseData.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage licenseTabPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView licenseView;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox keyValue;
        private System.Windows.Forms.ColumnHeader licLabelColumn;
        private System.Windows.Forms.ColumnHeader expireDataColumn;
        private System.Windows.Forms.ColumnHeader groupColumn;
        private System.Windows.Forms.ColumnHeader keyColumnVal;
        private System.Windows.Forms.ColumnHeader licenseID;
        private System.Windows.Forms.ContextMenuStrip subLicenseData;
        private System.Windows.Forms.ToolStripMenuItem removeLicenseToolStripMenuItem;
        private System.Windows.Forms.LinkLabel checkOnlineLicense;
        private System.Windows.Forms.ImageList animateConnection;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox arrowPictureBox;
        private System.Windows.Forms.LinkLabel licenseOrder;


    }
}
