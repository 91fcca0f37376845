/*
 * Shows a report for the donor selected in the open main form named "Tools". The constructor finds
 * that form and reads its language; if none is open, the field keeps the blank Tools instance from
 * its initializer and Langue stays null. On load it picks the template, reformats the IBANs of the
 * list returned by Cloner_Liste_Donneurs_Ordres, copies the first header's totals onto the
 * selected donor, binds that donor and header, then refreshes.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Tools.Rapports
{
    public partial class Rapport_Selection_Multiple : Form
    {
        private String Langue;
        public Rapport_Selection_Multiple()
        {
            foreach (Form F in Application.OpenForms)
            {
                if (F.Name == "Tools")
                {
                    Frm_Lorralor = (Tools)F;
                    Langue = Frm_Lorralor.Langue;
                }
            }
            InitializeComponent();
        }
        private Tools Frm_Lorralor = new Tools("", "");
        private void Rapport_Selection_Multiple_Load(object sender, EventArgs e)
        {
            // The France template replaces the designer's default before the parameters are set
            // and the report is refreshed.
            if (Variables_Globales.Pays == "F") { this.Rapport.LocalReport.ReportEmbeddedResource = "Tools.Rapports.Specifique_Page_Sepa_France.rdlc"; }
            String NomFile = Frm_Lorralor.Fichier_Xml;
            // Only the bare file name goes to the report; any exception from FileInfo, such as on
            // a null or invalid path, yields an empty name.
            try
            {
                FileInfo InfoFile = new FileInfo(NomFile);
                NomFile = InfoFile.Name;
            }
            catch { NomFile = ""; }

            ReportParameter Param_Langue = new ReportParameter("Param_Langue", Langue);
            ReportParameter Nom_Fichier = new ReportParameter("Nom_Fichier", NomFile);
            List<Donneurs_Ordres> Liste_Do = new List<Donneurs_Ordres>();
            List<En_Tete> Liste_En_Tete = new List<En_Tete>();
            BindingSource Binding_Do = new BindingSource();
            BindingSource Binding_En_Tete = new BindingSource();

            // The grid row index is reused to index the cloned list, so both must keep the same
            // order.
            int X_Index = Frm_Lorralor.Dgv_Donneurs_Odres.CurrentRow.Index;
            Binding_Do.DataSource = Frm_Lorralor.Dgv_Donneurs_Odres.DataSource;
            Liste_Do = ((BindingSource)Binding_Do.DataSource).DataSource as List<Donneurs_Ordres>;

            Divers Div = new Divers();
            List<Donneurs_Ordres> Liste_Donneurs_ordres = new List<Donneurs_Ordres>();
            Liste_Donneurs_ordres = Div.Cloner_Liste_Donneurs_Ordres(Liste_Do);

            foreach (Donneurs_Ordres _Do in Liste_Donneurs_ordres) { _Do.Iban = Formatter_Iban(_Do.Iban); }

            Binding_En_Tete.DataSource = Frm_Lorralor.Dgv_En_Tete.DataSource;
            Liste_En_Tete = (List<En_Tete>)Frm_Lorralor.Dgv_En_Tete.DataSource;
            // Only the first header row's totals are copied onto the selected donor.
            Liste_Donneurs_ordres[X_Index].CtrlSum = Liste_En_Tete[0].CtrlSum;
            Liste_Donneurs_ordres[X_Index].NumberOfTransactions = Liste_En_Tete[0].NumberOfTransactions;
            Donneurs_OrdresBindingSource.DataSource = Liste_Donneurs_ordres[X_Index];
            En_TeteBindingSource.DataSource = Liste_En_Tete[0];
            Rapport.LocalReport.SetParameters(Param_Langue);
            Rapport.LocalReport.SetParameters(Nom_Fichier);
            Donneurs_OrdresBindingSource.DataSource = Liste_Donneurs_ordres[X_Index];
            En_TeteBindingSource.DataSource = Liste_En_Tete[0];
            this.Rapport.RefreshReport();


        }

        /// <summary>
        /// Adds a space before each group of four characters, the first included: "FR7612345" gives
        /// " FR76 1234 5". An empty IBAN gives "".
        /// </summary>
        private String Formatter_Iban(String Iban)
        {
            String IbanRet = "";
            var Longueur = Iban.Length;
            Int32 K = 0;
            for (K = 0; K < Longueur; K++)
            {
                if (K % 4 == 0) { IbanRet += " "; }
                IbanRet += Iban.Substring(K, 1);
            }
            return IbanRet;

        }

        private void Rapport_Load(object sender, EventArgs e)
        {

        }

        private void B_Quitter_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void B_Imprimer_Click(object sender, EventArgs e)
        {
            this.Rapport.PrintDialog();
        }
    }
}
