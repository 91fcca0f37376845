/*
 * Runs the foreign-transfer editor end to end inside a real MDI window. Each test copies the
 * sample into a new folder, makes that folder the current directory and passes the sample's bare
 * name to the MDI. The tests then drive grids, menu commands and private event handlers through
 * the Interface helpers. Results are read from the lists bound behind the grids rather than from
 * cell text. Messages are matched by looking up the French text for a key among those Interface
 * has captured. Dialog answers and chosen file names are set on Interface before the call that
 * shows the dialog, so the order of setup and call matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tools.Tests
{
    public class Tests_Lorralor_Etranger
    {
        /// <summary>
        /// Name of the sample in the Donnees folder beside the test binaries. Each test folder gets
        /// a copy under this same name, so a relative name reaches the MDI, and the report text and
        /// save names are built from it.
        /// </summary>
        private const string Echantillon = "FOPAI_0826_TEST.DAT";

        private static string Chemin_Echantillon()
        {
            // Always points at the untouched copy under the binaries, never the working copy, so
            // saved or exported bytes can be compared with it after the working copy has changed.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Donnees", Echantillon);
        }

        /// <summary>
        /// Copie l'échantillon dans un dossier neuf, qui devient le dossier courant, et démarre le
        /// MDI avec son nom, comme l'argument file= le fait.
        /// </summary>
        private static Frm_Lorralor_Etranger Demarrer(out Mdi_Application_Tools Mdi)
        {
            // A new folder on each call keeps files written by one test (saves, exports, copies)
            // out of another. Setting the current directory is what lets the bare file name given
            // to the MDI resolve.
            string Dossier = Interface.Dossier();
            File.Copy(Chemin_Echantillon(), Path.Combine(Dossier, Echantillon));
            Environment.CurrentDirectory = Dossier;
            Mdi = new Mdi_Application_Tools(Echantillon, "", "");
            Mdi.Show();
            Interface.Attendre();
            // Single throws unless the MDI opened exactly one editor of this type, which is how a
            // failed start shows up here.
            return Mdi.MdiChildren.OfType<Frm_Lorralor_Etranger>().Single();
        }

        /// <summary>
        /// Overload for tests that never call an MDI command.
        /// </summary>
        private static Frm_Lorralor_Etranger Demarrer()
        {
            Mdi_Application_Tools Mdi;
            return Demarrer(out Mdi);
        }

        private static Donnees_Controles_Lorralor_Etranger Controle(Frm_Lorralor_Etranger Frm)
        {
            // The control grid is bound directly to a list whose first item holds the count and
            // total for the ordering party being shown. The editor recomputes these values after
            // edits and deletions, which the tests assert through this item.
            return ((List<Donnees_Controles_Lorralor_Etranger>)Frm.Dgv_Donnees_Controle.DataSource)[0];
        }

        private static List<Beneficiaires_Lorralor_Etranger> Paiements(Frm_Lorralor_Etranger Frm)
        {
            // The payment grid is bound through a BindingSource, so the list is taken from its
            // DataSource. It holds the payments of the current ordering party, which is why its
            // contents change when that party is deleted or another one is selected.
            return (List<Beneficiaires_Lorralor_Etranger>)((BindingSource)Frm.Dgv_Beneficiaires.DataSource).DataSource;
        }

        /// <summary>Tape un texte dans une cellule et la quitte; une saisie refusée est annulée.</summary>
        private static void Saisir(DataGridView Dgv, int Ligne, string Colonne, string Texte)
        {
            // Moving the current cell first makes the edit apply to that cell, and BeginEdit(true)
            // selects its content.
            Dgv.CurrentCell = Dgv[Colonne, Ligne];
            Dgv.BeginEdit(true);
            // A read-only cell never enters edit mode, so nothing is typed and the helper only
            // waits.
            if (Dgv.IsCurrentCellInEditMode)
            {
                Dgv.EditingControl.Text = Texte;
                // EndEdit returns false when validation refuses the text. CancelEdit restores the
                // old value and the second EndEdit leaves edit mode, so the next call to Saisir
                // starts from a committed grid.
                if (!Dgv.EndEdit())
                {
                    Dgv.CancelEdit();
                    Dgv.EndEdit();
                }
            }
            Interface.Attendre();
        }

        private static bool Message_Vu(string Cle)
        {
            // Matching uses the French text of the key, not the key itself, and uses containment
            // because a captured message carries more than that text. Captured messages pile up
            // within a test until cleared, so a match can come from an earlier step.
            string Texte = new Message().GetMessage("FR", Cle);
            return Interface.Messages.Any(M => M.Contains(Texte));
        }

        [Fact]
        public void Ouvrir_Par_Argument_Dialogue_Et_Glisser_Deposer()
        {
            // All UI work in these tests runs inside Interface.Executer.
            Interface.Executer(() =>
            {
                Mdi_Application_Tools Mdi;
                Frm_Lorralor_Etranger Frm = Demarrer(out Mdi);
                // The sample gives two ordering parties and three payments for the first party.
                // The editor starts on the first party, so the payment and control figures that
                // follow belong to it.
                Assert.Equal(2, Frm.Dgv_Donneurs_Odres.RowCount);
                Assert.Equal(3, Frm.Dgv_Beneficiaires.RowCount);
                Assert.Equal("Montant", Frm.Dgv_Beneficiaires.Columns["Montant_A_Payer_Type01"].HeaderText);
                Assert.Equal("Nbr Ordre Paiement", Frm.Dgv_Donnees_Controle.Columns["Nbr_Ordre_Paiement"].HeaderText);
                // Three payments totalling 2590.49 form the baseline from which the later editing
                // and deleting tests subtract.
                Assert.Equal(3, Controle(Frm).Nbr_Ordre_Paiement);
                Assert.Equal(2590.49m, Controle(Frm).Montant_Total);
                // Only the second payment lacks an 04 record, and its Communication_Type07 reads
                // as an empty string, not null.
                Assert.Equal(new[] { true, false, true }, Paiements(Frm).Select(B => B.Type_04_Existe));
                Assert.Equal("", Paiements(Frm)[1].Communication_Type07);
                Assert.Equal(new DateTime(2026, 9, 13), ((List<Donneurs_Ordres_Lorralor_Etranger>)((BindingSource)Frm.Dgv_Donneurs_Odres.DataSource).DataSource)[0].Date_Creation);

                // Chaque grille défilée de côté puis Ouvrir annulé: l'éditeur vide se peint encore.
                Action<DataGridView> Defiler_Et_Annuler = Dgv =>
                {
                    // Moving to the last visible column of row 0 scrolls the grid sideways. The
                    // grid needs at least one row here: the first call has the sample loaded, and
                    // the open and the drop reload it before the second call.
                    Dgv.CurrentCell = Dgv[Dgv.Columns.Cast<DataGridViewColumn>().Last(C => C.Visible).Index, 0];
                    Interface.Attendre();
                    // OpenFile is private on the MDI, so it is called by name. With no file
                    // chosen, the editor stays open but emptied, as the asserts require.
                    Interface.Appeler(Mdi, "OpenFile", null, EventArgs.Empty);
                    Frm.Refresh();
                    Assert.False(Frm.IsDisposed);
                    Assert.Equal(0, Frm.Dgv_Donneurs_Odres.RowCount);
                    Assert.Equal(0, Frm.Dgv_Beneficiaires.RowCount);
                };
                Defiler_Et_Annuler(Frm.Dgv_Beneficiaires);

                // Fichier > Ouvrir, une copie choisie dans le dialogue, puis l'échantillon déposé.
                string Fichier = Path.Combine(Environment.CurrentDirectory, Echantillon);
                // The copy sits in the test folder, so opening it shows that the dialog's choice,
                // a full path, replaces the file that was loaded.
                string Copie = Path.Combine(Environment.CurrentDirectory, "FOPAI_0826_COPIE.DAT");
                File.Copy(Fichier, Copie);
                Interface.Fichier_Dialogue = Copie;
                Interface.Appeler(Mdi, "OpenFile", null, EventArgs.Empty);
                // The editor keeps the dialog path as given, a full path here, whereas the start
                // argument was a bare name.
                Assert.Equal(Copie, Frm.Fichier_Lorralor);
                Assert.Equal(2, Frm.Dgv_Donneurs_Odres.RowCount);
                // A FileDrop data object holding the sample's full path is built by hand and
                // handed to the private drop handler in the form a real drag would deliver.
                DataObject Donnees = new DataObject(DataFormats.FileDrop, new[] { Fichier });
                Interface.Appeler(Frm, "Frm_Lorralor_Etranger_DragDrop", null, new DragEventArgs(Donnees, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Interface.Attendre();
                Assert.Equal(Fichier, Frm.Fichier_Lorralor);
                Assert.Equal(2, Frm.Dgv_Donneurs_Odres.RowCount);

                // Same cancel check, this time scrolled on the ordering-party grid, which is now
                // loaded from the dropped file.
                Defiler_Et_Annuler(Frm.Dgv_Donneurs_Odres);

                // Mode ASP, le choix de fichier fermé sans fichier: rien n'est chargé, sans message.
                Variables_Globales.Mode_Asp = true;
                // These are process-wide static fields, so they stay set for whatever runs next in
                // the same process unless something resets them.
                Variables_Globales.Drive_Unc = @"\\client\c$\";
                Variables_Globales.Lecteur = "c";
                Variables_Globales.Repertoire_Asp = Variables_Globales.Save_Directory_Asp = "";
                // Selectionner_Fichier is called directly. In this mode the chooser returns no
                // file, and the editor must clear its file name and grids without showing any
                // message.
                Frm.Selectionner_Fichier();
                Assert.Equal("", Frm.Fichier_Lorralor);
                Assert.Equal(0, Frm.Dgv_Donneurs_Odres.RowCount);
                Assert.Empty(Interface.Messages);
            });
        }

        [Fact]
        public void Modifier_Cellules_Avec_Controles_Et_Donnees_De_Controle()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor_Etranger Frm = Demarrer();
                DataGridView Dgv = Frm.Dgv_Beneficiaires;
                // Le donneur d'ordres est cliqué sur sa dernière colonne visible, où la flèche
                // droite le garde.
                Interface.Fleche_Droite(Frm.Dgv_Donneurs_Odres, "Code_Globalisation");
                // Fleche_Droite presses the right arrow from that column. Because it is the last
                // visible column, the current cell stays where it is.
                Assert.Equal("Code_Globalisation", Frm.Dgv_Donneurs_Odres.CurrentCell.OwningColumn.Name);

                Saisir(Dgv, 1, "Num_Compte_Beneficiaire_Type06", "FR00BAD");
                Assert.True(Message_Vu("IBAN_KO"));
                Saisir(Dgv, 1, "Num_Compte_Beneficiaire_Type06", "nl91 abna 0417 1643 00");
                // An accepted IBAN is stored upper-cased with its spaces removed: "nl91 abna 0417
                // 1643 00" becomes "NL91ABNA0417164300".
                Assert.Equal("NL91ABNA0417164300", Paiements(Frm)[1].Num_Compte_Beneficiaire_Type06);

                // An account number that fails the editor's check brings the CPT_PAS_VALIDE
                // message.
                Saisir(Dgv, 0, "Num_Compte_A_Debiter_Type01", "123456789003");
                Assert.True(Message_Vu("CPT_PAS_VALIDE"));
                Saisir(Dgv, 0, "Nom_Beneficaire_Type06", new string('X', 36));
                // The length message ends with the limit, 35. The 36-character name is refused and
                // the old name stays.
                Assert.Contains(Interface.Messages, M => M.Contains(new Message().GetMessage("FR", "MSG_LNG_KO") + "35"));
                Assert.Equal("DUPONT SA", Paiements(Frm)[0].Nom_Beneficaire_Type06);
                // Un texte que la grille ne peut convertir reçoit le message du contrôle et la
                // cellule reprend sa valeur; celui que le contrôle accepte est gardé.
                Saisir(Dgv, 0, "Date_Execution_Type01", "31/02/2026");
                // The grid cannot parse 31 February, so the check's message appears and the cell
                // keeps 15 September 2026.
                Assert.True(Message_Vu("DT_KO"));
                Assert.Equal(new DateTime(2026, 9, 15), Dgv["Date_Execution_Type01", 0].Value);
                Saisir(Dgv, 0, "Montant_A_Payer_Type01", "12a,5");
                Assert.True(Message_Vu("MSG_MT_KO"));
                // Amounts are shown with '.' between thousands and ',' before the decimals. The
                // refused text leaves the cell at 1.250,00.
                Assert.Equal("1.250,00", Dgv["Montant_A_Payer_Type01", 0].FormattedValue);
                Saisir(Dgv, 0, "Montant_A_Payer_Type01", "1.000,00");
                Assert.Equal("1.000,00", Dgv["Montant_A_Payer_Type01", 0].FormattedValue);
                // Worked total: 2590.49 − (1250.00 − 1000.00) = 2340.49.
                Assert.Equal(2340.49m, Controle(Frm).Montant_Total);
                // Trois décimales: le montant gardé est celui de l'enregistrement, en cents.
                Saisir(Dgv, 1, "Montant_A_Payer_Type01", "100,005");
                // Worked total: 2340.49 − 340.50 + 100.00 = 2099.99. This shows the second payment
                // held 340.50 before the edit and now counts as 100.00.
                Assert.Equal("100,00", Dgv["Montant_A_Payer_Type01", 1].FormattedValue);
                Assert.Equal(2099.99m, Controle(Frm).Montant_Total);

                // Le paiement 2 n'a pas d'enregistrement 04: sa banque ne se modifie pas.
                Dgv.CurrentCell = Dgv["Identification_Banque_Type04", 1];
                // Row 1 is the payment whose Type_04_Existe is false, and BeginEdit does not put
                // its bank cell into edit mode.
                Dgv.BeginEdit(true);
                Assert.False(Dgv.IsCurrentCellInEditMode);

                // Saving under the loaded name overwrites the working copy, so the lines read back
                // are the ones just written.
                Frm.Sauver_Fichier(Frm.Fichier_Lorralor, "Enregistrer");
                string[] Lignes = File.ReadAllLines(Frm.Fichier_Lorralor);
                // Only line prefixes are checked; this one carries the edited IBAN.
                Assert.Contains(Lignes, L => L.StartsWith("1060002I" + "NL91ABNA0417164300"));
                Assert.Contains(Lignes, L => L.StartsWith("9000003000000000209999"));
            });
        }

        [Fact]
        public void Effacer_Paiements_Et_Donneurs_Selectionnes()
        {
            Interface.Executer(() =>
            {
                Mdi_Application_Tools Mdi;
                Frm_Lorralor_Etranger Frm = Demarrer(out Mdi);
                // Ticking the selection cell of the bound row marks the second payment for
                // deletion.
                Frm.Dgv_Beneficiaires.Rows[1].Cells["Selection_Benef"].Value = true;
                // The queued Cancel answers the confirmation, so the first call removes nothing.
                Interface.Reponses.Enqueue(DialogResult.Cancel);
                Frm.Effacer_Beneficiaires_Selectionnes();
                Assert.Equal(3, Frm.Dgv_Beneficiaires.RowCount);
                // No answer is queued this time, and the ticked payment is removed.
                Frm.Effacer_Beneficiaires_Selectionnes();
                Assert.Equal(new[] { "FACT-2026-001", "FACT-2026-003" }, Paiements(Frm).Select(B => B.Reference_Type01));
                // The remaining payments are renumbered from 0 in No_Ligne.
                Assert.Equal(new[] { 0, 1 }, Paiements(Frm).Select(B => B.No_Ligne));
                Assert.Equal(2, Controle(Frm).Nbr_Ordre_Paiement);
                // 2590.49 − 340.50 = 2249.99, using the second payment's amount as derived in the
                // editing test.
                Assert.Equal(2249.99m, Controle(Frm).Montant_Total);

                // Selecting all and then deselecting all clears every tick, so only the row ticked
                // next is deleted.
                Interface.Appeler(Frm, "B_Sel_All_Donneurs_Ordres_Click", null, EventArgs.Empty);
                Interface.Appeler(Frm, "B_Desel_All_Donneurs_Ordres_Click", null, EventArgs.Empty);
                Frm.Dgv_Donneurs_Odres.Rows[0].Cells["Selection"].Value = true;
                // Deleting ordering parties is called through the MDI's handler, not the editor's.
                Interface.Appeler(Mdi, "B_Effacer_Donneurs_Ordres_Click", null, EventArgs.Empty);
                Assert.True(Message_Vu("MSG_EFFACER_DONNEURS_ORDRES"));
                Assert.Equal(1, Frm.Dgv_Donneurs_Odres.RowCount);
                // Once the first party is gone the second one is current, so the payment list and
                // the control count now describe its two LOYER payments.
                Assert.Equal(new[] { "LOYER-09", "LOYER-10" }, Paiements(Frm).Select(B => B.Reference_Type01));
                Assert.Equal(2, Controle(Frm).Nbr_Ordre_Paiement);

                // Sans donneur d'ordres, aucun bénéficiaire: compte à 0, boutons éteints.
                Interface.Appeler(Frm, "B_Sel_All_Donneurs_Ordres_Click", null, EventArgs.Empty);
                Interface.Appeler(Mdi, "B_Effacer_Donneurs_Ordres_Click", null, EventArgs.Empty);
                Assert.Equal(0, Frm.Dgv_Donneurs_Odres.RowCount);
                // The label is a private field and is read through Interface.Champ; its text is
                // the count as a string.
                Assert.Equal("0", Interface.Champ<Label>(Frm, "l_Val_Nbr_Beneficiaires").Text);
                Assert.False(Interface.Champ<Button>(Frm, "Effacer_Beneficiaire").Enabled);
                // Deleting beneficiaries when there are none must simply return. No assert
                // follows, so only an exception would fail this step.
                Interface.Appeler(Mdi, "B_Effacer_Beneficiaires_Click", null, EventArgs.Empty);
            });
        }

        [Fact]
        public void Exporter_Deplace_Les_Donneurs_Selectionnes()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor_Etranger Frm = Demarrer();
                // Rien de choisi: le fichier exporté est vide, sans marque.
                string Vide = Path.Combine(Environment.CurrentDirectory, "FOPAI_0826_VIDE.DAT");
                // With no row ticked, the export still writes the file chosen in the dialog, with
                // nothing in it.
                Interface.Fichier_Dialogue = Vide;
                Frm.Exporter_Donneur_Ordres();
                Assert.Empty(File.ReadAllBytes(Vide));

                string Export = Path.Combine(Environment.CurrentDirectory, "FOPAI_0826_EXPORT.DAT");
                // Ticking the first party makes it the one exported.
                Frm.Dgv_Donneurs_Odres.Rows[0].Cells["Selection"].Value = true;
                Interface.Fichier_Dialogue = Export;
                Frm.Exporter_Donneur_Ordres();
                Assert.True(Message_Vu("EXPORT_OK"));
                // The export must equal, byte for byte, the first 14 * 130 bytes of the untouched
                // sample.
                Assert.Equal(File.ReadAllBytes(Chemin_Echantillon()).Take(14 * 130), File.ReadAllBytes(Export));
                // Exported parties leave the editor: one party remains, and its payments are now
                // the ones shown.
                Assert.Equal(1, Frm.Dgv_Donneurs_Odres.RowCount);
                Assert.Equal("LOYER-09", Paiements(Frm)[0].Reference_Type01);
            });
        }

        /// <summary>
        /// Un fichier ouvert et enregistré sans changement revient identique octet par octet (CR LF,
        /// un nom accentué en Windows-1252), les paiements sans enregistrements facultatifs compris.
        /// </summary>
        [Fact]
        public void Enregistrer_Enregistrer_Sous_Et_Quitter_Par_Le_Mdi()
        {
            Interface.Executer(() =>
            {
                Mdi_Application_Tools Mdi;
                Frm_Lorralor_Etranger Frm = Demarrer(out Mdi);
                // Save through the MDI never overwrites. The editor gets a new name made of the
                // stem, '#', eight digits, '-', six digits and a lower-case .dat. The name is
                // still relative because the opened name was relative.
                Interface.Appeler(Mdi, "SaveFile", null, EventArgs.Empty);
                Assert.True(Message_Vu("FICHIER_SAUVE"));
                Assert.Matches(@"^FOPAI_0826_TEST#\d{8}-\d{6}\.dat$", Frm.Fichier_Lorralor);
                Assert.Equal(File.ReadAllBytes(Chemin_Echantillon()), File.ReadAllBytes(Frm.Fichier_Lorralor));

                string Copie = Path.Combine(Environment.CurrentDirectory, "copie.dat");
                Interface.Fichier_Dialogue = Copie;
                // Save As writes to the dialog path and makes it the editor's file.
                Interface.Appeler(Mdi, "SaveAsToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(Copie, Frm.Fichier_Lorralor);
                Assert.Equal(File.ReadAllBytes(Chemin_Echantillon()), File.ReadAllBytes(Copie));

                // Clearing the messages first lets the FICHIER_SAUVE check below show that
                // quitting wrote nothing.
                Interface.Messages.Clear();
                // Cancel answers the MSG_SAVE question, and the editor is then closed without
                // saving.
                Interface.Reponses.Enqueue(DialogResult.Cancel);
                Interface.Appeler(Mdi, "Exit", null, EventArgs.Empty);
                Interface.Attendre();
                Assert.True(Message_Vu("MSG_SAVE"));
                Assert.False(Message_Vu("FICHIER_SAUVE"));
                Assert.True(Frm.IsDisposed);
            });
        }

        [Fact]
        public void Changer_Langue_Par_Le_Mdi()
        {
            Interface.Executer(() =>
            {
                Mdi_Application_Tools Mdi;
                Frm_Lorralor_Etranger Frm = Demarrer(out Mdi);
                // Switching the language through the MDI retitles the open editor and its column
                // headers from the NL entries. Expected texts are read from Message, so they
                // follow that table.
                Interface.Appeler(Mdi, "néerlandaisToolStripMenuItem_Click", null, EventArgs.Empty);
                Message Msg = new Message();
                Assert.Equal(Msg.GetMessage("NL", "LORRALOR_ETRANGER"), Frm.Text);
                Assert.Equal(Msg.GetMessage("NL", "MONTANT"), Frm.Dgv_Beneficiaires.Columns["Montant_A_Payer_Type01"].HeaderText);
                Assert.Equal(Msg.GetMessage("NL", "MONTANT_TOTAL"), Frm.Dgv_Donnees_Controle.Columns["Montant_Total"].HeaderText);
                Assert.Equal(Msg.GetMessage("NL", "NUM_REF_FICHIER"), Frm.Dgv_Donneurs_Odres.Columns["Num_Reference_Fichier"].HeaderText);
            });
        }

        /// <summary>Choisit le critère et l'opérateur, tape la valeur (et la seconde si donnée), cherche et rend le nombre trouvé.</summary>
        private static int Chercher(Form Recherche, int Critere, int Comparaison, string Valeur, string Valeur_2 = null)
        {
            // The criterion is set before the operator because changing the criterion can change
            // the operator list, which the search test relies on.
            Interface.Champ<ComboBox>(Recherche, "Cb_Criteres").SelectedIndex = Critere;
            Interface.Champ<ComboBox>(Recherche, "Cb_Comparaison").SelectedIndex = Comparaison;
            Interface.Champ<TextBox>(Recherche, "Txt_Critere_1").Text = Valeur;
            // Without Valeur_2 the second box keeps whatever text it already had, which the search
            // test uses on purpose.
            if (Valeur_2 != null)
                Interface.Champ<TextBox>(Recherche, "Txt_Critere_2").Text = Valeur_2;
            Interface.Champ<Button>(Recherche, "B_Chercher").PerformClick();
            // The match count is read from the result grid straight after the click.
            return Interface.Champ<DataGridView>(Recherche, "Dgv_Resultat_Recherche").RowCount;
        }

        [Fact]
        public void Rechercher_Donneurs_Et_Paiements_Puis_Aller_Vers()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor_Etranger Frm = Demarrer();
                // The search forms are found by name in Application.OpenForms once the click has
                // opened them.
                Interface.Appeler(Frm, "B_Rechercher_Dans_Beneficaires_Click", null, EventArgs.Empty);
                Interface.Attendre();
                Form Paiement = Application.OpenForms["Search_Beneficiaires_Lorralor_Etranger"];
                // The indexes pick entries in the form's own lists. The expected counts are taken
                // over the three payments of the current party.
                Assert.Equal(1, Chercher(Paiement, 0, 1, "15/09/2026"));
                // Le nom choisi après la date offre « contient » à la place de « compris entre ».
                Assert.Equal(1, Chercher(Paiement, 4, 5, "dijk"));
                // The debit account 123456789002 matches all three payments.
                Assert.Equal(3, Chercher(Paiement, 1, 0, "123456789002"));
                Assert.Equal(1, Chercher(Paiement, 2, 0, "bnpafrppxxx"));
                Assert.Equal(1, Chercher(Paiement, 3, 5, "DE89"));
                // Name equality ignores case: VAN DIJK BV, as the report shows it, is found from
                // lower case.
                Assert.Equal(1, Chercher(Paiement, 4, 0, "van dijk bv"));
                // Une plage de dates laisse sa fin dans la seconde case, cachée ensuite : le montant ne la lit pas.
                Assert.Equal(3, Chercher(Paiement, 0, 5, "01/01/2000", "31/12/2099"));
                // The amount criterion with operator 1 and value 500 finds two payments.
                Assert.Equal(2, Chercher(Paiement, 5, 1, "500"));
                Assert.Equal(1, Chercher(Paiement, 6, 5, "commande"));
                DataGridView Resultat = Interface.Champ<DataGridView>(Paiement, "Dgv_Resultat_Recherche");
                Resultat.CurrentCell = Resultat["Reference_Type01", 0];
                Interface.Appeler(Paiement, "B_Aller_Vers_Click", null, EventArgs.Empty);
                // Going to the result selected by its reference makes payment row 2 current in the
                // editor.
                Assert.Equal(2, Frm.Dgv_Beneficiaires.CurrentRow.Index);

                Interface.Appeler(Frm, "B_Rechercher_Dans_Donneurs_Ordres_Click", null, EventArgs.Empty);
                Interface.Attendre();
                Form Donneur = Application.OpenForms["Search_Donneus_Ordres_Lorralor_Etranger"];
                // The same date search on ordering parties finds one match: 13/09/2026 is the
                // first party's creation date.
                Assert.Equal(1, Chercher(Donneur, 0, 1, "13/09/2026"));
                Assert.Equal(2, Chercher(Donneur, 1, 0, "123"));
                // Ce code a écrit "0" dans la seconde case, cachée : la date ne la lit pas.
                Assert.Equal(1, Chercher(Donneur, 0, 1, "13/09/2026"));
                // No message appears either, so the leftover 0 does not make the date search fail.
                Assert.Empty(Interface.Messages);
                Assert.Equal(2, Chercher(Donneur, 2, 0, "51"));
                Assert.Equal(1, Chercher(Donneur, 3, 5, "0002"));
                Assert.Equal(2, Chercher(Donneur, 4, 0, "12345678901"));
                Assert.Equal(1, Chercher(Donneur, 5, 0, "59876543"));
                // Les identifiants, des nombres, offrent en dernier « compris entre », que leur recherche traite.
                Assert.Equal(2, Chercher(Donneur, 4, 5, "12345678901", "12345678901"));
                // A range whose two bounds are equal returns the same count as equality.
                Assert.Equal(1, Chercher(Donneur, 5, 5, "59876543", "59876543"));
                Resultat = Interface.Champ<DataGridView>(Donneur, "Dgv_Resultat_Recherche");
                Resultat.CurrentCell = Resultat["Num_Reference_Fichier", 0];
                Interface.Appeler(Donneur, "B_Aller_Vers_Click", null, EventArgs.Empty);
                Interface.Attendre();
                // Going to the first result makes ordering-party row 1 current, and the payment
                // list follows it to LOYER-09.
                Assert.Equal(1, Frm.Dgv_Donneurs_Odres.CurrentRow.Index);
                Assert.Equal("LOYER-09", Paiements(Frm)[0].Reference_Type01);
            });
        }

        [Fact]
        public void Rapport_Par_Le_Mdi_Et_Sans_Fichier()
        {
            Interface.Executer(() =>
            {
                Mdi_Application_Tools Mdi;
                Frm_Lorralor_Etranger Frm = Demarrer(out Mdi);
                string Texte = "";
                // The hook reads the Rapport_1 text just before the report form closes, and the
                // asserts below use that captured text.
                Interface.Avant_Fermeture = F => Texte = F.Controls["Rapport_1"].Text;
                Interface.Appeler(Mdi, "B_Rapport_Click", null, EventArgs.Empty);
                // The report lists the file name, payment fields and control data, with a decimal
                // comma: 2590,49.
                Assert.Contains("Nom_Fichier = FOPAI_0826_TEST.DAT", Texte);
                Assert.Contains("Nom_Beneficaire_Type06 : VAN DIJK BV", Texte);
                Assert.Contains("Montant_Total : 2590,49", Texte);

                // Fichier > Ouvrir annulé: plus de fichier traité.
                Interface.Appeler(Mdi, "OpenFile", null, EventArgs.Empty);
                // After the cancelled open there is no file, so the report command only shows
                // NO_FICHIER_TRT_RAPPORT.
                Interface.Appeler(Mdi, "B_Rapport_Click", null, EventArgs.Empty);
                Assert.Equal("", Frm.Fichier_Lorralor);
                Assert.True(Message_Vu("NO_FICHIER_TRT_RAPPORT"));
            });
        }

        /// <summary>
        /// Une ligne trop courte, un enregistrement facultatif hors d'un paiement et un lot sans
        /// enregistrement 9 donnent le message PROB_FICHIER et laissent l'éditeur vide.
        /// </summary>
        [Fact]
        public void Fichier_Mal_Forme_Donne_Prob_Fichier()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor_Etranger Frm = Demarrer();
                // Every bad case is built from the untouched sample's lines.
                string[] Lignes = File.ReadAllLines(Chemin_Echantillon());
                string Fichier = Path.Combine(Environment.CurrentDirectory, "FOPAI_0826_KO.DAT");
                foreach (string[] Contenu in new[]
                {
                    new[] { Lignes[0], Lignes[1].TrimEnd() },
                    new[] { Lignes[0], Lignes[3] },
                    Lignes.Take(13).ToArray()
                })
                {
                    // The same file is rewritten for each case and the messages are cleared, so
                    // each PROB_FICHIER check belongs to its own case.
                    File.WriteAllLines(Fichier, Contenu);
                    Interface.Messages.Clear();
                    Interface.Fichier_Dialogue = Fichier;
                    // The first case starts with the sample loaded, so the asserts show the editor
                    // is emptied rather than left on the old data.
                    Frm.Selectionner_Fichier();
                    Assert.True(Message_Vu("PROB_FICHIER"));
                    Assert.Equal("", Frm.Fichier_Lorralor);
                    Assert.Equal(0, Frm.Dgv_Donneurs_Odres.RowCount);
                }
            });
        }
    }
}
