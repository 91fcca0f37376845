namespace Tools
{
    partial class Search_All_Beneficiaires_Lorralor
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Gb_Resultat = new System.Windows.Forms.GroupBox();
            this.l_Val_Nbr_Beneficiaires = new System.Windows.Forms.Label();
            this.l_Nbr_Beneficiaires = new System.Windows.Forms.Label();
            this.B_Aller_Vers = new System.Windows.Forms.Button();
            this.Dgv_Resultat_Recherche = new System.Windows.Forms.DataGridView();
            this.Gb_Criteres_Recherche = new System.Windows.Forms.GroupBox();
            this.B_Chercher = new System.Windows.Forms.Button();
            this.Txt_Critere_2 = new System.Windows.Forms.TextBox();
            this.l_et = new System.Windows.Forms.Label();
            this.Txt_Critere_1 = new System.Windows.Forms.TextBox();
            this.Cb_Comparaison = new System.Windows.Forms.ComboBox();
            this.Cb_Criteres = new System.Windows.Forms.ComboBox();
            this.B_Quitter = new System.Windows.Forms.Button();
            this.Gb_Resultat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_Resultat_Recherche)).BeginInit();
            this.Gb_Criteres_Recherche.SuspendLayout();
            this.SuspendLayout();
            // 
            // Gb_Resultat
            // 
            this.Gb_Resultat.Controls.Add(this.l_Val_Nbr_Beneficiaires);
            this.Gb_Resultat.Controls.Add(this.l_Nbr_Beneficiaires);
            this.Gb_Resultat.Controls.Add(this.B_Aller_Vers);
            this.Gb_Resultat.Controls.Add(this.Dgv_Resultat_Recherche);
            this.Gb_Resultat.Location = new System.Drawing.Point(15, 94);
            this.Gb_Resultat.Name = "Gb_Resultat";
            this.Gb_Resultat.Size = new System.Drawing.Size(837, 250);
            this.Gb_Resultat.TabIndex = 9;
            this.Gb_Resultat.TabStop = false;
            this.Gb_Resultat.Text = "Résultat";
            // 
            // l_Val_Nbr_Beneficiaires
            // 
            this.l_Val_Nbr_Beneficiaires.AutoSize = true;
            this.l_Val_Nbr_Beneficiaires.ForeColor = System.Drawing.Color.SaddleBrown;
            this.l_Val_Nbr_Beneficiaires.Location = new System.Drawing.Point(656, 224);
            this.l_Val_Nbr_Beneficiaires.Name = "l_Val_Nbr_Beneficiaires";
            this.l_Val_Nbr_Beneficiaires.Size = new System.Drawing.Size(28, 13);
            this.l_Val_Nbr_Beneficiaires.TabIndex = 31;
            this.l_Val_Nbr_Beneficiaires.Text = "       ";
            this.l_Val_Nbr_Beneficiaires.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // l_Nbr_Beneficiaires
            // 
            this.l_Nbr_Beneficiaires.AutoSize = true;
            this.l_Nbr_Beneficiaires.ForeColor = System.Drawing.Color.SaddleBrown;
            this.l_Nbr_Beneficiaires.Location = new System.Drawing.Point(481, 224);
            this.l_Nbr_Beneficiaires.Name = "l_Nbr_Beneficiaires";
            this.l_Nbr_Beneficiaires.Size = new System.Drawing.Size(86, 13);
            this.l_Nbr_Beneficiaires.TabIndex = 30;
            this.l_Nbr_Beneficiaires.Text = "Nbr bénéficiaires";
            // 
            // B_Aller_Vers
            // 
            this.B_Aller_Vers.Enabled = false;
            this.B_Aller_Vers.Image = global::Tools.Properties.Resources.crayon_16_16;
            this.B_Aller_Vers.Location = new System.Drawing.Point(795, 182);
            this.B_Aller_Vers.Name = "B_Aller_Vers";
            this.B_Aller_Vers.Size = new System.Drawing.Size(36, 26);
            this.B_Aller_Vers.TabIndex = 2;
            this.B_Aller_Vers.UseVisualStyleBackColor = true;
            this.B_Aller_Vers.Click += new System.EventHandler(this.B_Aller_Vers_Click);
            // 
            // Dgv_Resultat_Recherche
            // 
            this.Dgv_Resultat_Recherche.AllowUserToDeleteRows = false;
            this.Dgv_Resultat_Recherche.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.Dgv_Resultat_Recherche.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Dgv_Resultat_Recherche.DefaultCellStyle = dataGridViewCellStyle2;
            this.Dgv_Resultat_Recherche.Location = new System.Drawing.Point(13, 22);
            this.Dgv_Resultat_Recherche.Name = "Dgv_Resultat_Recherche";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Dgv_Resultat_Recherche.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.Dgv_Resultat_Recherche.Size = new System.Drawing.Size(758, 186);
            this.Dgv_Resultat_Recherche.TabIndex = 1;
            this.Dgv_Resultat_Recherche.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.Dgv_Resultat_Recherche_CellBeginEdit);
            this.Dgv_Resultat_Recherche.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dgv_Resultat_Recherche_CellClick);
            // 
            // Gb_Criteres_Recherche
            // 
            this.Gb_Criteres_Recherche.Controls.Add(this.B_Chercher);
            this.Gb_Criteres_Recherche.Controls.Add(this.Txt_Critere_2);
            this.Gb_Criteres_Recherche.Controls.Add(this.l_et);
            this.Gb_Criteres_Recherche.Controls.Add(this.Txt_Critere_1);
            this.Gb_Criteres_Recherche.Controls.Add(this.Cb_Comparaison);
            this.Gb_Criteres_Recherche.Controls.Add(this.Cb_Criteres);
            this.Gb_Criteres_Recherche.Location = new System.Drawing.Point(15, 7);
            this.Gb_Criteres_Recherche.Name = "Gb_Criteres_Recherche";
            this.Gb_Criteres_Recherche.Size = new System.Drawing.Size(733, 81);
            this.Gb_Criteres_Recherche.TabIndex = 8;
            this.Gb_Criteres_Recherche.TabStop = false;
            this.Gb_Criteres_Recherche.Text = "Critères de recherche ";
            // 
            // B_Chercher
            // 
            this.B_Chercher.Image = global::Tools.Properties.Resources.Pb_retrieve;
            this.B_Chercher.Location = new System.Drawing.Point(637, 27);
            this.B_Chercher.Name = "B_Chercher";
            this.B_Chercher.Size = new System.Drawing.Size(36, 26);
            this.B_Chercher.TabIndex = 5;
            this.B_Chercher.UseVisualStyleBackColor = true;
            this.B_Chercher.Click += new System.EventHandler(this.B_Chercher_Click);
            // 
            // Txt_Critere_2
            // 
            this.Txt_Critere_2.Location = new System.Drawing.Point(471, 31);
            this.Txt_Critere_2.Name = "Txt_Critere_2";
            this.Txt_Critere_2.Size = new System.Drawing.Size(142, 20);
            this.Txt_Critere_2.TabIndex = 4;
            this.Txt_Critere_2.Visible = false;
            // 
            // l_et
            // 
            this.l_et.AutoSize = true;
            this.l_et.Location = new System.Drawing.Point(430, 38);
            this.l_et.Name = "l_et";
            this.l_et.Size = new System.Drawing.Size(19, 13);
            this.l_et.TabIndex = 3;
            this.l_et.Text = "et ";
            this.l_et.Visible = false;
            // 
            // Txt_Critere_1
            // 
            this.Txt_Critere_1.Location = new System.Drawing.Point(263, 30);
            this.Txt_Critere_1.Name = "Txt_Critere_1";
            this.Txt_Critere_1.Size = new System.Drawing.Size(142, 20);
            this.Txt_Critere_1.TabIndex = 2;
            // 
            // Cb_Comparaison
            // 
            this.Cb_Comparaison.BackColor = System.Drawing.SystemColors.Window;
            this.Cb_Comparaison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cb_Comparaison.FormattingEnabled = true;
            this.Cb_Comparaison.Location = new System.Drawing.Point(152, 30);
            this.Cb_Comparaison.Name = "Cb_Comparaison";
            this.Cb_Comparaison.Size = new System.Drawing.Size(96, 21);
            this.Cb_Comparaison.TabIndex = 1;
            this.Cb_Comparaison.SelectedIndexChanged += new System.EventHandler(this.Cb_Comparaison_SelectedIndexChanged);
            // 
            // Cb_Criteres
            // 
            this.Cb_Criteres.BackColor = System.Drawing.SystemColors.Window;
            this.Cb_Criteres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cb_Criteres.FormattingEnabled = true;
            this.Cb_Criteres.Location = new System.Drawing.Point(13, 30);
            this.Cb_Criteres.Name = "Cb_Criteres";
            this.Cb_Criteres.Size = new System.Drawing.Size(121, 21);
            this.Cb_Criteres.TabIndex = 0;
            this.Cb_Criteres.SelectedIndexChanged += new System.EventHandler(this.Cb_Criteres_SelectedIndexChanged);
            // 
            // B_Quitter
            // 
            this.B_Quitter.Image = global::Tools.Properties.Resources.Pb_close;
            this.B_Quitter.Location = new System.Drawing.Point(810, 62);
            this.B_Quitter.Name = "B_Quitter";
            this.B_Quitter.Size = new System.Drawing.Size(36, 26);
            this.B_Quitter.TabIndex = 10;
            this.B_Quitter.UseVisualStyleBackColor = true;
            this.B_Quitter.Click += new System.EventHandler(this.B_Quitter_Click);
            // 
            // Search_All_Beneficiaires_Lorralor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(866, 350);
            this.Controls.Add(this.Gb_Resultat);
            this.Controls.Add(this.Gb_Criteres_Recherche);
            this.Controls.Add(this.B_Quitter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Search_All_Beneficiaires_Lorralor";
            this.Text = "Bénéficiaires";
            this.Load += new System.EventHandler(this.Search_All_Beneficiaires_Lorralor_Load);
            this.Gb_Resultat.ResumeLayout(false);
            this.Gb_Resultat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_Resultat_Recherche)).EndInit();
            this.Gb_Criteres_Recherche.ResumeLayout(false);
            this.Gb_Criteres_Recherche.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox Gb_Resultat;
        private System.Windows.Forms.Label l_Val_Nbr_Beneficiaires;
        private System.Windows.Forms.Label l_Nbr_Beneficiaires;
        private System.Windows.Forms.Button B_Aller_Vers;
        public System.Windows.Forms.DataGridView Dgv_Resultat_Recherche;
        private System.Windows.Forms.GroupBox Gb_Criteres_Recherche;
        private System.Windows.Forms.Button B_Chercher;
        private System.Windows.Forms.TextBox Txt_Critere_2;
        private System.Windows.Forms.Label l_et;
        private System.Windows.Forms.TextBox Txt_Critere_1;
        private System.Windows.Forms.ComboBox Cb_Comparaison;
        private System.Windows.Forms.ComboBox Cb_Criteres;
        private System.Windows.Forms.Button B_Quitter;
    }
}
