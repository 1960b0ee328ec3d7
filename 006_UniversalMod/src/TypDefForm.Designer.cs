namespace UniversalMod
{
    partial class TypDefForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TypDefForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TypDefFormTextIniEntry_combo = new System.Windows.Forms.ComboBox();
            this.TypDefFormTTBitmapa = new System.Windows.Forms.PictureBox();
            this.TypDefFormBitmapa = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.TypDefFormBtnOpen2 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TypDefFormTextTTBitmapa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TypDefFormTextBitmapa = new System.Windows.Forms.TextBox();
            this.TypDefFormTextToolTip = new System.Windows.Forms.TextBox();
            this.TypDefFormTextEtykieta = new System.Windows.Forms.TextBox();
            this.TypeDefBtnClose = new System.Windows.Forms.Button();
            this.TypDefFormOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.button2 = new System.Windows.Forms.Button();
            this.TypeDefBtnDel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TypDefFormTTBitmapa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypDefFormBitmapa)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TypDefFormTextIniEntry_combo);
            this.groupBox1.Controls.Add(this.TypDefFormTTBitmapa);
            this.groupBox1.Controls.Add(this.TypDefFormBitmapa);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.TypDefFormBtnOpen2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.TypDefFormTextTTBitmapa);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.TypDefFormTextBitmapa);
            this.groupBox1.Controls.Add(this.TypDefFormTextToolTip);
            this.groupBox1.Controls.Add(this.TypDefFormTextEtykieta);
            this.groupBox1.Location = new System.Drawing.Point(12, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(414, 158);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Typ Definicji";
            // 
            // TypDefFormTextIniEntry_combo
            // 
            this.TypDefFormTextIniEntry_combo.FormattingEnabled = true;
            this.TypDefFormTextIniEntry_combo.Location = new System.Drawing.Point(125, 18);
            this.TypDefFormTextIniEntry_combo.Name = "TypDefFormTextIniEntry_combo";
            this.TypDefFormTextIniEntry_combo.Size = new System.Drawing.Size(176, 21);
            this.TypDefFormTextIniEntry_combo.TabIndex = 1;
            // 
            // TypDefFormTTBitmapa
            // 
            this.TypDefFormTTBitmapa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TypDefFormTTBitmapa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TypDefFormTTBitmapa.Location = new System.Drawing.Point(308, 120);
            this.TypDefFormTTBitmapa.Name = "TypDefFormTTBitmapa";
            this.TypDefFormTTBitmapa.Size = new System.Drawing.Size(30, 30);
            this.TypDefFormTTBitmapa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.TypDefFormTTBitmapa.TabIndex = 2;
            this.TypDefFormTTBitmapa.TabStop = false;
            this.TypDefFormTTBitmapa.Click += new System.EventHandler(this.TypDefFormBitmapa_Click);
            // 
            // TypDefFormBitmapa
            // 
            this.TypDefFormBitmapa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TypDefFormBitmapa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TypDefFormBitmapa.Location = new System.Drawing.Point(308, 17);
            this.TypDefFormBitmapa.Name = "TypDefFormBitmapa";
            this.TypDefFormBitmapa.Size = new System.Drawing.Size(100, 100);
            this.TypDefFormBitmapa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.TypDefFormBitmapa.TabIndex = 2;
            this.TypDefFormBitmapa.TabStop = false;
            this.TypDefFormBitmapa.Click += new System.EventHandler(this.TypDefFormBitmapa_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(280, 123);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(21, 20);
            this.button1.TabIndex = 0;
            this.button1.TabStop = false;
            this.button1.Text = ">";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // TypDefFormBtnOpen2
            // 
            this.TypDefFormBtnOpen2.Location = new System.Drawing.Point(280, 71);
            this.TypDefFormBtnOpen2.Name = "TypDefFormBtnOpen2";
            this.TypDefFormBtnOpen2.Size = new System.Drawing.Size(21, 20);
            this.TypDefFormBtnOpen2.TabIndex = 0;
            this.TypDefFormBtnOpen2.TabStop = false;
            this.TypDefFormBtnOpen2.Text = ">";
            this.TypDefFormBtnOpen2.UseVisualStyleBackColor = true;
            this.TypDefFormBtnOpen2.Click += new System.EventHandler(this.button1_Click_2);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 74);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(113, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Bitmapa";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 17);
            this.label4.TabIndex = 3;
            this.label4.Text = "TTBitmap";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "ToolTip";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Link do";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TypDefFormTextTTBitmapa
            // 
            this.TypDefFormTextTTBitmapa.AcceptsReturn = true;
            this.TypDefFormTextTTBitmapa.Location = new System.Drawing.Point(125, 123);
            this.TypDefFormTextTTBitmapa.Name = "TypDefFormTextTTBitmapa";
            this.TypDefFormTextTTBitmapa.ReadOnly = true;
            this.TypDefFormTextTTBitmapa.Size = new System.Drawing.Size(149, 20);
            this.TypDefFormTextTTBitmapa.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Etykieta";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TypDefFormTextBitmapa
            // 
            this.TypDefFormTextBitmapa.Location = new System.Drawing.Point(125, 71);
            this.TypDefFormTextBitmapa.Name = "TypDefFormTextBitmapa";
            this.TypDefFormTextBitmapa.ReadOnly = true;
            this.TypDefFormTextBitmapa.Size = new System.Drawing.Size(149, 20);
            this.TypDefFormTextBitmapa.TabIndex = 3;
            // 
            // TypDefFormTextToolTip
            // 
            this.TypDefFormTextToolTip.Location = new System.Drawing.Point(125, 97);
            this.TypDefFormTextToolTip.Name = "TypDefFormTextToolTip";
            this.TypDefFormTextToolTip.Size = new System.Drawing.Size(176, 20);
            this.TypDefFormTextToolTip.TabIndex = 4;
            // 
            // TypDefFormTextEtykieta
            // 
            this.TypDefFormTextEtykieta.Location = new System.Drawing.Point(125, 45);
            this.TypDefFormTextEtykieta.Name = "TypDefFormTextEtykieta";
            this.TypDefFormTextEtykieta.Size = new System.Drawing.Size(176, 20);
            this.TypDefFormTextEtykieta.TabIndex = 2;
            // 
            // TypeDefBtnClose
            // 
            this.TypeDefBtnClose.Location = new System.Drawing.Point(137, 179);
            this.TypeDefBtnClose.Name = "TypeDefBtnClose";
            this.TypeDefBtnClose.Size = new System.Drawing.Size(75, 23);
            this.TypeDefBtnClose.TabIndex = 6;
            this.TypeDefBtnClose.Text = "Zapisz";
            this.TypeDefBtnClose.UseVisualStyleBackColor = true;
            this.TypeDefBtnClose.Click += new System.EventHandler(this.button1_Click);
            // 
            // TypDefFormOpenFile
            // 
            this.TypDefFormOpenFile.FileName = "openFileDialog1";
            this.TypDefFormOpenFile.Filter = "Pliki JPG (*jpg)|*.jpg|Bitmapy (*.bmp)|*.bmp";
            this.TypDefFormOpenFile.ShowHelp = true;
            this.TypDefFormOpenFile.Title = "Wskaż plik graficzny";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(219, 179);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 7;
            this.button2.Text = "Anuluj";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // TypeDefBtnDel
            // 
            this.TypeDefBtnDel.Location = new System.Drawing.Point(137, 179);
            this.TypeDefBtnDel.Name = "TypeDefBtnDel";
            this.TypeDefBtnDel.Size = new System.Drawing.Size(75, 23);
            this.TypeDefBtnDel.TabIndex = 6;
            this.TypeDefBtnDel.Text = "Usuń";
            this.TypeDefBtnDel.UseVisualStyleBackColor = true;
            this.TypeDefBtnDel.Click += new System.EventHandler(this.TypeDefBtnDel_Click);
            // 
            // TypDefForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 214);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.TypeDefBtnClose);
            this.Controls.Add(this.TypeDefBtnDel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TypDefForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Typ Definicji";
            this.Load += new System.EventHandler(this.TypDefForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TypDefFormTTBitmapa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypDefFormBitmapa)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button TypeDefBtnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TypDefFormTextEtykieta;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TypDefFormTextBitmapa;
        private System.Windows.Forms.TextBox TypDefFormTextToolTip;
        private System.Windows.Forms.OpenFileDialog TypDefFormOpenFile;
        private System.Windows.Forms.Button TypDefFormBtnOpen2;
        private System.Windows.Forms.PictureBox TypDefFormBitmapa;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button TypeDefBtnDel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TypDefFormTextTTBitmapa;
        private System.Windows.Forms.PictureBox TypDefFormTTBitmapa;
        private System.Windows.Forms.ComboBox TypDefFormTextIniEntry_combo;
    }
}
