/*
 * Drives the Lorralor editor of the MDI application end to end. Each test copies the sample
 * payment file into a fresh temp folder, starts the MDI on it inside Interface.Executer, and acts
 * through grid edits, simulated drops and private handlers called by name. Interface's timer
 * answers the modal windows: message boxes take a queued answer or OK and are recorded as "caption
 * | message", file dialogs get Interface.Fichier_Dialogue or are cancelled, and other modal forms
 * are closed. Assertions read the lists behind the grids, the control-data record, the files
 * written and the recorded messages. The helpers touch forms, so they only work on the thread
 * Executer starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tools.Tests
{
    public class Tests_Lorralor
    {
        /// <summary>
        /// Sample file beside the test assembly; it is never opened directly, only copied, and
        /// saved files are compared byte for byte against it.
        /// </summary>
        private static readonly string Exemple = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Donnees", "FOPAI_0823_TEST.txt");

        /// <summary>
        /// The MDI started with a copy of the file, the Lorralor editor made active. The MDI
        /// upper-cases the start name, so the copy gets an upper-case name in the current folder.
        /// </summary>
        private static Frm_Lorralor Demarrer(string Fichier, out Mdi_Application_Tools Mdi, out string Dossier)
        {
            Dossier = Interface.Dossier();
            // The MDI is given only the bare file name, so it resolves against this folder. The
            // current directory is process-wide, and Executer's lock keeps two tests from running
            // at once.
            Environment.CurrentDirectory = Dossier;
            string Copie = Path.GetFileName(Fichier).ToUpper();
            File.Copy(Fichier, Path.Combine(Dossier, Copie));
            Mdi = new Mdi_Application_Tools(Copie, "", "");
            Mdi.Show();
            // Lets Load and queued BeginInvoke calls run so the editor child exists before it is
            // read; Single throws if none or more than one editor opened.
            Interface.Attendre();
            return Mdi.MdiChildren.OfType<Frm_Lorralor>().Single();
        }

        private static void Menu(Mdi_Application_Tools Mdi, string Methode)
        {
            // Calls the handler with a null sender and empty args, as a menu click would; Appeler
            // rethrows the handler's own exception.
            Interface.Appeler(Mdi, Methode, null, EventArgs.Empty);
            Interface.Attendre();
        }

        /// <summary>Drops a file on the editor.</summary>
        private static void Glisser(Frm_Lorralor Frm, string Fichier)
        {
            // A file drop carries a string array of paths, which is what the drop handler reads
            // from DataFormats.FileDrop.
            DataObject Donnees = new DataObject(DataFormats.FileDrop, new[] { Fichier });
            Interface.Appeler(Frm, "Frm_Lorralor_DragDrop", Frm, new DragEventArgs(Donnees, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Interface.Attendre();
        }

        /// <summary>Types a text into a cell and leaves it, as the user does.</summary>
        private static void Saisir(DataGridView Dgv, int Ligne, string Colonne, string Texte)
        {
            Dgv.CurrentCell = Dgv.Rows[Ligne].Cells[Colonne];
            Dgv.BeginEdit(true);
            // Sets the editing control's text rather than the cell value, so leaving the cell runs
            // the grid's own parsing and the editor's validation.
            Dgv.EditingControl.Text = Texte;
            // Leaves the cell for the selection cell of the row; a refused value keeps the edit.
            try
            {
                Dgv.CurrentCell = Dgv.Rows[Ligne].Cells[0];
            }
            catch (InvalidOperationException)
            {
            }
            Interface.Attendre();
        }

        private static Donnees_Controles_Lorralor Controle(Frm_Lorralor Frm)
        {
            // The control-data grid is bound straight to a List whose first item holds the totals;
            // the cast throws if the form binds it some other way.
            return ((List<Donnees_Controles_Lorralor>)Frm.Dgv_Donnees_Controle.DataSource)[0];
        }

        private static List<T> Liste<T>(DataGridView Dgv)
        {
            // The payer and beneficiary grids are bound through a BindingSource over a List, so
            // tests read the objects themselves rather than the formatted cells.
            return (List<T>)((BindingSource)Dgv.DataSource).DataSource;
        }

        [Fact]
        public void Ouvrir_Par_Argument_Dialogue_Csv_Et_Glisser()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                // The sample holds two payers; the beneficiary grid shows only the current (first)
                // payer's three.
                Assert.Equal(2, Frm.Dgv_Donneurs_Odres.RowCount);
                Assert.Equal(3, Frm.Dgv_Beneficiaires.RowCount);
                Assert.Equal("SOCIETE ALPHA", Liste<Donneurs_Ordres_Lorralor>(Frm.Dgv_Donneurs_Odres)[0].Nom_Donneur_Ordre);
                Assert.Equal(1250.50m, Liste<Beneficiaires_Lorralor>(Frm.Dgv_Beneficiaires)[0].Montant);
                Assert.Equal(2599.50m, Controle(Frm).Montant_Total);
                Assert.Equal("Nom", Frm.Dgv_Beneficiaires.Columns["Nom_Beneficiaire"].HeaderText);
                Assert.Equal("Nbr Enreg 1 et 2", Frm.Dgv_Donnees_Controle.Columns["Nbr_Enreg_1_Et_2"].HeaderText);

                // A 998_ CSV dropped on the editor: converted beside it, then loaded.
                string Csv = Path.Combine(Dossier, "998_TEST.csv");
                File.Copy(Path.Combine(Path.GetDirectoryName(Exemple), "998_TEST.csv"), Csv);
                Glisser(Frm, Csv);
                // The CSV is converted to FOPAI_0823_TEST.txt in the CSV's folder, a name that
                // differs only in case from the started copy FOPAI_0823_TEST.TXT.
                Assert.Equal(Path.Combine(Dossier, "FOPAI_0823_TEST.txt"), Frm.Fichier_Lorralor);
                Beneficiaires_Lorralor Premier = Liste<Beneficiaires_Lorralor>(Frm.Dgv_Beneficiaires)[0];
                Assert.Equal(310123456737, Premier.No_Compte_Beneficiaire);
                Assert.Equal(100m, Premier.Montant);
                Assert.Equal("W101", Premier.No_Reference);
                Assert.Equal(539007547034, Liste<Donneurs_Ordres_Lorralor>(Frm.Dgv_Donneurs_Odres)[0].No_Cpt_Donneur_Ordre);
                Assert.Equal(350.50m, Controle(Frm).Montant_Total);
                Assert.Equal(4, Controle(Frm).Nbr_Enreg_1_Et_2);

                // Grids scrolled sideways, then Fichier > Ouvrir cancelled: the editor is left
                // empty and still paints.
                foreach (DataGridView Dgv in new[] { Frm.Dgv_Donneurs_Odres, Frm.Dgv_Beneficiaires })
                {
                    // Making the last visible column current scrolls each grid sideways before the
                    // file is closed.
                    Dgv.CurrentCell = Dgv.Rows[0].Cells[Dgv.Columns.Cast<DataGridViewColumn>().Last(C => C.Visible).Index];
                    Interface.Attendre();
                }
                // Fichier_Dialogue is still null, so the open dialog is cancelled and the editor
                // is emptied.
                Menu(Mdi, "OpenFile");
                Assert.Equal("", Frm.Fichier_Lorralor);
                foreach (DataGridView Dgv in new[] { Frm.Dgv_Donneurs_Odres, Frm.Dgv_Beneficiaires })
                {
                    // Painting into a bitmap runs the grid's paint code, so an exception from an
                    // emptied, scrolled grid fails the test.
                    Dgv.DrawToBitmap(new System.Drawing.Bitmap(Dgv.Width, Dgv.Height), Dgv.ClientRectangle);
                }

                // Fichier > Ouvrir, the sample chosen in the dialog.
                string Choisi = Path.Combine(Dossier, "FOPAI_0823_TEST.TXT");
                // Interface consumes this name at the next file dialog and resets it to null.
                Interface.Fichier_Dialogue = Choisi;
                Menu(Mdi, "OpenFile");
                Assert.Equal(Choisi, Frm.Fichier_Lorralor);
                Assert.Equal(2, Frm.Dgv_Donneurs_Odres.RowCount);

                // ASP mode, the file browser closed without a choice: nothing loaded, no message.
                // Closing it checks the drive's share.
                Directory.CreateDirectory("/client/c$");
                // Mode_Asp is global state; Executer resets it to false after the test, so it does
                // not leak into the next one.
                Variables_Globales.Mode_Asp = true;
                Variables_Globales.Lecteur = "c";
                Variables_Globales.Repertoire_Asp = "";
                Menu(Mdi, "OpenFile");
                Assert.Equal("", Frm.Fichier_Lorralor);
                // The file browser is not a message box, so Interface closes it like any other
                // modal form and records nothing.
                Assert.Empty(Interface.Messages);
            });
        }

        [Fact]
        public void Modifier_Compte_Et_Montant_Suivis_Par_Les_Donnees_De_Controle()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                // Kept so the account edit can be checked by difference, independent of the
                // sample's own total.
                long Total_Comptes = Controle(Frm).Total_Num_Compte;
                // Le donneur d'ordres est cliqué sur sa dernière colonne visible, où la flèche
                // droite le garde.
                Interface.Fleche_Droite(Frm.Dgv_Donneurs_Odres, "No_Immatriculation");
                Assert.Equal("No_Immatriculation", Frm.Dgv_Donneurs_Odres.CurrentCell.OwningColumn.Name);
                // Typed as the cells show them, which Mono's grid cannot turn into their values.
                Saisir(Frm.Dgv_Beneficiaires, 0, "Montant", "1.300,50 €");
                Saisir(Frm.Dgv_Beneficiaires, 1, "No_Compte_Beneficiaire", "630-2223335-57");
                Assert.Empty(Interface.Messages);
                Assert.Equal(1300.50m, Liste<Beneficiaires_Lorralor>(Frm.Dgv_Beneficiaires)[0].Montant);
                // Row 0 went from 1250.50 to 1300.50, so the total rises by 50 from 2599.50 to
                // 2649.50.
                Assert.Equal(2649.50m, Controle(Frm).Montant_Total);
                Assert.Equal(Total_Comptes + 101, Controle(Frm).Total_Num_Compte);
                // The dashes of the displayed form are dropped: 630-2223335-57 is stored as
                // 630222333557.
                Assert.Equal(630222333557, Liste<Beneficiaires_Lorralor>(Frm.Dgv_Beneficiaires)[1].No_Compte_Beneficiaire);

                // The change reaches the file that is saved.
                Menu(Mdi, "SaveFile");
                // Fichier_Lorralor now names the newly saved file; index 1 is the first record
                // after the header line.
                string Ligne = File.ReadAllLines(Frm.Fichier_Lorralor)[1];
                // Characters 17 to 28 hold the amount in cents over 12 digits: 1300.50 gives
                // 130050, zero-padded to 000000130050.
                Assert.Equal("000000130050", Ligne.Substring(17, 12));
            });
        }

        /// <summary>
        /// Each case types one value into row 0 and expects exactly one message box whose "caption
        /// | message" text starts with the given prefix. 630222333558 differs only in its last
        /// digit from 630222333557, which the edit test accepts. The name has 34 characters against
        /// a limit of 26.
        /// </summary>
        [Theory]
        [InlineData("Dgv_Beneficiaires", "No_Compte_Beneficiaire", "630222333558", "Ce n° de compte n'est pas valide")]
        [InlineData("Dgv_Donneurs_Odres", "No_Code_Institution_Financiere", "1000", "N° Institution financiere invalide")]
        [InlineData("Dgv_Beneficiaires", "Nom_Beneficiaire", "UN NOM BIEN TROP LONG POUR LA ZONE", "Longueur maximale dépassée | Cette zone ne peut dépasser la longueur de 26")]
        [InlineData("Dgv_Beneficiaires", "Montant", "-5", "Donnée invalide | Le montant introduit n'est pas correct")]
        [InlineData("Dgv_Beneficiaires", "Montant", "abc", "Donnée invalide | Le montant introduit n'est pas correct")]
        [InlineData("Dgv_Beneficiaires", "Montant", "1600.25", "Donnée invalide | Le montant introduit n'est pas correct")]
        [InlineData("Dgv_Beneficiaires", "No_Compte_Beneficiaire", "abc", "Ce n° de compte n'est pas valide")]
        [InlineData("Dgv_Donneurs_Odres", "Date_Execution", "31/02/2024", "Date Incorrecte | La date d'exécution n'est pas")]
        public void Modifier_Refuse_Une_Valeur_Qui_Ne_Passe_Pas_Son_Controle(string Grille, string Colonne, string Texte, string Message)
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                decimal Total = Controle(Frm).Montant_Total;
                // The grid is chosen by its field name, so one theory covers both grids.
                DataGridView Dgv = Interface.Champ<DataGridView>(Frm, Grille);
                Saisir(Dgv, 0, Colonne, Texte);
                Assert.StartsWith(Message, Interface.Messages.Single());
                // Escape, as the user does, to leave the refused cell.
                Dgv.CancelEdit();
                Dgv.EndEdit();
                Assert.Equal(Total, Controle(Frm).Montant_Total);
                Menu(Mdi, "SaveFile");
                // Identical bytes show that the refused value reached neither the data nor the
                // saved file.
                Assert.Equal(File.ReadAllBytes(Exemple), File.ReadAllBytes(Frm.Fichier_Lorralor));
            });
        }

        [Fact]
        public void Compte_Dont_Le_Reste_Est_Zero_Se_Termine_Par_97()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                // 9700000000 = 97 x 100000000
                Saisir(Frm.Dgv_Donneurs_Odres, 0, "No_Cpt_Donneur_Ordre", "970000000097");
                // No message, so a zero remainder is accepted with 97 as the last two digits.
                Assert.Empty(Interface.Messages);
                Assert.Equal(970000000097, Liste<Donneurs_Ordres_Lorralor>(Frm.Dgv_Donneurs_Odres)[0].No_Cpt_Donneur_Ordre);
            });
        }

        [Fact]
        public void Effacer_Beneficiaires_Et_Donneurs_Selectionnes()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                Interface.Appeler(Frm, "B_Sel_All_Beneficiaires_Click", null, EventArgs.Empty);
                // Selecting and then deselecting all leaves no row marked before row 1 is ticked.
                Interface.Appeler(Frm, "B_Desel_All_Beneficiaires_Click", null, EventArgs.Empty);
                Frm.Dgv_Beneficiaires.Rows[1].Cells["Selection_Benef"].Value = true;
                // Cancel answers the delete confirmation, so all three rows remain.
                Interface.Reponses.Enqueue(DialogResult.Cancel);
                Menu(Mdi, "B_Effacer_Beneficiaires_Click");
                Assert.Equal(3, Frm.Dgv_Beneficiaires.RowCount);
                Frm.Dgv_Beneficiaires.Rows[1].Cells["Selection_Benef"].Value = true;
                // The queue is now empty, so the confirmation gets OK by default.
                Menu(Mdi, "B_Effacer_Beneficiaires_Click");
                Assert.Equal(new[] { "DUPONT JEAN", "LAMBERT LUC" }, Liste<Beneficiaires_Lorralor>(Frm.Dgv_Beneficiaires).Select(B => B.Nom_Beneficiaire));
                // Rows are renumbered, so the former third beneficiary now has No_Ligne 1.
                Assert.Equal(1, Liste<Beneficiaires_Lorralor>(Frm.Dgv_Beneficiaires)[1].No_Ligne);
                Assert.Equal(2, Controle(Frm).Nbr_Enreg_1);
                Assert.Equal(4, Controle(Frm).Nbr_Enreg_1_Et_2);
                // The deleted beneficiary carried 899.00: 2599.50 − 1700.50.
                Assert.Equal(1700.50m, Controle(Frm).Montant_Total);

                Frm.Dgv_Donneurs_Odres.Rows[0].Cells["Selection"].Value = true;
                Menu(Mdi, "B_Effacer_Donneurs_Ordres_Click");
                Assert.Equal("BETA NV", Liste<Donneurs_Ordres_Lorralor>(Frm.Dgv_Donneurs_Odres).Single().Nom_Donneur_Ordre);
                // Deleting the first payer shows the remaining payer's two beneficiaries.
                Assert.Equal(2, Frm.Dgv_Beneficiaires.RowCount);
                Assert.Equal("Suppression | Voulez-vous effacer les donneurs ordres sélectionnés?", Interface.Messages.Last());

                // The last payer deleted, its beneficiaries scrolled sideways: none is left, the grid
                // still paints and the delete does nothing.
                DataGridView Benef = Frm.Dgv_Beneficiaires;
                Benef.CurrentCell = Benef.Rows[0].Cells[Benef.Columns.Cast<DataGridViewColumn>().Last(C => C.Visible).Index];
                Interface.Attendre();
                Frm.Dgv_Donneurs_Odres.Rows[0].Cells["Selection"].Value = true;
                Menu(Mdi, "B_Effacer_Donneurs_Ordres_Click");
                Benef.DrawToBitmap(new System.Drawing.Bitmap(Benef.Width, Benef.Height), Benef.ClientRectangle);
                Assert.Equal("0", Interface.Champ<Label>(Frm, "l_Val_Nbr_Beneficiaires").Text);
                Assert.All(new[] { "Effacer_Beneficiaire", "B_Rechercher_Dans_Beneficaires", "B_Rechercher_Dans_Tous_Beneficaires" }, B => Assert.False(Interface.Champ<Button>(Frm, B).Enabled));
                // Runs with no beneficiary left; any exception would be rethrown by Executer and
                // fail the test.
                Menu(Mdi, "B_Effacer_Beneficiaires_Click");
            });
        }

        [Fact]
        public void Exporter_Deplace_Les_Donneurs_Selectionnes()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                string Export = Path.Combine(Dossier, "export.txt");
                Frm.Dgv_Donneurs_Odres.Rows[1].Cells["Selection"].Value = true;
                Interface.Fichier_Dialogue = Export;
                Menu(Mdi, "B_Exporter_Donneurs_Ordres_Click");
                string[] Lignes = File.ReadAllLines(Export);
                // The second payer's records are the sample's lines from index 8 on, and the
                // export holds exactly those lines.
                Assert.Equal(File.ReadAllLines(Exemple).Skip(8), Lignes);
                // The exported payer is removed from the editor, not merely copied.
                Assert.Equal("SOCIETE ALPHA", Liste<Donneurs_Ordres_Lorralor>(Frm.Dgv_Donneurs_Odres).Single().Nom_Donneur_Ordre);
                Assert.Contains(Interface.Messages, M => M.EndsWith(Export));
            });
        }

        [Fact]
        public void Enregistrer_Enregistrer_Sous_Et_Quitter()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                Menu(Mdi, "SaveFile");
                string Sauve = Frm.Fichier_Lorralor;
                // Saving writes a new file whose name adds "#", an eight-digit date and a
                // six-digit time before a lower-case .txt.
                Assert.Matches(@"FOPAI_0823_TEST#\d{8}-\d{6}\.txt$", Sauve);
                // Unchanged data round-trips to the same bytes.
                Assert.Equal(File.ReadAllBytes(Exemple), File.ReadAllBytes(Sauve));
                Assert.EndsWith("Fichier sauvegardé : " + Sauve, Interface.Messages.Last());

                string Sous = Path.Combine(Dossier, "copie.txt");
                Interface.Fichier_Dialogue = Sous;
                Menu(Mdi, "SaveAsToolStripMenuItem_Click");
                Assert.Equal(Sous, Frm.Fichier_Lorralor);
                Assert.Equal(File.ReadAllBytes(Exemple), File.ReadAllBytes(Sous));

                // Cancel answers the question about saving before quitting.
                Interface.Reponses.Enqueue(DialogResult.Cancel);
                Menu(Mdi, "Exit");
                Assert.True(Frm.IsDisposed);
                Assert.Contains("Voulez-vous sauvegarder le fichier avant de quitter?", Interface.Messages.Last());
                // Only the SaveFile copy carries "#"; quitting wrote no further timestamped save.
                Assert.Single(Directory.GetFiles(Dossier, "*#*"));
            });
        }

        [Fact]
        public void Changer_Langue_Depuis_Le_Mdi()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                // Switching to Dutch from the MDI reaches the open editor: its language, grid
                // headers and group box titles change.
                Menu(Mdi, "néerlandaisToolStripMenuItem_Click");
                Assert.Equal("NL", Frm.Langue);
                Assert.Equal("Rekeningopdrachtgever", Frm.Dgv_Donneurs_Odres.Columns["No_Cpt_Donneur_Ordre"].HeaderText);
                Assert.Equal("Controlegegevens", Interface.Champ<GroupBox>(Frm, "Gb_Donnees_Controle").Text);
            });
        }

        /// <summary>Chooses a criterion and an operator, types the bounds (the second only when given) and searches.</summary>
        private static DataGridView Chercher(Form Recherche, int Critere, int Comparaison, string Critere_1, string Critere_2 = null)
        {
            Interface.Champ<ComboBox>(Recherche, "Cb_Criteres").SelectedIndex = Critere;
            Interface.Champ<ComboBox>(Recherche, "Cb_Comparaison").SelectedIndex = Comparaison;
            Interface.Champ<TextBox>(Recherche, "Txt_Critere_1").Text = Critere_1;
            if (Critere_2 != null)
                Interface.Champ<TextBox>(Recherche, "Txt_Critere_2").Text = Critere_2;
            // The results grid is filled by the form's own search button and then read back
            // through its private field.
            Interface.Champ<Button>(Recherche, "B_Chercher").PerformClick();
            return Interface.Champ<DataGridView>(Recherche, "Dgv_Resultat_Recherche");
        }

        [Fact]
        public void Rechercher_Dans_Les_Trois_Recherches_Et_Aller_Vers()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);

                Interface.Appeler(Frm, "B_Rechercher_Dans_Donneurs_Ordres_Click", null, EventArgs.Empty);
                Interface.Attendre();
                // The search windows are not modal, so Interface's timer leaves them open;
                // OpenForms finds one by its form name.
                Form Donneurs = Application.OpenForms["Search_Donneus_Ordres_Lorralor"];
                // ">=" with empty bounds keeps every payer, whatever the criterion.
                for (int i = 0; i < 9; i++)
                {
                    // Nine criteria for payers, each with operator 3 and an empty bound.
                    Assert.Equal(2, Chercher(Donneurs, i, 3, "").RowCount);
                }
                // La fin d'une plage de dates reste dans la seconde case, cachée ensuite : le compte ne la lit pas.
                Assert.Equal(2, Chercher(Donneurs, 1, 5, "01/01/2000", "31/12/2099").RowCount);
                Assert.Equal(1, Chercher(Donneurs, 3, 0, "363123456081").RowCount);
                Assert.Empty(Interface.Messages);
                Assert.Equal(1, Chercher(Donneurs, 2, 5, "21/08/2023", "31/08/2023").RowCount);
                // Going to the match makes payer row 1 current and loads its beneficiaries.
                Interface.Appeler(Donneurs, "B_Aller_Vers_Click", null, EventArgs.Empty);
                Assert.Equal(1, Frm.Dgv_Donneurs_Odres.CurrentRow.Index);
                Assert.Equal("PEETERS JAN", Liste<Beneficiaires_Lorralor>(Frm.Dgv_Beneficiaires)[0].Nom_Beneficiaire);

                Interface.Appeler(Frm, "B_Rechercher_Dans_Beneficaires_Click", null, EventArgs.Empty);
                Interface.Attendre();
                Form Beneficiaires = Application.OpenForms["Search_Beneficiaires_Lorralor"];
                // Only the current payer's two beneficiaries are searched here.
                for (int i = 0; i < 6; i++)
                {
                    Assert.Equal(2, Chercher(Beneficiaires, i, 3, "").RowCount);
                }
                Assert.Equal(1, Chercher(Beneficiaires, 2, 5, "200", "400").RowCount);
                // Une plage de montants à décimales reste dans la seconde case, cachée ensuite : le compte ne la lit pas.
                Assert.Equal(2, Chercher(Beneficiaires, 2, 5, "0,5", "9999,99").RowCount);
                Assert.Equal(2, Chercher(Beneficiaires, 0, 3, "").RowCount);
                Assert.Empty(Interface.Messages);
                Assert.Equal(1, Chercher(Beneficiaires, 1, 5, "ANSSEN").RowCount);
                Interface.Appeler(Beneficiaires, "B_Aller_Vers_Click", null, EventArgs.Empty);
                Assert.Equal(1, Frm.Dgv_Beneficiaires.CurrentRow.Index);

                Interface.Appeler(Frm, "B_Rechercher_Dans_Tous_Beneficaires_Click", null, EventArgs.Empty);
                Interface.Attendre();
                Form Tous = Application.OpenForms["Search_All_Beneficiaires_Lorralor"];
                for (int i = 0; i < 6; i++)
                {
                    // All five beneficiaries, three of the first payer and two of the second, are
                    // searched.
                    Assert.Equal(5, Chercher(Tous, i, 3, "").RowCount);
                }
                // De même dans tous les bénéficiaires : le compte "=" ne lit pas la fin cachée "9999,99".
                Assert.Equal(5, Chercher(Tous, 2, 5, "0,5", "9999,99").RowCount);
                Assert.Equal(5, Chercher(Tous, 0, 3, "").RowCount);
                DataGridView Resultat = Chercher(Tous, 1, 5, "MARTIN");
                Assert.Equal(1, Resultat.RowCount);
                Interface.Appeler(Tous, "B_Aller_Vers_Click", null, EventArgs.Empty);
                // The match belongs to the first payer, so going to it switches the editor back to
                // payer row 0, then to beneficiary row 1.
                Assert.Equal(0, Frm.Dgv_Donneurs_Odres.CurrentRow.Index);
                Assert.Equal(1, Frm.Dgv_Beneficiaires.CurrentRow.Index);
            });
        }

        [Fact]
        public void Rapport_Depuis_Le_Mdi_Et_Sans_Fichier()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                string Texte = "";
                // The report window is modal, so Interface closes it; this captures the viewer's
                // text first, which is the parameters and data-source properties written as "name
                // = value" and "name : value".
                Interface.Avant_Fermeture = F => Texte = F.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().First(R => R.Name == "Rapport_1").Text;
                Menu(Mdi, "B_Rapport_Click");
                // The file-name parameter carries the upper-case name Demarrer gave the copy.
                Assert.Contains("Nom_Fichier = FOPAI_0823_TEST.TXT", Texte);
                Assert.Contains("Nom_Donneur_Ordre : SOCIETE ALPHA", Texte);
                Assert.Contains("Nom_Beneficiaire : LAMBERT LUC", Texte);
                Assert.Contains("Nbr_Enreg_1 : 3", Texte);

                // The cancelled open dialog empties the editor, so the second report request is
                // refused with a message.
                Menu(Mdi, "OpenFile");
                Menu(Mdi, "B_Rapport_Click");
                Assert.EndsWith("Veuillez traitez un fichier avant d'en demander son rapport", Interface.Messages.Last());
            });
        }

        [Fact]
        public void Enregistrement_Qui_Ne_Tient_Pas_Donne_Prob_Fichier()
        {
            Interface.Executer(() =>
            {
                Frm_Lorralor Frm = Demarrer(Exemple, out Mdi_Application_Tools Mdi, out string Dossier);
                string Mauvais = Path.Combine(Dossier, "FOPAI_0823_MAUVAIS.txt");
                string[] Lignes = File.ReadAllLines(Exemple);
                // A record 1 whose amount holds a letter.
                Lignes[1] = Lignes[1].Substring(0, 20) + "X" + Lignes[1].Substring(21);
                File.WriteAllLines(Mauvais, Lignes);
                Glisser(Frm, Mauvais);
                Assert.Equal("Erreur | Problème de lecture avec le fichier en cours, veuillez contacter le support technique", Interface.Messages.Single());
                // A file that cannot be read leaves the editor empty and the payer grid unbound.
                Assert.Equal("", Frm.Fichier_Lorralor);
                Assert.Null(Frm.Dgv_Donneurs_Odres.DataSource);
            });
        }
    }
}
