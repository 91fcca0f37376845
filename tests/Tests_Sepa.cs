using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// The SEPA editor (Tools), driven as the MDI window and the user drive it.
    /// </summary>
    public class Tests_Sepa
    {
        internal static readonly XNamespace Ns = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

        /// <summary>
        /// A fresh current folder holding tools.ini and the named test files, their names in
        /// capitals since the MDI upper-cases a start file's name.
        /// </summary>
        internal static string Preparer(params string[] Fichiers)
        {
            string Dossier = Interface.Dossier();
            Environment.CurrentDirectory = Dossier;
            File.WriteAllLines(Path.Combine(Dossier, "tools.ini"), new[] { "[tools]", "save_directory=", "language=F", "mode_asp=N", "pays=B" });
            foreach (string F in Fichiers)
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Donnees", F), Path.Combine(Dossier, F.ToUpper()));
            }
            return Dossier;
        }

        internal static Mdi_Application_Tools Demarrer(string Fichier)
        {
            Mdi_Application_Tools Mdi = new Mdi_Application_Tools(Fichier, "", Path.Combine(Environment.CurrentDirectory, "tools.ini"));
            Mdi.Show();
            Interface.Attendre();
            return Mdi;
        }

        internal static Tools Editeur(Mdi_Application_Tools Mdi)
        {
            return Mdi.MdiChildren.OfType<Tools>().Single();
        }

        /// <summary>
        /// Types a text into a cell and leaves it, as the user does; a refused text is then
        /// dropped with Escape.
        /// </summary>
        internal static void Saisir(DataGridView Grille, int Ligne, string Colonne, string Texte)
        {
            Grille.CurrentCell = Grille.Rows[Ligne].Cells[Colonne];
            Grille.BeginEdit(true);
            Grille.EditingControl.Text = Texte;
            if (!Grille.EndEdit())
            {
                Grille.CancelEdit();
                Grille.EndEdit();
            }
            Interface.Attendre();
        }

        private static XElement Paiement(Tools T, string Id)
        {
            return T.Xd_Fichier_Xml.Descendants(T.NameSp + "PmtInf").Single(P => P.Element(T.NameSp + "PmtInfId").Value == Id);
        }

        [Fact]
        public void Demarrer_Avec_Fichier_Sepa_Affiche_En_Tete_Donneurs_Et_Beneficiaires()
        {
            Interface.Executer(() =>
            {
                Preparer("FOPAI_0881_SEPA.xml");
                Tools T = Editeur(Demarrer("FOPAI_0881_SEPA.xml"));
                Assert.Equal(2, T.Dgv_Donneurs_Odres.RowCount);
                Assert.Equal(2, T.Dgv_Beneficiaires.RowCount);
                Assert.Equal(401.0, (double)T.Dgv_En_Tete.Rows[0].Cells["CtrlSum"].Value);
                Assert.Equal("2026-12-15", T.Dgv_Donneurs_Odres.Rows[0].Cells["RequestedExecutionDate"].Value);
                Assert.Equal(111L, T.Dgv_Donneurs_Odres.Rows[0].Cells["No_Employeur"].Value);
                Assert.Equal("NORM", T.Dgv_Donneurs_Odres.Rows[0].Cells["Col_Priorite"].Value);
                Assert.Equal(250.5, (double)T.Dgv_Beneficiaires.Rows[1].Cells["Amount"].Value);
            });
        }

        [Fact]
        public void Ouvrir_Par_Glisser_Fichier_Sans_Espace_De_Noms_Par_Defaut_Csv_Et_Mauvais_Type()
        {
            Interface.Executer(() =>
            {
                string Dossier = Preparer("FOPAI_0881_SANS_NS.xml", "998_PAIE.csv");
                Tools T = Editeur(Demarrer(""));
                Action<string> Glisser = F => Interface.Appeler(T, "Tools_DragDrop", T,
                    new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { F }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                Glisser(Path.Combine(Dossier, "FOPAI_0881_SANS_NS.XML"));
                Interface.Attendre();
                Assert.Equal(5L, T.Dgv_En_Tete.Rows[0].Cells["NumberOfTransactions"].Value);
                Assert.Equal(3, Paiement(T, "PMT-B").Elements(T.NameSp + "CdtTrfTxInf").Count());

                // The CSV becomes a FOPAI_0881_ XML beside it, with amounts from cents.
                Glisser("998_PAIE.CSV");
                Interface.Attendre();
                Assert.True(File.Exists(Path.Combine(Dossier, "FOPAI_0881_PAIE.xml")));
                Assert.Equal(1, T.Dgv_Donneurs_Odres.RowCount);
                Assert.Equal(350.5, (double)T.Dgv_Donneurs_Odres.Rows[0].Cells["CtrlSum"].Value);
                Assert.Equal("2026-12-15", T.Dgv_Donneurs_Odres.Rows[0].Cells["RequestedExecutionDate"].Value);
                Assert.Equal(2, T.Dgv_Beneficiaires.RowCount);

                File.WriteAllText(Path.Combine(Dossier, "NOTES.TXT"), "");
                Glisser(Path.Combine(Dossier, "NOTES.TXT"));
                Interface.Attendre();
                Assert.Contains(new Message().GetMessage("FR", "TYPE_FICHIER_INCORRECT"), Interface.Messages.Last());
                Assert.Equal("", T.Fichier_Xml);
            });
        }
        [Fact]
        public void Modifier_En_Tete_Donneur_Et_Beneficiaire_Avec_Leurs_Controles()
        {
            Interface.Executer(() =>
            {
                Preparer("FOPAI_0881_SEPA.xml");
                Tools T = Editeur(Demarrer("FOPAI_0881_SEPA.xml"));
                XNamespace N = T.NameSp;
                XElement Initiateur = T.Xd_Fichier_Xml.Descendants(N + "InitgPty").Single();

                // En-tête : longueurs et numéro d'entreprise obligatoire
                Saisir(T.Dgv_En_Tete, 0, "Name", new string('A', 71));
                Saisir(T.Dgv_En_Tete, 0, "Identification", " ");
                Saisir(T.Dgv_En_Tete, 0, "Emetteur", new string('E', 36));
                Assert.Equal(3, Interface.Messages.Count);
                Assert.Equal("Secretariat Social", Initiateur.Element(N + "Nm").Value);
                Saisir(T.Dgv_En_Tete, 0, "Name", "Nouveau Mandataire");
                Saisir(T.Dgv_En_Tete, 0, "Emetteur", "");
                Assert.Equal("Nouveau Mandataire", Initiateur.Element(N + "Nm").Value);
                Assert.Null(Initiateur.Descendants(N + "Issr").FirstOrDefault());

                // Donneur d'ordres : IBAN contrôlé, date au format aaaa-mm-jj
                XElement Donneur = Paiement(T, "PMT-A");
                Interface.Messages.Clear();
                Saisir(T.Dgv_Donneurs_Odres, 0, "Iban", "BE68539007547035");
                Saisir(T.Dgv_Donneurs_Odres, 0, "RequestedExecutionDate", "2026-02-30");
                Assert.Equal(2, Interface.Messages.Count);
                Saisir(T.Dgv_Donneurs_Odres, 0, "Iban", "be43068999999501");
                Saisir(T.Dgv_Donneurs_Odres, 0, "Bic", "GEBABEBB");
                Saisir(T.Dgv_Donneurs_Odres, 0, "RequestedExecutionDate", "2026-12-20");
                Assert.Equal("BE43068999999501", Donneur.Element(N + "DbtrAcct").Descendants(N + "IBAN").Single().Value);
                Assert.Equal("GEBABEBB", Donneur.Element(N + "DbtrAgt").Descendants(N + "BIC").Single().Value);
                Assert.Equal("2026-12-20", Donneur.Element(N + "ReqdExctnDt").Element(N + "Dt").Value);

                // Bénéficiaire : IBAN contrôlé ; un montant tapé avec un point est accepté et les
                // sommes de contrôle du donneur d'ordres et de l'en-tête suivent.
                T.Dgv_Donneurs_Odres.CurrentCell = T.Dgv_Donneurs_Odres.Rows[0].Cells["Iban"];
                Interface.Messages.Clear();
                Saisir(T.Dgv_Beneficiaires, 0, "CreditorAccount_Iban", "BE00000000000000");
                Assert.Single(Interface.Messages);
                Saisir(T.Dgv_Beneficiaires, 0, "CreditorAccount_Iban", "FR1420041010050500013M02606");
                Saisir(T.Dgv_Beneficiaires, 0, "Amount", "112,5");
                Assert.Single(Interface.Messages);
                XElement Transaction = Donneur.Elements(N + "CdtTrfTxInf").First();
                Assert.Equal("FR1420041010050500013M02606", Transaction.Descendants(N + "IBAN").Single().Value);
                Assert.Equal("112.5", Transaction.Descendants(N + "InstdAmt").Single().Value);
                Assert.Equal("363", Donneur.Element(N + "CtrlSum").Value);
                Assert.Equal("413.5", T.Xd_Fichier_Xml.Descendants(N + "GrpHdr").Single().Element(N + "CtrlSum").Value);
            });
        }

        [Fact]
        public void Montant_Tape_Avec_Un_Point_Est_Accepte_Et_Texte_Refuse()
        {
            Interface.Executer(() =>
            {
                Preparer("FOPAI_0881_SEPA.xml");
                Tools T = Editeur(Demarrer("FOPAI_0881_SEPA.xml"));
                DataGridView G = T.Dgv_Beneficiaires;
                G.CurrentCell = G.Rows[1].Cells["Amount"];
                G.BeginEdit(true);
                // Mono's grid parses the typed text before CellValidating, so the check is given
                // the typed text directly, as .NET's grid gives it.
                Func<string, DataGridViewCellValidatingEventArgs> Saisie = Texte => (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(
                    typeof(DataGridViewCellValidatingEventArgs), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                    null, new object[] { G.CurrentCell.ColumnIndex, 1, Texte }, null);
                DataGridViewCellValidatingEventArgs Point = Saisie("75.25");
                Interface.Appeler(T, "Dgv_Beneficiaires_CellValidating", G, Point);
                Assert.False(Point.Cancel);
                Assert.Equal(75.25, (double)G.Rows[1].Cells["Amount"].Value);
                DataGridViewCellValidatingEventArgs Texte_Invalide = Saisie("douze");
                Interface.Appeler(T, "Dgv_Beneficiaires_CellValidating", G, Texte_Invalide);
                Assert.True(Texte_Invalide.Cancel);
                Assert.Single(Interface.Messages);
                G.CancelEdit();
            });
        }
    }
}
