/*
 * Shows one foreign ordering party as a report, taking all its data from the open
 * Frm_Lorralor_Etranger window. The constructor finds that window before InitializeComponent
 * registers three typed binding sources under dataset names that must match those in the embedded
 * rdlc definition. On Load, the selected ordering party, the beneficiaries sorted by name and the
 * first control-totals record are bound, and three parameters are set before the report is
 * refreshed.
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
    /// Print preview of the selected foreign ordering party, its beneficiaries and control totals,
    /// read from the open Frm_Lorralor_Etranger on load.
    /// </summary>
    public class Rapport_Lorralor_Etranger : Form
    {
        private string Langue;
        private IContainer components;
        private ReportViewer Rapport_1;
        private Button B_Imprimer;
        private BindingSource Donneurs_Ordres_Lorralor_EtrangerBindingSource;
        private BindingSource Beneficiaires_Lorralor_EtrangerBindingSource;
        private BindingSource Donnees_Controles_Lorralor_EtrangerBindingSource;
        private Frm_Lorralor_Etranger Frm_Lorralor = new Frm_Lorralor_Etranger("", "");

        public Rapport_Lorralor_Etranger()
        {
            // The last open form named "Frm_Lorralor_Etranger" wins; if none is open, the blank
            // instance from the field stays and Langue remains null.
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == "Frm_Lorralor_Etranger")
                {
                    this.Frm_Lorralor = (Frm_Lorralor_Etranger) form;
                    this.Langue = this.Frm_Lorralor.Langue;
                }
            }
            this.InitializeComponent();
        }

        private void B_Imprimer_Click(object sender, EventArgs e)
        {
            this.Rapport_1.PrintDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource dataSource = new ReportDataSource();
            ReportDataSource item = new ReportDataSource();
            ReportDataSource source = new ReportDataSource();
            this.Donneurs_Ordres_Lorralor_EtrangerBindingSource = new BindingSource(this.components);
            this.Beneficiaires_Lorralor_EtrangerBindingSource = new BindingSource(this.components);
            this.Donnees_Controles_Lorralor_EtrangerBindingSource = new BindingSource(this.components);
            this.Rapport_1 = new ReportViewer();
            this.B_Imprimer = new Button();
            ((ISupportInitialize) this.Donneurs_Ordres_Lorralor_EtrangerBindingSource).BeginInit();
            ((ISupportInitialize) this.Beneficiaires_Lorralor_EtrangerBindingSource).BeginInit();
            ((ISupportInitialize) this.Donnees_Controles_Lorralor_EtrangerBindingSource).BeginInit();
            base.SuspendLayout();
            this.Donneurs_Ordres_Lorralor_EtrangerBindingSource.DataSource = typeof(Donneurs_Ordres_Lorralor_Etranger);
            this.Beneficiaires_Lorralor_EtrangerBindingSource.DataSource = typeof(Beneficiaires_Lorralor_Etranger);
            this.Donnees_Controles_Lorralor_EtrangerBindingSource.DataSource = typeof(Donnees_Controles_Lorralor_Etranger);
            dataSource.Name = "Donneurs_Ordres_Lorralor_Etranger";
            dataSource.Value = this.Donneurs_Ordres_Lorralor_EtrangerBindingSource;
            item.Name = "Beneficiaires_Lorralor_Etranger";
            item.Value = this.Beneficiaires_Lorralor_EtrangerBindingSource;
            source.Name = "Donnees_Controles_Lorralor_Etranger";
            source.Value = this.Donnees_Controles_Lorralor_EtrangerBindingSource;
            this.Rapport_1.LocalReport.DataSources.Add(dataSource);
            this.Rapport_1.LocalReport.DataSources.Add(item);
            this.Rapport_1.LocalReport.DataSources.Add(source);
            this.Rapport_1.LocalReport.ReportEmbeddedResource = "Tools.Rapports.Rapport_Lorralor_Etranger.rdlc";
            this.Rapport_1.Location = new Point(12, 12);
            this.Rapport_1.Name = "Rapport_1";
            this.Rapport_1.Size = new Size(0x317, 570);
            this.Rapport_1.TabIndex = 0;
            this.B_Imprimer.Image = Properties.Resources.imprimer_2_16x16;
            this.B_Imprimer.Location = new Point(0x329, 12);
            this.B_Imprimer.Name = "B_Imprimer";
            this.B_Imprimer.Size = new Size(0x24, 0x1a);
            this.B_Imprimer.TabIndex = 13;
            this.B_Imprimer.UseVisualStyleBackColor = true;
            this.B_Imprimer.Click += new EventHandler(this.B_Imprimer_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x353, 0x25c);
            base.Controls.Add(this.B_Imprimer);
            base.Controls.Add(this.Rapport_1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Rapport_Lorralor_Etranger";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rapport";
            base.Load += new EventHandler(this.Rapport_Lorralor_Etranger_Load);
            ((ISupportInitialize) this.Donneurs_Ordres_Lorralor_EtrangerBindingSource).EndInit();
            ((ISupportInitialize) this.Beneficiaires_Lorralor_EtrangerBindingSource).EndInit();
            ((ISupportInitialize) this.Donnees_Controles_Lorralor_EtrangerBindingSource).EndInit();
            base.ResumeLayout(false);
        }

        private void Rapport_Lorralor_Etranger_Load(object sender, EventArgs e)
        {
            List<Donneurs_Ordres_Lorralor_Etranger> dataSource = new List<Donneurs_Ordres_Lorralor_Etranger>();
            List<Beneficiaires_Lorralor_Etranger> list2 = new List<Beneficiaires_Lorralor_Etranger>();
            List<Donnees_Controles_Lorralor_Etranger> list3 = new List<Donnees_Controles_Lorralor_Etranger>();
            new BindingSource();
            // The grid must be bound to a BindingSource whose DataSource is a List of this type;
            // the outer BindingSource only hands that source back for the cast, and the as gives
            // null for any other list type.
            dataSource = ((BindingSource) new BindingSource { DataSource = this.Frm_Lorralor.Dgv_Donneurs_Odres.DataSource }.DataSource).DataSource as List<Donneurs_Ordres_Lorralor_Etranger>;
            ReportParameter rpt_LANGUE = new ReportParameter("Param_Langue", this.Langue);
            string nom_du_fichier = this.Frm_Lorralor.Fichier_Lorralor;
            // FileInfo.Name keeps only the last path segment, so "lots\envoi.txt" becomes
            // "envoi.txt"; a null, empty or malformed path throws and the parameter falls back to
            // an empty string.
            try
            {
                nom_du_fichier = new FileInfo(nom_du_fichier).Name;
            }
            catch
            {
                nom_du_fichier = "";
            }
            ReportParameter param3 = new ReportParameter("Nom_Fichier", nom_du_fichier);
            // The creation date is taken from the first ordering party, not the selected one, so
            // the list must hold at least one row.
            ReportParameter param4 = new ReportParameter("Date_Creation", dataSource[0].Date_Creation.ToShortDateString().ToString());
            list2 = ((BindingSource) new BindingSource { DataSource = this.Frm_Lorralor.Dgv_Beneficiaires.DataSource }.DataSource).DataSource as List<Beneficiaires_Lorralor_Etranger>;
            new BindingSource { 
                DataSource = this.Frm_Lorralor.Dgv_Donnees_Controle.DataSource
            };
            list3 = (List<Donnees_Controles_Lorralor_Etranger>) this.Frm_Lorralor.Dgv_Donnees_Controle.DataSource;
            // OrderBy and ToList build a new list, so only the report sees the beneficiaries
            // sorted by name; the grid's own list keeps its order.
            list2 = list2.OrderBy(nom => nom.Nom_Beneficaire_Type06).ToList<Beneficiaires_Lorralor_Etranger>();
            // The grid row index is used directly as the list index, which matches only while the
            // grid shows the list in its own order; a null CurrentRow throws here.
            int index = this.Frm_Lorralor.Dgv_Donneurs_Odres.CurrentRow.Index;
            this.Donneurs_Ordres_Lorralor_EtrangerBindingSource.DataSource = dataSource[index];
            this.Beneficiaires_Lorralor_EtrangerBindingSource.DataSource = list2;
            // Only the first control-totals record reaches the report, and an empty list throws.
            this.Donnees_Controles_Lorralor_EtrangerBindingSource.DataSource = list3[0];
            this.Rapport_1.LocalReport.SetParameters(rpt_LANGUE);
            this.Rapport_1.LocalReport.SetParameters(param3);
            this.Rapport_1.LocalReport.SetParameters(param4);
            this.Rapport_1.RefreshReport();
        }
    }
}
