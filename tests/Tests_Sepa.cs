/*
 * Drives the SEPA editor end to end through its MDI window, as a user would, and checks both the
 * grids and the editor's live XML document after each step. Each test runs inside
 * Interface.Executer. It first calls Preparer to build a working folder and then Demarrer to open
 * the window, optionally on a start file. Editeur finds the single editor child. The tests then
 * type into cells with Saisir, invoke named handlers with Interface.Appeler, and read the messages
 * and dialog answers that Interface records or supplies. Chercher and Chercher_Partout run the
 * three search windows through every criterion and operator, leaving each window ready for its "go
 * to" button.
 */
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
        /// <summary>
        /// The pain.001.001.03 namespace, used to read XML files the tests load themselves, such as
        /// an export or a converted CSV, where the editor's own NameSp is not available.
        /// </summary>
        internal static readonly XNamespace Ns = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

        /// <summary>
        /// A fresh current folder holding tools.ini and the named test files, their names in
        /// capitals since the MDI upper-cases a start file's name.
        /// </summary>
        internal static string Preparer(params string[] Fichiers)
        {
            // Later steps rely on the current directory being this folder. Demarrer builds the
            // tools.ini path from it, and a dragged file given by a relative name is resolved
            // against it.
            string Dossier = Interface.Dossier();
            Environment.CurrentDirectory = Dossier;
            // Writes a minimal tools.ini with an empty save directory; language F matches the
            // French messages the tests compare against.
            File.WriteAllLines(Path.Combine(Dossier, "tools.ini"), new[] { "[tools]", "save_directory=", "language=F", "mode_asp=N", "pays=B" });
            foreach (string F in Fichiers)
            {
                // Copies each named file from the Donnees folder beside the test assembly.
                // File.Copy without overwrite throws if the target already exists, so each name
                // may be given only once.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Donnees", F), Path.Combine(Dossier, F.ToUpper()));
            }
            return Dossier;
        }

        internal static Mdi_Application_Tools Demarrer(string Fichier)
        {
            // An empty Fichier opens the window with no file loaded, as the drag-and-drop and help
            // tests do.
            Mdi_Application_Tools Mdi = new Mdi_Application_Tools(Fichier, "", Path.Combine(Environment.CurrentDirectory, "tools.ini"));
            Mdi.Show();
            // Lets pending window work run before the editor is inspected.
            Interface.Attendre();
            return Mdi;
        }

        internal static Tools Editeur(Mdi_Application_Tools Mdi)
        {
            // Single throws unless exactly one Tools child is open, so a test fails early if the
            // start file opened no editor or opened two.
            return Mdi.MdiChildren.OfType<Tools>().Single();
        }

        /// <summary>
        /// Types a text into a cell and leaves it, as the user does; a refused text is then
        /// dropped with Escape.
        /// </summary>
        internal static void Saisir(DataGridView Grille, int Ligne, string Colonne, string Texte)
        {
            Grille.CurrentCell = Grille.Rows[Ligne].Cells[Colonne];
            // Begins editing with the text selected, then writes straight into the editing
            // control, so the grid's own validation runs on EndEdit just as for typed keys.
            Grille.BeginEdit(true);
            Grille.EditingControl.Text = Texte;
            // EndEdit returns false when validation refuses the text. CancelEdit then restores the
            // cell's previous value, and the second EndEdit leaves edit mode so the next Saisir
            // can move the current cell.
            if (!Grille.EndEdit())
            {
                Grille.CancelEdit();
                Grille.EndEdit();
            }
            Interface.Attendre();
        }

        private static XElement Paiement(Tools T, string Id)
        {
            // Finds a payment block by its PmtInfId in the editor's document. Single throws if the
            // id is missing or appears twice.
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
                // The header and amount cells hold numbers, so they are unboxed as double. The
                // employer number is compared as 111L because the boxed type must be long for
                // Assert.Equal to match.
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
                // Builds a FileDrop drag of one path and hands it to the editor's drop handler, as
                // a drop from the file explorer would.
                Action<string> Glisser = F => Interface.Appeler(T, "Tools_DragDrop", T,
                    new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { F }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                // Preparer upper-cased the copied name, so the dropped path uses the .XML
                // extension.
                Glisser(Path.Combine(Dossier, "FOPAI_0881_SANS_NS.XML"));
                Interface.Attendre();
                // Although the file has no default namespace, it is still read: five transactions
                // in the header and three in PMT-B.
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
                XDocument Converti = XDocument.Load(Path.Combine(Dossier, "FOPAI_0881_PAIE.xml"));
                // Amounts come from cents in the CSV and are written with a point. Whole amounts
                // carry no decimals, so 100 appears as "100" and 250.5 as "250.5".
                Assert.Equal(new[] { "100", "250.5" }, Converti.Descendants(Ns + "InstdAmt").Select(E => E.Value));
                Assert.Equal("0123456749", T.Dgv_En_Tete.Rows[0].Cells["Identification"].Value);

                // An empty file with an extension the editor does not handle.
                File.WriteAllText(Path.Combine(Dossier, "NOTES.TXT"), "");
                Glisser(Path.Combine(Dossier, "NOTES.TXT"));
                Interface.Attendre();
                // The refusal shows the wrong-type message, and Fichier_Xml stays empty because no
                // file was loaded.
                Assert.Contains(new Message().GetMessage("FR", "TYPE_FICHIER_INCORRECT"), Interface.Messages.Last());
                Assert.Equal("", T.Fichier_Xml);
            });
        }
        [Fact]
        public void Modifier_En_Tete_Donneur_Et_Beneficiaire_Avec_Leurs_Controles()
        {
            Interface.Executer(() =>
            {
                string Dossier = Preparer("FOPAI_0881_SEPA.xml");
                Mdi_Application_Tools Mdi = Demarrer("FOPAI_0881_SEPA.xml");
                Tools T = Editeur(Mdi);
                XNamespace N = T.NameSp;
                // Kept as a live element: the editor edits the same XDocument in place, so later
                // asserts see the changes without reloading.
                XElement Initiateur = T.Xd_Fichier_Xml.Descendants(N + "InitgPty").Single();

                // En-tête : longueurs et numéro d'entreprise obligatoire
                Saisir(T.Dgv_En_Tete, 0, "Name", new string('A', 71));
                // Three refusals in a row: a 71-character name, a blank company number and a
                // 36-character issuer each add one message. The name in the XML is left as it was.
                Saisir(T.Dgv_En_Tete, 0, "Identification", " ");
                Saisir(T.Dgv_En_Tete, 0, "Emetteur", new string('E', 36));
                Assert.Equal(3, Interface.Messages.Count);
                Assert.Equal("Secretariat Social", Initiateur.Element(N + "Nm").Value);
                Saisir(T.Dgv_En_Tete, 0, "Name", "Nouveau Mandataire");
                // Clearing the issuer removes the Issr element instead of leaving it empty.
                Saisir(T.Dgv_En_Tete, 0, "Emetteur", "");
                Assert.Equal("Nouveau Mandataire", Initiateur.Element(N + "Nm").Value);
                Assert.Null(Initiateur.Descendants(N + "Issr").FirstOrDefault());

                // Donneur d'ordres : IBAN contrôlé, date au format aaaa-mm-jj
                XElement Donneur = Paiement(T, "PMT-A");
                Interface.Messages.Clear();
                // An IBAN with a bad check and a day that does not exist in its month each add a
                // message, for two in all.
                Saisir(T.Dgv_Donneurs_Odres, 0, "Iban", "BE68539007547035");
                Saisir(T.Dgv_Donneurs_Odres, 0, "RequestedExecutionDate", "2026-02-30");
                Assert.Equal(2, Interface.Messages.Count);
                // Lower-case letters are accepted and stored in upper case, as the IBAN assert
                // below shows.
                Saisir(T.Dgv_Donneurs_Odres, 0, "Iban", "be43068999999501");
                Saisir(T.Dgv_Donneurs_Odres, 0, "Bic", "GEBABEBB");
                Saisir(T.Dgv_Donneurs_Odres, 0, "RequestedExecutionDate", "2026-12-20");
                Assert.Equal("BE43068999999501", Donneur.Element(N + "DbtrAcct").Descendants(N + "IBAN").Single().Value);
                Assert.Equal("GEBABEBB", Donneur.Element(N + "DbtrAgt").Descendants(N + "BIC").Single().Value);
                Assert.Equal("2026-12-20", Donneur.Element(N + "ReqdExctnDt").Element(N + "Dt").Value);
                // La priorité est choisie en néerlandais, et gardée au retour au français.
                Interface.Appeler(Mdi, "néerlandaisToolStripMenuItem_Click", Mdi, EventArgs.Empty);
                T.Dgv_Donneurs_Odres.CurrentCell = T.Dgv_Donneurs_Odres.Rows[0].Cells["Col_Priorite"];
                T.Dgv_Donneurs_Odres.BeginEdit(true);
                ComboBox Priorite = (ComboBox)T.Dgv_Donneurs_Odres.EditingControl;
                // La liste de Mono s'ouvre sur le premier choix (HIGH) : l'utilisateur passe par NORM.
                Priorite.SelectedValue = "NORM";
                Priorite.SelectedValue = "HIGH";
                T.Dgv_Donneurs_Odres.EndEdit();
                Assert.Equal("HIGH", Donneur.Descendants(N + "InstrPrty").Single().Value);
                Interface.Appeler(Mdi, "françaisToolStripMenuItem_Click", Mdi, EventArgs.Empty);
                // After switching back to French, the cell still holds the code HIGH and not a
                // translated label.
                Assert.Equal("HIGH", T.Dgv_Donneurs_Odres.Rows[0].Cells["Col_Priorite"].Value);

                // Bénéficiaire : IBAN contrôlé ; un montant tapé avec un point est accepté et les
                // sommes de contrôle du donneur d'ordres et de l'en-tête suivent.
                // Le donneur d'ordres est cliqué sur sa dernière colonne visible, où la flèche
                // droite le garde.
                Interface.Fleche_Droite(T.Dgv_Donneurs_Odres, "CtrlSum");
                // Confirms the arrow key did not move the current payer, so the beneficiary grid
                // still shows PMT-A.
                Assert.Equal("CtrlSum", T.Dgv_Donneurs_Odres.CurrentCell.OwningColumn.Name);
                Interface.Messages.Clear();
                Saisir(T.Dgv_Beneficiaires, 0, "CreditorAccount_Iban", "BE00000000000000");
                // The all-zero Belgian IBAN is refused with one message. The amount typed
                // afterwards adds none, which is why the count is still one below.
                Assert.Single(Interface.Messages);
                Saisir(T.Dgv_Beneficiaires, 0, "CreditorAccount_Iban", "FR1420041010050500013M02606");
                Saisir(T.Dgv_Beneficiaires, 0, "Amount", "112,5");
                Assert.Single(Interface.Messages);
                XElement Transaction = Donneur.Elements(N + "CdtTrfTxInf").First();
                Assert.Equal("FR1420041010050500013M02606", Transaction.Descendants(N + "IBAN").Single().Value);
                Assert.Equal("112.5", Transaction.Descendants(N + "InstdAmt").Single().Value);
                // PMT-A held 100 and 250.5. Replacing 100 with 112.5 gives 112.5 + 250.5 = 363.
                // PMT-B's 50.5 (401 - 350.5) then brings the header to 413.5.
                Assert.Equal("363", Donneur.Element(N + "CtrlSum").Value);
                Assert.Equal("413.5", T.Xd_Fichier_Xml.Descendants(N + "GrpHdr").Single().Element(N + "CtrlSum").Value);

                // Enregistrer écrit la priorité et le montant.
                Interface.Appeler(Mdi, "SaveFile", Mdi, EventArgs.Empty);
                // Saving writes a new file named FOPAI_0881_SEPA#... beside the original. Single
                // checks that exactly one such file exists.
                XDocument Sauve = XDocument.Load(Directory.GetFiles(Dossier, "FOPAI_0881_SEPA#*.xml").Single());
                Assert.Equal("HIGH", Sauve.Descendants(N + "InstrPrty").First().Value);
                // Checks the saved file carries the chosen priority and the edited amount, not
                // only the in-memory document.
                Assert.Equal("112.5", Sauve.Descendants(N + "InstdAmt").First().Value);
            });
        }

        [Fact]
        public void Montant_Tape_Avec_Un_Point_Est_Accepte_Et_Texte_Refuse()
        {
            Interface.Executer(() =>
            {
                Preparer("FOPAI_0881_SEPA.xml");
                Tools T = Editeur(Demarrer("FOPAI_0881_SEPA.xml"));
                XElement Donneur = Paiement(T, "PMT-A");
                // Tapé avec un point, le montant est pris avec une virgule et les sommes suivent.
                Saisir(T.Dgv_Beneficiaires, 1, "Amount", "75.25");
                Assert.Empty(Interface.Messages);
                Assert.Equal(75.25, (double)T.Dgv_Beneficiaires.Rows[1].Cells["Amount"].Value);
                Assert.Equal("175.25", Donneur.Element(T.NameSp + "CtrlSum").Value);
                Assert.Equal("225.75", T.Xd_Fichier_Xml.Descendants(T.NameSp + "GrpHdr").Single().Element(T.NameSp + "CtrlSum").Value);
                // Text that is not a number is refused with one message, and the cell keeps its
                // last accepted value.
                Saisir(T.Dgv_Beneficiaires, 1, "Amount", "douze");
                Assert.Single(Interface.Messages);
                Assert.Equal(75.25, (double)T.Dgv_Beneficiaires.Rows[1].Cells["Amount"].Value);
            });
        }
        [Fact]
        public void Effacer_Beneficiaires_Et_Donneurs_Selectionnes_Recalcule_Les_Totaux()
        {
            Interface.Executer(() =>
            {
                Preparer("FOPAI_0881_SEPA.xml");
                Tools T = Editeur(Demarrer("FOPAI_0881_SEPA.xml"));
                XElement En_Tete = T.Xd_Fichier_Xml.Descendants(T.NameSp + "GrpHdr").Single();
                // Moving to payer row 1 fills the beneficiary grid with PMT-B's three
                // transactions.
                T.Dgv_Donneurs_Odres.CurrentCell = T.Dgv_Donneurs_Odres.Rows[1].Cells["Iban"];
                Interface.Attendre();
                Interface.Appeler(T, "B_Sel_All_Beneficiaires_Click", T, EventArgs.Empty);
                Assert.All(T.Dgv_Beneficiaires.Rows.Cast<DataGridViewRow>(), R => Assert.Equal<object>(true, R.Cells["Selection_Benef"].Value));
                Interface.Appeler(T, "B_Desel_All_Beneficiaires_Click", T, EventArgs.Empty);
                Assert.All(T.Dgv_Beneficiaires.Rows.Cast<DataGridViewRow>(), R => Assert.Equal<object>(false, R.Cells["Selection_Benef"].Value));
                T.Dgv_Beneficiaires.Rows[0].Cells["Selection_Benef"].Value = true;
                T.Dgv_Beneficiaires.Rows[2].Cells["Selection_Benef"].Value = true;

                // Refusée, la question laisse tout en place.
                Interface.Reponses.Enqueue(DialogResult.Cancel);
                T.Effacer_Beneficiaires_Selectionnes();
                Assert.Equal(3, T.Dgv_Beneficiaires.RowCount);

                // With no answer queued the deletion proceeds, as the remaining single row shows.
                T.Effacer_Beneficiaires_Selectionnes();
                Assert.Equal("Janssens", T.Dgv_Beneficiaires.Rows.Cast<DataGridViewRow>().Single().Cells["Name"].Value);
                Assert.Equal(new[] { "111 Trav : 2 Seq : 2" }, Paiement(T, "PMT-B").Descendants(T.NameSp + "EndToEndId").Select(E => E.Value));
                Assert.Equal("1", Paiement(T, "PMT-B").Element(T.NameSp + "NbOfTxs").Value);
                // The control sum may be written with a decimal comma, so it is normalised before
                // comparing.
                Assert.Equal("9.75", Paiement(T, "PMT-B").Element(T.NameSp + "CtrlSum").Value.Replace(",", "."));
                Assert.Equal("3", En_Tete.Element(T.NameSp + "NbOfTxs").Value);
                // The header now counts PMT-A's 2 plus PMT-B's 1 transactions, and sums 350.5 +
                // 9.75 = 360.25.
                Assert.Equal(360.25, (double)T.Dgv_En_Tete.Rows[0].Cells["CtrlSum"].Value);

                Interface.Appeler(T, "B_Sel_All_Donneurs_Ordres_Click", T, EventArgs.Empty);
                Assert.All(T.Dgv_Donneurs_Odres.Rows.Cast<DataGridViewRow>(), R => Assert.Equal<object>(true, R.Cells["Selection"].Value));
                Interface.Appeler(T, "B_Desel_All_Donneurs_Ordres_Click", T, EventArgs.Empty);
                Assert.All(T.Dgv_Donneurs_Odres.Rows.Cast<DataGridViewRow>(), R => Assert.Equal<object>(false, R.Cells["Selection"].Value));
                // Le donneur courant est effacé : la grille montre ensuite les bénéficiaires du suivant.
                T.Dgv_Donneurs_Odres.CurrentCell = T.Dgv_Donneurs_Odres.Rows[0].Cells["Selection"];
                Interface.Attendre();
                T.Dgv_Donneurs_Odres.Rows[0].Cells["Selection"].Value = true;
                Interface.Appeler(T, "B_Effacer_Donneur_Ordre_Click", T, EventArgs.Empty);
                // Deleting PMT-A leaves PMT-B as the only payer, and the beneficiary grid switches
                // to PMT-B's remaining transaction.
                Assert.Equal("PMT-B", T.Dgv_Donneurs_Odres.Rows.Cast<DataGridViewRow>().Single().Cells["PaymentInformationIdentification"].Value);
                Assert.Equal("Janssens", T.Dgv_Beneficiaires.Rows.Cast<DataGridViewRow>().Single().Cells["Name"].Value);
                Assert.Equal(new[] { "PMT-B" }, T.Xd_Fichier_Xml.Descendants(T.NameSp + "PmtInfId").Select(E => E.Value));
                Assert.Equal("1", En_Tete.Element(T.NameSp + "NbOfTxs").Value);
                Assert.Equal(9.75, (double)T.Dgv_En_Tete.Rows[0].Cells["CtrlSum"].Value);
                // Line numbers are renumbered from zero after the deletion.
                Assert.Equal(0, T.Dgv_Donneurs_Odres.Rows[0].Cells["No_Ligne"].Value);
            });
        }

        [Fact]
        public void Exporter_Deplace_Les_Donneurs_Selectionnes_Dans_Un_Nouveau_Fichier()
        {
            Interface.Executer(() =>
            {
                string Dossier = Preparer("FOPAI_0881_SEPA.xml");
                Tools T = Editeur(Demarrer("FOPAI_0881_SEPA.xml"));
                // Le donneur courant est exporté : la grille montre ensuite les bénéficiaires du suivant.
                T.Dgv_Donneurs_Odres.CurrentCell = T.Dgv_Donneurs_Odres.Rows[0].Cells["Selection"];
                T.Dgv_Donneurs_Odres.Rows[0].Cells["Selection"].Value = true;
                // The path the save dialog is to answer with, so the export writes here without a
                // real dialog.
                Interface.Fichier_Dialogue = Path.Combine(Dossier, "EXPORT.xml");
                Interface.Appeler(T, "B_Transferer_Click", T, EventArgs.Empty);

                XDocument Export = XDocument.Load(Path.Combine(Dossier, "EXPORT.xml"));
                Assert.Equal(new[] { "PMT-A" }, Export.Descendants(Ns + "PmtInfId").Select(E => E.Value));
                XElement En_Tete = Export.Descendants(Ns + "GrpHdr").Single();
                // The exported header counts only PMT-A's two transactions and its 350.5 sum.
                Assert.Equal("2", En_Tete.Element(Ns + "NbOfTxs").Value);
                // Parsed with the invariant culture because the file writes the sum with a point.
                Assert.Equal(350.5, double.Parse(En_Tete.Element(Ns + "CtrlSum").Value, System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal(1, T.Dgv_Donneurs_Odres.RowCount);
                Assert.Equal("PMT-B", T.Dgv_Donneurs_Odres.Rows[0].Cells["PaymentInformationIdentification"].Value);
                // After the export, the editor keeps PMT-B, now current, and shows its three
                // beneficiaries.
                Assert.Equal(new object[] { "Peeters", "Janssens", "Durand" }, T.Dgv_Beneficiaires.Rows.Cast<DataGridViewRow>().Select(R => R.Cells["Name"].Value));
                Assert.Contains(new Message().GetMessage("FR", "EXPORT_OK"), Interface.Messages.Last());
            });
        }

        /// <summary>
        /// Sets a search window's criterion, operator and values, then searches; the second value
        /// only when given, so that a range's end stays in the box once hidden, as for a user.
        /// </summary>
        private static int Chercher(Form Recherche, string Critere, string Operateur, string Valeur_1, string Valeur_2 = null)
        {
            ComboBox Criteres = Interface.Champ<ComboBox>(Recherche, "Cb_Criteres");
            // Picks the criterion by its list value. A missing value gives index -1, which clears
            // the selection.
            Criteres.SelectedIndex = Criteres.Items.Cast<System.Web.UI.WebControls.ListItem>().ToList().FindIndex(I => I.Value == Critere);
            ComboBox Operateurs = Interface.Champ<ComboBox>(Recherche, "Cb_Comparaison");
            int Index = Operateurs.Items.Cast<System.Web.UI.WebControls.ListItem>().ToList().FindIndex(I => I.Value == Operateur);
            // A missing operator returns 0 without searching. Callers therefore expect at most one
            // of "compris_entre" and "contient" to produce results.
            if (Index < 0)
            {
                // Ce critère n'offre pas cet opérateur.
                return 0;
            }
            Operateurs.SelectedIndex = Index;
            Interface.Champ<TextBox>(Recherche, "Txt_Critere_1").Text = Valeur_1;
            // The second box is only written when given, so an earlier range end stays in it,
            // hidden, for the next search.
            if (Valeur_2 != null)
                Interface.Champ<TextBox>(Recherche, "Txt_Critere_2").Text = Valeur_2;
            Interface.Champ<Button>(Recherche, "B_Chercher").PerformClick();
            return Interface.Champ<DataGridView>(Recherche, "Dgv_Resultat_Recherche").RowCount;
        }

        /// <summary>
        /// Each criterion finds its value with "=", and within a range or as a part of it (the one
        /// it offers), and every operator runs; returns the window, its last search being the
        /// first criterion's.
        /// </summary>
        private static Form Chercher_Partout(Tools T, string Bouton, string Nom_Fenetre, string[][] Criteres)
        {
            Interface.Appeler(T, Bouton, T, EventArgs.Empty);
            Interface.Attendre();
            // Found by name among the open forms, and Single checks the button opened exactly one
            // such window.
            Form Recherche = Application.OpenForms.Cast<Form>().Single(F => F.Name == Nom_Fenetre);
            // À l'ouverture, le premier critère offre ses six opérateurs, sans doublon.
            Assert.Equal(6, Interface.Champ<ComboBox>(Recherche, "Cb_Comparaison").Items.Count);
            // Walked in reverse so the last search run is for the first criterion, which the
            // caller's "go to" then uses.
            foreach (string[] C in Criteres.Reverse())
            {
                // Each triple is criterion, value and expected count. "=" must return exactly that
                // count, with the criterion named in the failure message.
                Assert.True(Chercher(Recherche, C[0], "=", C[1]) == int.Parse(C[2]), C[0]);
                foreach (string Operateur in new[] { ">", "<", ">=", "<=" })
                {
                    // The ordering operators are only run. Their counts are not checked, but any
                    // error message they raise fails the empty-messages check below.
                    Chercher(Recherche, C[0], Operateur, C[1]);
                }
                int Compris = Chercher(Recherche, C[0], "compris_entre", C[1], C[1]);
                int Contient = Chercher(Recherche, C[0], "contient", C[1]);
                // Whichever of range and "contains" the criterion offers must find at least the
                // expected rows, since the other one returns 0.
                Assert.True(Math.Max(Compris, Contient) >= int.Parse(C[2]), C[0]);
            }
            Assert.Empty(Interface.Messages);
            return Recherche;
        }

        [Fact]
        public void Rechercher_Donneurs_Beneficiaires_Et_Tous_Les_Beneficiaires_Puis_Aller_Vers()
        {
            Interface.Executer(() =>
            {
                Preparer("FOPAI_0881_SEPA.xml");
                Tools T = Editeur(Demarrer("FOPAI_0881_SEPA.xml"));
                Form Recherche = Chercher_Partout(T, "B_Rechercher_Dans_Donneurs_Ordres_Click", "Search_Donneurs_Ordres", new[] {
                    new[] { "identifiant", "PMT-B", "1" }, new[] { "NO_EMPLOYEUR", "111", "2" }, new[] { "dt_execution", "2026-12-15", "2" },
                    new[] { "no_iban", "BE68539007547034", "2" }, new[] { "no_bic", "GKCCBEBB", "2" }, new[] { "nom", "Societe A", "2" },
                    new[] { "no_unique_entreprise", "0123456749", "2" }, new[] { "code_pays", "BE", "2" } });
                // The last search was the identifier PMT-B, so "go to" selects payer row 1. Its
                // three beneficiaries then fill the grid.
                Interface.Champ<Button>(Recherche, "B_Aller_Vers").PerformClick();
                Assert.Equal(1, T.Dgv_Donneurs_Odres.CurrentRow.Index);
                Interface.Attendre();
                Assert.Equal(3, T.Dgv_Beneficiaires.RowCount);

                Recherche = Chercher_Partout(T, "B_Rechercher_Dans_Beneficaires_Click", "Search_Beneficiaires", new[] {
                    new[] { "nom", "Durand", "1" }, new[] { "no_iban", "BE71096123456769", "1" }, new[] { "no_bic", "GEBABEBB", "2" },
                    new[] { "montant", "9,75", "1" }, new[] { "identifiant", "111 Trav : 2 Seq : 2", "1" } });
                Interface.Champ<Button>(Recherche, "B_Aller_Vers").PerformClick();
                // The last search was on the name, which matches beneficiary row 2 of PMT-B.
                Assert.Equal(2, T.Dgv_Beneficiaires.CurrentRow.Index);

                Recherche = Chercher_Partout(T, "B_Rechercher_Dans_Tous_Beneficaires_Click", "Search_All_Beneficiaires", new[] {
                    new[] { "nom", "Martin", "1" }, new[] { "no_iban", "BE71096123456769", "2" }, new[] { "no_bic", "GEBABEBB", "3" },
                    new[] { "montant", "250.5", "1" }, new[] { "identifiant", "111 Trav : 1 Seq : 1", "1" } });
                // Une fin de plage refusée, cachée ensuite, n'arrête plus la recherche par « = ».
                Chercher(Recherche, "montant", "compris_entre", "1", "abc");
                // The "=" search is not blocked by that hidden text, and the message count stays
                // at one.
                Assert.Equal(1, Chercher(Recherche, "montant", "=", "250.5"));
                Assert.Single(Interface.Messages);
                Interface.Champ<Button>(Recherche, "B_Aller_Vers").PerformClick();
                Interface.Attendre();
                // "go to" from the all-beneficiaries window moves both grids: payer row 0 and,
                // within it, beneficiary row 1, which holds 250.5.
                Assert.Equal(0, T.Dgv_Donneurs_Odres.CurrentRow.Index);
                Assert.Equal(1, T.Dgv_Beneficiaires.CurrentRow.Index);
            });
        }

        [Fact]
        public void Rapports_Du_Donneur_Courant_Et_Specifique_Et_Message_Sans_Fichier()
        {
            Interface.Executer(() =>
            {
                Preparer("FOPAI_0881_SEPA.xml");
                Mdi_Application_Tools Mdi = Demarrer("FOPAI_0881_SEPA.xml");
                Tools T = Editeur(Mdi);
                List<string> Rapports = new List<string>();
                // Records each report window's name and viewer text just before it closes, so the
                // report contents can be checked afterwards.
                Interface.Avant_Fermeture = F => Rapports.Add(F.Name + "\n" + Interface.Champ<Microsoft.Reporting.WinForms.ReportViewer>(F, "Rapport").Text);
                Interface.Appeler(Mdi, "B_Rapport_Click", Mdi, EventArgs.Empty);
                Assert.StartsWith("Rapport_Lorralor_Sepa", Rapports[0]);
                Assert.Contains("Nom_Fichier = FOPAI_0881_SEPA.XML", Rapports[0]);
                Assert.Contains("PaymentInformationIdentification : PMT-A", Rapports[0]);
                Assert.Contains("Name : Martin", Rapports[0]);
                Assert.Contains("MessageIdentification : MSG-0001", Rapports[0]);

                // Les deux donneurs partagent BIC, employeur, IBAN et date : le rapport
                // spécifique est offert.
                Assert.True(Interface.Champ<Button>(T, "B_Rapport_Specifique").Visible);
                Interface.Appeler(T, "B_Selection_Specifique", T, EventArgs.Empty);
                Assert.StartsWith("Rapport_Selection_Multiple", Rapports[1]);
                Assert.Contains("NumberOfTransactions : 5", Rapports[1]);

                // Grille défilée de côté (flèche droite jusqu'à la dernière colonne), puis Ouvrir
                // annulé : l'éditeur vide se dessine encore.
                DataGridView Donneurs = T.Dgv_Donneurs_Odres;
                // Walks the current cell through the visible columns in display order, which
                // scrolls the grid sideways.
                foreach (DataGridViewColumn Colonne in Donneurs.Columns.Cast<DataGridViewColumn>().Where(C => C.Visible).OrderBy(C => C.DisplayIndex))
                {
                    Donneurs.CurrentCell = Donneurs.Rows[0].Cells[Colonne.Index];
                    Interface.Attendre();
                }
                // Opening a file with no answer prepared leaves the editor empty.
                T.Selectionner_Fichier();
                // Drawing the scrolled, now empty grid must not throw.
                Donneurs.DrawToBitmap(new System.Drawing.Bitmap(100, 100), new System.Drawing.Rectangle(0, 0, 100, 100));
                Assert.Equal(0, T.Dgv_Donneurs_Odres.RowCount);
                Assert.False(Interface.Champ<Button>(T, "B_Rapport_Specifique").Visible);
                Interface.Appeler(Mdi, "B_Rapport_Click", Mdi, EventArgs.Empty);
                // With no file loaded, the report button shows a message instead of a report, so
                // the report list stays at two.
                Assert.Contains(new Message().GetMessage("FR", "NO_FICHIER_TRT_RAPPORT"), Interface.Messages.Last());
                Assert.Equal(2, Rapports.Count);
            });
        }

        [Fact]
        public void Aide_S_Ouvre_Dans_La_Langue_Choisie()
        {
            Interface.Executer(() =>
            {
                // No files are copied; only tools.ini is needed to start the window.
                Preparer();
                Mdi_Application_Tools Mdi = Demarrer("");
                Interface.Appeler(Mdi, "néerlandaisToolStripMenuItem_Click", Mdi, EventArgs.Empty);
                Interface.Appeler(Mdi, "aideToolStripMenuItem_Click", Mdi, EventArgs.Empty);
                Form Aide = Application.OpenForms.Cast<Form>().Single(F => F.Name == "Aide");
                // The help window's title is the Dutch help text, following the language chosen
                // just before.
                Assert.Equal(new Message().GetMessage("NL", "AIDE"), Aide.Text);
                // La version est celle de la barre de titre.
                Assert.StartsWith("Tools 1.5.0" + Environment.NewLine, Aide.Controls[0].Text);
            });
        }
    }
}
