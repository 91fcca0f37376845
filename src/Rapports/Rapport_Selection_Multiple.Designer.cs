namespace Tools.Rapports
{
    partial class Rapport_Selection_Multiple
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
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.En_TeteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Donneurs_OrdresBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Rapport = new Microsoft.Reporting.WinForms.ReportViewer();
            this.B_Imprimer = new System.Windows.Forms.Button();
            this.B_Quitter = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.En_TeteBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Donneurs_OrdresBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // En_TeteBindingSource
            // 
            this.En_TeteBindingSource.DataMember = "En_Tete";
            // 
            // Donneurs_OrdresBindingSource
            // 
            this.Donneurs_OrdresBindingSource.DataMember = "Donneurs_Ordres";
            // 
            // Rapport
            // 
            reportDataSource1.Name = "En_Tete";
            reportDataSource1.Value = this.En_TeteBindingSource;
            reportDataSource2.Name = "Donneurs_Ordres";
            reportDataSource2.Value = this.Donneurs_OrdresBindingSource;
            this.Rapport.LocalReport.DataSources.Add(reportDataSource1);
            this.Rapport.LocalReport.DataSources.Add(reportDataSource2);
            this.Rapport.LocalReport.ReportEmbeddedResource = "Tools.Rapports.Seconde_Page_Sepa.rdlc";
            this.Rapport.Location = new System.Drawing.Point(12, 12);
            this.Rapport.Name = "Rapport";
            this.Rapport.Size = new System.Drawing.Size(769, 557);
            this.Rapport.TabIndex = 0;
            this.Rapport.Load += new System.EventHandler(this.Rapport_Load);
            // 
            // B_Imprimer
            // 
            this.B_Imprimer.Image = global::Tools.Properties.Resources.imprimer_2_16x16;
            this.B_Imprimer.Location = new System.Drawing.Point(793, 76);
            this.B_Imprimer.Name = "B_Imprimer";
            this.B_Imprimer.Size = new System.Drawing.Size(36, 26);
            this.B_Imprimer.TabIndex = 19;
            this.B_Imprimer.UseVisualStyleBackColor = true;
            this.B_Imprimer.Click += new System.EventHandler(this.B_Imprimer_Click);
            // 
            // B_Quitter
            // 
            this.B_Quitter.Image = global::Tools.Properties.Resources.Pb_close;
            this.B_Quitter.Location = new System.Drawing.Point(793, 498);
            this.B_Quitter.Name = "B_Quitter";
            this.B_Quitter.Size = new System.Drawing.Size(36, 26);
            this.B_Quitter.TabIndex = 20;
            this.B_Quitter.UseVisualStyleBackColor = true;
            this.B_Quitter.Click += new System.EventHandler(this.B_Quitter_Click);
            // 
            // Rapport_Selection_Multiple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(841, 594);
            this.Controls.Add(this.B_Quitter);
            this.Controls.Add(this.B_Imprimer);
            this.Controls.Add(this.Rapport);
            this.Name = "Rapport_Selection_Multiple";
            this.Text = "Rapport_Selection_Multiple";
            this.Load += new System.EventHandler(this.Rapport_Selection_Multiple_Load);
            ((System.ComponentModel.ISupportInitialize)(this.En_TeteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Donneurs_OrdresBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private Microsoft.Reporting.WinForms.ReportViewer Rapport;
        private System.Windows.Forms.BindingSource En_TeteBindingSource;
        private System.Windows.Forms.BindingSource Donneurs_OrdresBindingSource;
        private System.Windows.Forms.Button B_Imprimer;
        private System.Windows.Forms.Button B_Quitter;
    }
}
