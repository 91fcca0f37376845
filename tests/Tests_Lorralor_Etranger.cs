using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tools.Tests
{
    public class Tests_Lorralor_Etranger
    {
        private const string Echantillon = "FOPAI_0826_TEST.DAT";

        /// <summary>
        /// Copie l'échantillon dans un dossier neuf, qui devient le dossier courant, et démarre le
        /// MDI avec son nom, comme l'argument file= le fait.
        /// </summary>
        private static Frm_Lorralor_Etranger Demarrer(out Mdi_Application_Tools Mdi)
        {
            string Dossier = Interface.Dossier();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Donnees", Echantillon), Path.Combine(Dossier, Echantillon));
            Environment.CurrentDirectory = Dossier;
            Mdi = new Mdi_Application_Tools(Echantillon, "", "");
            Mdi.Show();
            Interface.Attendre();
            Frm_Lorralor_Etranger Frm = Mdi.MdiChildren.OfType<Frm_Lorralor_Etranger>().Single();
            // Sous Mono, un enfant montré dans le constructeur du MDI, avant le MDI lui-même, reste
            // caché et sans Load; il est montré à nouveau une fois le MDI affiché.
            Frm.Show();
            Frm.Activate();
            Interface.Attendre();
            return Frm;
        }

        [Fact]
        public void Ouvrir_Par_Argument_Montre_Donneurs_Paiements_Et_Controle()
        {
            Interface.Executer(() =>
            {
                Mdi_Application_Tools Mdi;
                Frm_Lorralor_Etranger Frm = Demarrer(out Mdi);
                Assert.Equal(2, Frm.Dgv_Donneurs_Odres.RowCount);
                Assert.Equal(3, Frm.Dgv_Beneficiaires.RowCount);
                Assert.Equal("Montant", Frm.Dgv_Beneficiaires.Columns["Montant_A_Payer_Type01"].HeaderText);
                Donnees_Controles_Lorralor_Etranger Controle = ((System.Collections.Generic.List<Donnees_Controles_Lorralor_Etranger>)Frm.Dgv_Donnees_Controle.DataSource)[0];
                Assert.Equal(3, Controle.Nbr_Ordre_Paiement);
                Assert.Equal(2590.49m, Controle.Montant_Total);
            });
        }
    }
}
