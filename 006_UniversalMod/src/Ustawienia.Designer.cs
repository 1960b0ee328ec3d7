using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using UniversalMod;

namespace UniversalMod
{
	partial class Ustawienia
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ustawienia));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.jednostka_combo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.AddParametr_typParametru_labe = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.AddParametr_etykieta_label = new System.Windows.Forms.Label();
            this.RozmiarPanelaTypow_textbox = new System.Windows.Forms.TextBox();
            this.RozmiarKontrolekmName_textbox = new System.Windows.Forms.TextBox();
            this.RozmiarBitmap2_textbox = new System.Windows.Forms.TextBox();
            this.RozmiarBitmap_textbox = new System.Windows.Forms.TextBox();
            this.RozmiarLabela_textbox = new System.Windows.Forms.TextBox();
            this.RozmiarKreatora2_textbox = new System.Windows.Forms.TextBox();
            this.RozmiarKreatora_textbox = new System.Windows.Forms.TextBox();
            this.AddParametr_wpisIni_label = new System.Windows.Forms.Label();
            this.nazwaKreatora_textbox = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.TypeDefBtnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.jednostka_combo);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.AddParametr_typParametru_labe);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.AddParametr_etykieta_label);
            this.groupBox1.Controls.Add(this.RozmiarPanelaTypow_textbox);
            this.groupBox1.Controls.Add(this.RozmiarKontrolekmName_textbox);
            this.groupBox1.Controls.Add(this.RozmiarBitmap2_textbox);
            this.groupBox1.Controls.Add(this.RozmiarBitmap_textbox);
            this.groupBox1.Controls.Add(this.RozmiarLabela_textbox);
            this.groupBox1.Controls.Add(this.RozmiarKreatora2_textbox);
            this.groupBox1.Controls.Add(this.RozmiarKreatora_textbox);
            this.groupBox1.Controls.Add(this.AddParametr_wpisIni_label);
            this.groupBox1.Controls.Add(this.nazwaKreatora_textbox);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(372, 215);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ustawienia Kreatora";
            // 
            // jednostka_combo
            // 
            this.jednostka_combo.FormattingEnabled = true;
            this.jednostka_combo.Items.AddRange(new object[] {
            "mm",
            "cm"});
            this.jednostka_combo.Location = new System.Drawing.Point(180, 19);
            this.jednostka_combo.Name = "jednostka_combo";
            this.jednostka_combo.Size = new System.Drawing.Size(176, 21);
            this.jednostka_combo.TabIndex = 1;
            this.jednostka_combo.Text = "mm";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(6, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(168, 17);
            this.label6.TabIndex = 3;
            this.label6.Text = "Rozmiar panela typów";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AddParametr_typParametru_labe
            // 
            this.AddParametr_typParametru_labe.Location = new System.Drawing.Point(6, 22);
            this.AddParametr_typParametru_labe.Name = "AddParametr_typParametru_labe";
            this.AddParametr_typParametru_labe.Size = new System.Drawing.Size(168, 18);
            this.AddParametr_typParametru_labe.TabIndex = 3;
            this.AddParametr_typParametru_labe.Text = "Jednostka";
            this.AddParametr_typParametru_labe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(168, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Rozmiar Kontrolek parametrów";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 181);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(168, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "Rozmiar bitmap typów";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 102);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(168, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Rozmiar etykiet parametrów";
            // 
            // AddParametr_etykieta_label
            // 
            this.AddParametr_etykieta_label.Location = new System.Drawing.Point(6, 76);
            this.AddParametr_etykieta_label.Name = "AddParametr_etykieta_label";
            this.AddParametr_etykieta_label.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.AddParametr_etykieta_label.Size = new System.Drawing.Size(168, 17);
            this.AddParametr_etykieta_label.TabIndex = 3;
            this.AddParametr_etykieta_label.Text = "Rozmiar Kreatora";
            // 
            // RozmiarPanelaTypow_textbox
            // 
            this.RozmiarPanelaTypow_textbox.Location = new System.Drawing.Point(180, 152);
            this.RozmiarPanelaTypow_textbox.Name = "RozmiarPanelaTypow_textbox";
            this.RozmiarPanelaTypow_textbox.Size = new System.Drawing.Size(176, 20);
            this.RozmiarPanelaTypow_textbox.TabIndex = 6;
            // 
            // RozmiarKontrolekmName_textbox
            // 
            this.RozmiarKontrolekmName_textbox.Location = new System.Drawing.Point(180, 126);
            this.RozmiarKontrolekmName_textbox.Name = "RozmiarKontrolekmName_textbox";
            this.RozmiarKontrolekmName_textbox.Size = new System.Drawing.Size(176, 20);
            this.RozmiarKontrolekmName_textbox.TabIndex = 5;
            // 
            // RozmiarBitmap2_textbox
            // 
            this.RozmiarBitmap2_textbox.Location = new System.Drawing.Point(270, 178);
            this.RozmiarBitmap2_textbox.Name = "RozmiarBitmap2_textbox";
            this.RozmiarBitmap2_textbox.Size = new System.Drawing.Size(84, 20);
            this.RozmiarBitmap2_textbox.TabIndex = 7;
            // 
            // RozmiarBitmap_textbox
            // 
            this.RozmiarBitmap_textbox.Location = new System.Drawing.Point(180, 178);
            this.RozmiarBitmap_textbox.Name = "RozmiarBitmap_textbox";
            this.RozmiarBitmap_textbox.Size = new System.Drawing.Size(84, 20);
            this.RozmiarBitmap_textbox.TabIndex = 7;
            // 
            // RozmiarLabela_textbox
            // 
            this.RozmiarLabela_textbox.Location = new System.Drawing.Point(180, 99);
            this.RozmiarLabela_textbox.Name = "RozmiarLabela_textbox";
            this.RozmiarLabela_textbox.Size = new System.Drawing.Size(176, 20);
            this.RozmiarLabela_textbox.TabIndex = 4;
            // 
            // RozmiarKreatora2_textbox
            // 
            this.RozmiarKreatora2_textbox.Location = new System.Drawing.Point(272, 73);
            this.RozmiarKreatora2_textbox.Name = "RozmiarKreatora2_textbox";
            this.RozmiarKreatora2_textbox.Size = new System.Drawing.Size(84, 20);
            this.RozmiarKreatora2_textbox.TabIndex = 3;
            // 
            // RozmiarKreatora_textbox
            // 
            this.RozmiarKreatora_textbox.Location = new System.Drawing.Point(180, 73);
            this.RozmiarKreatora_textbox.Name = "RozmiarKreatora_textbox";
            this.RozmiarKreatora_textbox.Size = new System.Drawing.Size(84, 20);
            this.RozmiarKreatora_textbox.TabIndex = 3;
            // 
            // AddParametr_wpisIni_label
            // 
            this.AddParametr_wpisIni_label.Location = new System.Drawing.Point(6, 50);
            this.AddParametr_wpisIni_label.Name = "AddParametr_wpisIni_label";
            this.AddParametr_wpisIni_label.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.AddParametr_wpisIni_label.Size = new System.Drawing.Size(168, 17);
            this.AddParametr_wpisIni_label.TabIndex = 3;
            this.AddParametr_wpisIni_label.Text = "Nazwa Kreatora";
            // 
            // nazwaKreatora_textbox
            // 
            this.nazwaKreatora_textbox.Location = new System.Drawing.Point(180, 47);
            this.nazwaKreatora_textbox.Name = "nazwaKreatora_textbox";
            this.nazwaKreatora_textbox.Size = new System.Drawing.Size(176, 20);
            this.nazwaKreatora_textbox.TabIndex = 2;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(201, 243);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 16;
            this.button2.Text = "Anuluj";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // TypeDefBtnClose
            // 
            this.TypeDefBtnClose.Location = new System.Drawing.Point(120, 243);
            this.TypeDefBtnClose.Name = "TypeDefBtnClose";
            this.TypeDefBtnClose.Size = new System.Drawing.Size(75, 23);
            this.TypeDefBtnClose.TabIndex = 14;
            this.TypeDefBtnClose.Text = "Zapisz";
            this.TypeDefBtnClose.UseVisualStyleBackColor = true;
            this.TypeDefBtnClose.Click += new System.EventHandler(this.TypeDefBtnClose_Click);
            // 
            // Ustawienia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 278);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.TypeDefBtnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Ustawienia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ustawienia";
            this.Load += new System.EventHandler(this.Ustawienia_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label AddParametr_etykieta_label;
        private System.Windows.Forms.TextBox RozmiarPanelaTypow_textbox;
        private System.Windows.Forms.TextBox RozmiarKontrolekmName_textbox;
        private System.Windows.Forms.TextBox RozmiarBitmap_textbox;
        private System.Windows.Forms.TextBox RozmiarLabela_textbox;
        private System.Windows.Forms.TextBox RozmiarKreatora_textbox;
        private System.Windows.Forms.Label AddParametr_wpisIni_label;
        private System.Windows.Forms.TextBox nazwaKreatora_textbox;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button TypeDefBtnClose;
        private System.Windows.Forms.ComboBox jednostka_combo;
        private System.Windows.Forms.Label AddParametr_typParametru_labe;
        private System.Windows.Forms.TextBox RozmiarBitmap2_textbox;
        private System.Windows.Forms.TextBox RozmiarKreatora2_textbox;
    }
}
