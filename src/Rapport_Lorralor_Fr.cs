/*
 * Shows a Lorralor ordering party across two report viewers, reading its data from the open
 * Frm_Lorralor window. InitializeComponent binds the same ordering-party binding source under a
 * different dataset name in each viewer and adds one control-totals data source to both, so a
 * single set of binding sources feeds both reports. On Load, the selected ordering party, the
 * beneficiaries sorted by name and the first control-totals record are bound, and each viewer gets
 * the language and file-name parameters before its refresh.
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

    public class Rapport_Lorralor_Fr : Form
    {
        private string Langue;
        private IContainer components;
        private ReportViewer Rapport_1;
        private BindingSource Donneurs_Ordres_LorralorBindingSource;
        private BindingSource Beneficiaires_LorralorBindingSource;
        private BindingSource Donnees_Controles_LorralorBindingSource;
        private ReportViewer Rapport_2;
        private Button B_Quitter;
        private Button B_Imprimer;
        private Button button1;
        private Frm_Lorralor Frm_Lorralor = new Frm_Lorralor("", "");

        public Rapport_Lorralor_Fr()
        {
            // The last open form named "Frm_Lorralor" wins; if none is open, the blank instance from
            // the field stays and Langue remains null.
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "Frm_Lorralor")
                {
                    this.Frm_Lorralor = (Frm_Lorralor) form;
                    this.Langue = this.Frm_Lorralor.Langue;
                }
            }
            this.InitializeComponent();
        }

        private void B_Imprimer_Click(object sender, EventArgs e)
        {
            this.Rapport_1.PrintDialog();
        }

        private void B_Quitter_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Prints the second viewer, which is given the ordering party and control totals but no
        /// beneficiaries.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Rapport_2.PrintDialog();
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
        /// Rapport_2 receives only the ordering-party and control-totals sources, so its embedded
        /// rdlc is given no beneficiary dataset; each source name is matched against the datasets
        /// declared in the rdlc.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource dataSource = new ReportDataSource();
            ReportDataSource item = new ReportDataSource();
            ReportDataSource source = new ReportDataSource();
            ReportDataSource source2 = new ReportDataSource();
            this.Donneurs_Ordres_LorralorBindingSource = new BindingSource(this.components);
            this.Beneficiaires_LorralorBindingSource = new BindingSource(this.components);
            this.Donnees_Controles_LorralorBindingSource = new BindingSource(this.components);
            this.Rapport_1 = new ReportViewer();
            this.Rapport_2 = new ReportViewer();
            this.button1 = new Button();
            this.B_Imprimer = new Button();
            this.B_Quitter = new Button();
            ((ISupportInitialize) this.Donneurs_Ordres_LorralorBindingSource).BeginInit();
            ((ISupportInitialize) this.Beneficiaires_LorralorBindingSource).BeginInit();
            ((ISupportInitialize) this.Donnees_Controles_LorralorBindingSource).BeginInit();
            base.SuspendLayout();
            this.Donneurs_Ordres_LorralorBindingSource.DataMember = "Donneurs_Ordres_Lorralor";
            dataSource.Name = "Donneurs_Ordres_Lorralor";
            dataSource.Value = this.Donneurs_Ordres_LorralorBindingSource;
            item.Name = "Beneficiaires_Lorralor";
            item.Value = this.Beneficiaires_LorralorBindingSource;
            source.Name = "Donnees_Controles_Lorralor";
            source.Value = this.Donnees_Controles_LorralorBindingSource;
            this.Rapport_1.LocalReport.DataSources.Add(dataSource);
            this.Rapport_1.LocalReport.DataSources.Add(item);
            this.Rapport_1.LocalReport.DataSources.Add(source);
            this.Rapport_1.LocalReport.ReportEmbeddedResource = "Tools.Rapports.Rapport_Lorralor_Fr.rdlc";
            this.Rapport_1.Location = new Point(12, 12);
            this.Rapport_1.Name = "Rapport_1";
            this.Rapport_1.Size = new Size(0x317, 0x14c);
            this.Rapport_1.TabIndex = 0;
            source2.Name = "Donneur_Ordres_Lorralor";
            source2.Value = this.Donneurs_Ordres_LorralorBindingSource;
            this.Rapport_2.LocalReport.DataSources.Add(source2);
            this.Rapport_2.LocalReport.DataSources.Add(source);
            this.Rapport_2.LocalReport.ReportEmbeddedResource = "Tools.Rapports.Seconde_Page_Lorralor.rdlc";
            this.Rapport_2.Location = new Point(12, 350);
            this.Rapport_2.Name = "Rapport_2";
            this.Rapport_2.Size = new Size(0x317, 0xe4);
            this.Rapport_2.TabIndex = 1;
            this.button1.Image = Properties.Resources.imprimer_2_16x16;
            this.button1.Location = new Point(0x329, 350);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x24, 0x1a);
            this.button1.TabIndex = 13;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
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
            base.Controls.Add(this.button1);
            base.Controls.Add(this.B_Imprimer);
            base.Controls.Add(this.B_Quitter);
            base.Controls.Add(this.Rapport_2);
            base.Controls.Add(this.Rapport_1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Rapport_Lorralor_Fr";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rapport";
            base.Load += new EventHandler(this.Rapport_Lorralor_Load);
            ((ISupportInitialize) this.Donneurs_Ordres_LorralorBindingSource).EndInit();
            ((ISupportInitialize) this.Beneficiaires_LorralorBindingSource).EndInit();
            ((ISupportInitialize) this.Donnees_Controles_LorralorBindingSource).EndInit();
            base.ResumeLayout(false);
        }

        private void Rapport_Lorralor_Load(object sender, EventArgs e)
        {
            List<Donneurs_Ordres_Lorralor> dataSource = new List<Donneurs_Ordres_Lorralor>();
            List<Beneficiaires_Lorralor> list2 = new List<Beneficiaires_Lorralor>();
            List<Donnees_Controles_Lorralor> list3 = new List<Donnees_Controles_Lorralor>();
            new BindingSource();
            // The grid must be bound to a BindingSource whose DataSource is a List of this type;
            // the outer BindingSource only hands that source back for the cast, and the as gives
            // null for any other list type.
            dataSource = ((BindingSource) new BindingSource { DataSource = this.Frm_Lorralor.Dgv_Donneurs_Odres.DataSource }.DataSource).DataSource as List<Donneurs_Ordres_Lorralor>;
            new BindingSource { 
                DataSource = this.Frm_Lorralor.Dgv_Donnees_Controle.DataSource
            };
            // The control-totals grid is bound to the List itself, so its DataSource is cast
            // directly; any other source type throws.
            list3 = (List<Donnees_Controles_Lorralor>) this.Frm_Lorralor.Dgv_Donnees_Controle.DataSource;
            ReportParameter rpt_LANGUE = new ReportParameter("Param_Langue", this.Langue);
            string nom_du_fichier = this.Frm_Lorralor.Fichier_Lorralor;
            try
            {
                // FileInfo.Name keeps only the last path segment, so "lots\envoi.txt" becomes
                // "envoi.txt"; a null, empty or malformed path throws and the file name falls back
                // to an empty string.
                nom_du_fichier = new FileInfo(nom_du_fichier).Name;
            }
            catch
            {
                nom_du_fichier = "";
            }
            ReportParameter param3 = new ReportParameter("Nom_Fichier", nom_du_fichier);
            list2 = ((BindingSource) new BindingSource { DataSource = this.Frm_Lorralor.Dgv_Beneficiaires.DataSource }.DataSource).DataSource as List<Beneficiaires_Lorralor>;
            // The grid row index is used directly as the list index, which matches only while the
            // grid shows the list in its own order; a null CurrentRow throws here.
            int index = this.Frm_Lorralor.Dgv_Donneurs_Odres.CurrentRow.Index;
            // OrderBy and ToList build a new sorted list for the report, leaving the grid's list
            // in its own order.
            list2 = list2.OrderBy(nom => nom.Nom_Beneficiaire).ToList<Beneficiaires_Lorralor>();
            this.Donneurs_Ordres_LorralorBindingSource.DataSource = dataSource[index];
            this.Beneficiaires_LorralorBindingSource.DataSource = list2;
            // Only the first control-totals record is bound, and an empty list throws.
            this.Donnees_Controles_LorralorBindingSource.DataSource = list3[0];
            this.Rapport_1.LocalReport.SetParameters(rpt_LANGUE);
            this.Rapport_1.LocalReport.SetParameters(param3);
            this.Rapport_1.RefreshReport();
            // The second viewer gets the same language and file name, so both reports render with
            // matching parameters.
            this.Rapport_2.LocalReport.SetParameters(rpt_LANGUE);
            this.Rapport_2.LocalReport.SetParameters(param3);
            this.Donneurs_Ordres_LorralorBindingSource.DataSource = dataSource[index];
            this.Beneficiaires_LorralorBindingSource.DataSource = list2;
            this.Donnees_Controles_LorralorBindingSource.DataSource = list3[0];
            this.Rapport_2.RefreshReport();
        }
    }
}
