namespace UniversalMod
{
    partial class AddParameter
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AddParametr_actionCombo = new System.Windows.Forms.ComboBox();
            this.AddParametr_combo = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.AddParametr_typParametru_labe = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TypDefFormTextTTBitmapa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.AddParametr_etykieta_label = new System.Windows.Forms.Label();
            this.AddParametr_storeID_textbox = new System.Windows.Forms.TextBox();
            this.AddParametr_paramName_textbox = new System.Windows.Forms.TextBox();
            this.AddParametr_TextToolTip = new System.Windows.Forms.TextBox();
            this.AddParametr_regWstawienia_textbox = new System.Windows.Forms.TextBox();
            this.AddParametr_TextToolTipHeader = new System.Windows.Forms.TextBox();
            this.AddParametr_default_textbox = new System.Windows.Forms.TextBox();
            this.AddParametr_etykieta_textbox = new System.Windows.Forms.TextBox();
            this.TypDefFormTTBitmapa = new System.Windows.Forms.PictureBox();
            this.AddParametr_wpisIni_label = new System.Windows.Forms.Label();
            this.AddParametr_wpisIni_textbox = new System.Windows.Forms.TextBox();
            this.AddParameter_FormOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.button2 = new System.Windows.Forms.Button();
            this.TypeDefBtnClose = new System.Windows.Forms.Button();
            this.TypeDefBtnDel = new System.Windows.Forms.Button();
            this.addParameter_listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TypDefFormTTBitmapa)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AddParametr_actionCombo);
            this.groupBox1.Controls.Add(this.AddParametr_combo);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.AddParametr_typParametru_labe);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.TypDefFormTextTTBitmapa);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.AddParametr_etykieta_label);
            this.groupBox1.Controls.Add(this.AddParametr_storeID_textbox);
            this.groupBox1.Controls.Add(this.AddParametr_paramName_textbox);
            this.groupBox1.Controls.Add(this.AddParametr_TextToolTip);
            this.groupBox1.Controls.Add(this.AddParametr_regWstawienia_textbox);
            this.groupBox1.Controls.Add(this.AddParametr_TextToolTipHeader);
            this.groupBox1.Controls.Add(this.AddParametr_default_textbox);
            this.groupBox1.Controls.Add(this.AddParametr_etykieta_textbox);
            this.groupBox1.Controls.Add(this.TypDefFormTTBitmapa);
            this.groupBox1.Controls.Add(this.AddParametr_wpisIni_label);
            this.groupBox1.Controls.Add(this.AddParametr_wpisIni_textbox);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(474, 315);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametr";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // AddParametr_actionCombo
            // 
            this.AddParametr_actionCombo.FormattingEnabled = true;
            this.AddParametr_actionCombo.Items.AddRange(new object[] {
            "",
            "Refresh",
            "Save",
            "LoadTemplate"});
            this.AddParametr_actionCombo.Location = new System.Drawing.Point(208, 282);
            this.AddParametr_actionCombo.Name = "AddParametr_actionCombo";
            this.AddParametr_actionCombo.Size = new System.Drawing.Size(176, 21);
            this.AddParametr_actionCombo.TabIndex = 1;
            this.AddParametr_actionCombo.Text = "---Wybierz---";
            this.AddParametr_actionCombo.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // AddParametr_combo
            // 
            this.AddParametr_combo.FormattingEnabled = true;
            this.AddParametr_combo.Items.AddRange(new object[] {
            "TextBoxDefault",
            "TextBoxDefaultRO",
            "TextBoxDefaultROHidden",
            "TextBox",
            "TextBoxRO",
            "Numeric",
            "NumericDecimal",
            "Lista",
            "ListaEd",
            "CheckBox",
            "MathButton",
            "RefreshButton",
            "String",
            "StringBar1",
            "StringBar2",
            "PictureBox",
            "MathTextBoxRO",
            "MathTextBoxROHidden"});
            this.AddParametr_combo.Location = new System.Drawing.Point(208, 19);
            this.AddParametr_combo.Name = "AddParametr_combo";
            this.AddParametr_combo.Size = new System.Drawing.Size(176, 21);
            this.AddParametr_combo.TabIndex = 1;
            this.AddParametr_combo.Text = "---Wybierz---";
            this.AddParametr_combo.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(363, 230);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(21, 20);
            this.button1.TabIndex = 0;
            this.button1.TabStop = false;
            this.button1.Text = ">";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 234);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(193, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "TTBitmap";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(9, 285);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(190, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "Akcja";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(193, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "storeIdParametru";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AddParametr_typParametru_labe
            // 
            this.AddParametr_typParametru_labe.Location = new System.Drawing.Point(3, 22);
            this.AddParametr_typParametru_labe.Name = "AddParametr_typParametru_labe";
            this.AddParametr_typParametru_labe.Size = new System.Drawing.Size(196, 13);
            this.AddParametr_typParametru_labe.TabIndex = 3;
            this.AddParametr_typParametru_labe.Text = "Typ parametru";
            this.AddParametr_typParametru_labe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(196, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Nazwa parametru dla Planita";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 207);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(196, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "ToolTipText";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 259);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(196, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Reguły wstawienia";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 181);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(193, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "ToolTipText Header";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TypDefFormTextTTBitmapa
            // 
            this.TypDefFormTextTTBitmapa.AcceptsReturn = true;
            this.TypDefFormTextTTBitmapa.Location = new System.Drawing.Point(208, 230);
            this.TypDefFormTextTTBitmapa.Name = "TypDefFormTextTTBitmapa";
            this.TypDefFormTextTTBitmapa.ReadOnly = true;
            this.TypDefFormTextTTBitmapa.Size = new System.Drawing.Size(149, 20);
            this.TypDefFormTextTTBitmapa.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 26);
            this.label1.TabIndex = 3;
            this.label1.Text = "Wartość domyślna /\r\nparametry dodatkowe";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AddParametr_etykieta_label
            // 
            this.AddParametr_etykieta_label.Location = new System.Drawing.Point(6, 76);
            this.AddParametr_etykieta_label.Name = "AddParametr_etykieta_label";
            this.AddParametr_etykieta_label.Size = new System.Drawing.Size(193, 13);
            this.AddParametr_etykieta_label.TabIndex = 3;
            this.AddParametr_etykieta_label.Text = "Etykieta";
            this.AddParametr_etykieta_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AddParametr_storeID_textbox
            // 
            this.AddParametr_storeID_textbox.Location = new System.Drawing.Point(208, 152);
            this.AddParametr_storeID_textbox.Name = "AddParametr_storeID_textbox";
            this.AddParametr_storeID_textbox.Size = new System.Drawing.Size(176, 20);
            this.AddParametr_storeID_textbox.TabIndex = 6;
            // 
            // AddParametr_paramName_textbox
            // 
            this.AddParametr_paramName_textbox.Location = new System.Drawing.Point(208, 126);
            this.AddParametr_paramName_textbox.Name = "AddParametr_paramName_textbox";
            this.AddParametr_paramName_textbox.Size = new System.Drawing.Size(176, 20);
            this.AddParametr_paramName_textbox.TabIndex = 5;
            // 
            // AddParametr_TextToolTip
            // 
            this.AddParametr_TextToolTip.Location = new System.Drawing.Point(208, 204);
            this.AddParametr_TextToolTip.Name = "AddParametr_TextToolTip";
            this.AddParametr_TextToolTip.Size = new System.Drawing.Size(176, 20);
            this.AddParametr_TextToolTip.TabIndex = 8;
            // 
            // AddParametr_regWstawienia_textbox
            // 
            this.AddParametr_regWstawienia_textbox.Location = new System.Drawing.Point(208, 256);
            this.AddParametr_regWstawienia_textbox.Name = "AddParametr_regWstawienia_textbox";
            this.AddParametr_regWstawienia_textbox.Size = new System.Drawing.Size(176, 20);
            this.AddParametr_regWstawienia_textbox.TabIndex = 10;
            // 
            // AddParametr_TextToolTipHeader
            // 
            this.AddParametr_TextToolTipHeader.Location = new System.Drawing.Point(208, 178);
            this.AddParametr_TextToolTipHeader.Name = "AddParametr_TextToolTipHeader";
            this.AddParametr_TextToolTipHeader.Size = new System.Drawing.Size(176, 20);
            this.AddParametr_TextToolTipHeader.TabIndex = 7;
            // 
            // AddParametr_default_textbox
            // 
            this.AddParametr_default_textbox.Location = new System.Drawing.Point(208, 99);
            this.AddParametr_default_textbox.Name = "AddParametr_default_textbox";
            this.AddParametr_default_textbox.Size = new System.Drawing.Size(176, 20);
            this.AddParametr_default_textbox.TabIndex = 4;
            // 
            // AddParametr_etykieta_textbox
            // 
            this.AddParametr_etykieta_textbox.Location = new System.Drawing.Point(208, 73);
            this.AddParametr_etykieta_textbox.Name = "AddParametr_etykieta_textbox";
            this.AddParametr_etykieta_textbox.Size = new System.Drawing.Size(176, 20);
            this.AddParametr_etykieta_textbox.TabIndex = 3;
            // 
            // TypDefFormTTBitmapa
            // 
            this.TypDefFormTTBitmapa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TypDefFormTTBitmapa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TypDefFormTTBitmapa.Location = new System.Drawing.Point(398, 180);
            this.TypDefFormTTBitmapa.Name = "TypDefFormTTBitmapa";
            this.TypDefFormTTBitmapa.Size = new System.Drawing.Size(70, 70);
            this.TypDefFormTTBitmapa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.TypDefFormTTBitmapa.TabIndex = 2;
            this.TypDefFormTTBitmapa.TabStop = false;
            this.TypDefFormTTBitmapa.Click += new System.EventHandler(this.TypDefFormTTBitmapa_Click);
            // 
            // AddParametr_wpisIni_label
            // 
            this.AddParametr_wpisIni_label.Location = new System.Drawing.Point(6, 50);
            this.AddParametr_wpisIni_label.Name = "AddParametr_wpisIni_label";
            this.AddParametr_wpisIni_label.Size = new System.Drawing.Size(193, 17);
            this.AddParametr_wpisIni_label.TabIndex = 3;
            this.AddParametr_wpisIni_label.Text = "Wpis INI";
            this.AddParametr_wpisIni_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AddParametr_wpisIni_label.Click += new System.EventHandler(this.AddParametr_wpisIni_label_Click);
            // 
            // AddParametr_wpisIni_textbox
            // 
            this.AddParametr_wpisIni_textbox.Location = new System.Drawing.Point(208, 47);
            this.AddParametr_wpisIni_textbox.Name = "AddParametr_wpisIni_textbox";
            this.AddParametr_wpisIni_textbox.Size = new System.Drawing.Size(176, 20);
            this.AddParametr_wpisIni_textbox.TabIndex = 2;
            this.AddParametr_wpisIni_textbox.TextChanged += new System.EventHandler(this.AddParametr_wpisIni_textbox_TextChanged);
            // 
            // AddParameter_FormOpenFile
            // 
            this.AddParameter_FormOpenFile.FileName = "openFileDialog1";
            this.AddParameter_FormOpenFile.Filter = "Pliki JPG (*jpg)|*.jpg|Bitmapy (*.bmp)|*.bmp";
            this.AddParameter_FormOpenFile.ShowHelp = true;
            this.AddParameter_FormOpenFile.Title = "Wskaż plik graficzny";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(331, 333);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 12;
            this.button2.Text = "Anuluj";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // TypeDefBtnClose
            // 
            this.TypeDefBtnClose.Location = new System.Drawing.Point(250, 333);
            this.TypeDefBtnClose.Name = "TypeDefBtnClose";
            this.TypeDefBtnClose.Size = new System.Drawing.Size(75, 23);
            this.TypeDefBtnClose.TabIndex = 11;
            this.TypeDefBtnClose.Text = "Zapisz";
            this.TypeDefBtnClose.UseVisualStyleBackColor = true;
            this.TypeDefBtnClose.Click += new System.EventHandler(this.TypeDefBtnClose_Click);
            // 
            // TypeDefBtnDel
            // 
            this.TypeDefBtnDel.Location = new System.Drawing.Point(250, 333);
            this.TypeDefBtnDel.Name = "TypeDefBtnDel";
            this.TypeDefBtnDel.Size = new System.Drawing.Size(75, 23);
            this.TypeDefBtnDel.TabIndex = 11;
            this.TypeDefBtnDel.Text = "Usuń";
            this.TypeDefBtnDel.UseVisualStyleBackColor = true;
            this.TypeDefBtnDel.Click += new System.EventHandler(this.TypeDefBtnDel_Click);
            // 
            // addParameter_listBox1
            // 
            this.addParameter_listBox1.FormattingEnabled = true;
            this.addParameter_listBox1.Location = new System.Drawing.Point(6, 19);
            this.addParameter_listBox1.Name = "addParameter_listBox1";
            this.addParameter_listBox1.Size = new System.Drawing.Size(141, 290);
            this.addParameter_listBox1.TabIndex = 13;
            this.addParameter_listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.addParameter_listBox1);
            this.groupBox2.Location = new System.Drawing.Point(492, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(153, 315);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Zapisane szablony";
            // 
            // AddParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(657, 368);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.TypeDefBtnClose);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.TypeDefBtnDel);
            this.Name = "AddParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dodaj Parametr";
            this.Load += new System.EventHandler(this.AddParameter_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TypDefFormTTBitmapa)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox TypDefFormTTBitmapa;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label AddParametr_wpisIni_label;
        private System.Windows.Forms.TextBox TypDefFormTextTTBitmapa;
        private System.Windows.Forms.Label AddParametr_etykieta_label;
        private System.Windows.Forms.TextBox AddParametr_TextToolTipHeader;
        private System.Windows.Forms.TextBox AddParametr_wpisIni_textbox;
        private System.Windows.Forms.TextBox AddParametr_etykieta_textbox;
        private System.Windows.Forms.OpenFileDialog AddParameter_FormOpenFile;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button TypeDefBtnClose;
        private System.Windows.Forms.Button TypeDefBtnDel;
        private System.Windows.Forms.ComboBox AddParametr_combo;
        private System.Windows.Forms.Label AddParametr_typParametru_labe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox AddParametr_paramName_textbox;
        private System.Windows.Forms.TextBox AddParametr_default_textbox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox AddParametr_storeID_textbox;
        private System.Windows.Forms.TextBox AddParametr_TextToolTip;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox AddParametr_regWstawienia_textbox;
        private System.Windows.Forms.ListBox addParameter_listBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox AddParametr_actionCombo;
        private System.Windows.Forms.Label label8;
    }
}
