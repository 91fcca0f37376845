/*
 * Shows an embedded RDLC report in a fixed-size dialog, using data taken from the open Tools form.
 * The constructor finds that form and reads its language. On Load, the form reads the three grid
 * sources and takes the first header row and the selected ordering-party row. It sorts the
 * beneficiaries by Name, sets two report parameters, and refreshes the viewer.
 */
namespace Tools
{
    using Microsoft.Reporting.WinForms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Rapport du donneur d'ordres SEPA courant : l'en-tête, le donneur d'ordres et ses
    /// bénéficiaires.
    /// </summary>
    public class Rapport_Lorralor_Sepa : Form
    {
        private string Langue;
        private IContainer components;
        private ReportViewer Rapport;
        private BindingSource En_TeteBindingSource;
        private BindingSource Donneurs_OrdresBindingSource;
        private BindingSource BeneficiairesBindingSource;
        private Button B_Quitter;
        private Button B_Imprimer;
        /// <summary>
        /// Stays this fresh instance, with Langue left null, when no open form is named Tools.
        /// </summary>
        private Tools Frm_Tools = new Tools("", "");

        public Rapport_Lorralor_Sepa()
        {
            // The last open form named "Tools" wins.
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "Tools")
                {
                    this.Frm_Tools = (Tools) form;
                    this.Langue = this.Frm_Tools.Langue;
                }
            }
            this.InitializeComponent();
        }

        private void B_Imprimer_Click(object sender, EventArgs e)
        {
            this.Rapport.PrintDialog();
        }

        private void B_Quitter_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each ReportDataSource name must match a dataset name in the embedded report for its
        /// binding source to fill it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource source_En_Tete = new ReportDataSource();
            ReportDataSource source_Donneurs_Ordres = new ReportDataSource();
            ReportDataSource source_Beneficiaires = new ReportDataSource();
            this.En_TeteBindingSource = new BindingSource(this.components);
            this.Donneurs_OrdresBindingSource = new BindingSource(this.components);
            this.BeneficiairesBindingSource = new BindingSource(this.components);
            this.Rapport = new ReportViewer();
            this.B_Imprimer = new Button();
            this.B_Quitter = new Button();
            base.SuspendLayout();
            source_En_Tete.Name = "En_Tete";
            source_En_Tete.Value = this.En_TeteBindingSource;
            source_Donneurs_Ordres.Name = "Donneurs_Ordres";
            source_Donneurs_Ordres.Value = this.Donneurs_OrdresBindingSource;
            source_Beneficiaires.Name = "Beneficiaires";
            source_Beneficiaires.Value = this.BeneficiairesBindingSource;
            this.Rapport.LocalReport.DataSources.Add(source_En_Tete);
            this.Rapport.LocalReport.DataSources.Add(source_Donneurs_Ordres);
            this.Rapport.LocalReport.DataSources.Add(source_Beneficiaires);
            this.Rapport.LocalReport.ReportEmbeddedResource = "Tools.Rapports.Rapport_Lorralor_Sepa.rdlc";
            this.Rapport.Location = new Point(12, 12);
            this.Rapport.Name = "Rapport";
            this.Rapport.Size = new Size(0x317, 0x220);
            this.Rapport.TabIndex = 0;
            this.B_Imprimer.Image = Properties.Resources.imprimer_2_16x16;
            this.B_Imprimer.Location = new Point(0x329, 12);
            this.B_Imprimer.Name = "B_Imprimer";
            this.B_Imprimer.Size = new Size(0x24, 0x1a);
            this.B_Imprimer.TabIndex = 12;
            this.B_Imprimer.UseVisualStyleBackColor = true;
            this.B_Imprimer.Click += new EventHandler(this.B_Imprimer_Click);
            this.B_Quitter.Image = Properties.Resources.Pb_close;
            this.B_Quitter.Location = new Point(0x329, 0x22c);
            this.B_Quitter.Name = "B_Quitter";
            this.B_Quitter.Size = new Size(0x24, 0x1a);
            this.B_Quitter.TabIndex = 11;
            this.B_Quitter.UseVisualStyleBackColor = true;
            this.B_Quitter.Click += new EventHandler(this.B_Quitter_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x353, 0x25c);
            base.Controls.Add(this.B_Imprimer);
            base.Controls.Add(this.B_Quitter);
            base.Controls.Add(this.Rapport);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Rapport_Lorralor_Sepa";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rapport";
            base.Load += new EventHandler(this.Rapport_Lorralor_Sepa_Load);
            base.ResumeLayout(false);
        }

        private void Rapport_Lorralor_Sepa_Load(object sender, EventArgs e)
        {
            // The grids' DataSources are BindingSources over these List types.
            List<Donneurs_Ordres> dataSource = ((BindingSource) this.Frm_Tools.Dgv_Donneurs_Odres.DataSource).DataSource as List<Donneurs_Ordres>;
            List<Beneficiaires> list2 = ((BindingSource) this.Frm_Tools.Dgv_Beneficiaires.DataSource).DataSource as List<Beneficiaires>;
            // This is a direct cast, unlike the two above, because this grid's DataSource is the
            // list itself.
            List<En_Tete> list3 = (List<En_Tete>) this.Frm_Tools.Dgv_En_Tete.DataSource;
            ReportParameter rpt_LANGUE = new ReportParameter("Param_Langue", this.Langue);
            string nom_du_fichier = this.Frm_Tools.Fichier_Xml;
            try
            {
                // FileInfo.Name keeps only the last path segment, so "dir\\a.xml" becomes "a.xml".
                // An invalid or null path throws, and the parameter falls back to "".
                nom_du_fichier = new FileInfo(nom_du_fichier).Name;
            }
            catch
            {
                nom_du_fichier = "";
            }
            ReportParameter param3 = new ReportParameter("Nom_Fichier", nom_du_fichier);
            // Needs a selected row; the row index is applied to the list.
            int index = this.Frm_Tools.Dgv_Donneurs_Odres.CurrentRow.Index;
            // ToList builds a new sorted list, so the grid's own list keeps its order.
            list2 = list2.OrderBy(nom => nom.Name).ToList<Beneficiaires>();
            // Only the first header row is reported. An empty list throws here.
            this.En_TeteBindingSource.DataSource = list3[0];
            this.Donneurs_OrdresBindingSource.DataSource = dataSource[index];
            this.BeneficiairesBindingSource.DataSource = list2;
            this.Rapport.LocalReport.SetParameters(rpt_LANGUE);
            this.Rapport.LocalReport.SetParameters(param3);
            this.Rapport.RefreshReport();
        }
    }
}
