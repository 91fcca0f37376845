/*
 * Edits a fixed-width payment file whose lines are typed by their first character: 0 opens a payer
 * batch, 1 and 2 form a beneficiary, and 9 closes the batch with its control totals. A CSV is
 * first converted into such a file beside it. The text is parsed into Xd_Fichier_Xml, which is the
 * only model. The three grids are views rebuilt from it: Charger_Fichier binds the payers and then
 * Charger_Beneficiaires binds the beneficiaries and control record of the current payer row. Cell
 * edits are validated and written back into the XML, and deletions remove elements and reload the
 * grids. Grid rows are matched to elements by Id or by position, so rows must stay in document
 * order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Tools
{
    /// <summary>
    /// Editor of the domestic Lorralor files (823) and of the 998_ CSV files converted into them.
    /// The file is held in Xd_Fichier_Xml: a Donneur_Ordres element (attribute Id) per batch,
    /// holding its Enreg_0, a Beneficiaire element (Enreg_1 and Enreg_2) per beneficiary, and its
    /// Enreg_9. Every zone is read and written through the record layouts of the data classes.
    /// </summary>
    public class Frm_Lorralor : Form
    {
        /// <summary>
        /// Used through BeginInvoke so that a dropped file is processed only after the
        /// drag-and-drop event has returned.
        /// </summary>
        delegate void DelegateOpenFile(string s);

        /// <summary>
        /// Assigned in Frm_Lorralor_Load; Frm_Lorralor_DragDrop invokes it.
        /// </summary>
        private DelegateOpenFile m_DelegateOpenFile;

        /// <summary>
        /// Replaced on each successful load and by Vider. Edits and deletions change it in place,
        /// and saving writes it back as text.
        /// </summary>
        public XDocument Xd_Fichier_Xml = new XDocument();

        /// <summary>
        /// The elements of Xd_Fichier_Xml carry no namespace.
        /// </summary>
        public XNamespace NameSp = "";

        /// <summary>
        /// Key passed to Message.GetMessage for every caption, header, tooltip and message box; set
        /// by the constructor and by Changer_Langue.
        /// </summary>
        public string Langue;

        /// <summary>
        /// Path of the loaded file; empty while none is loaded.
        /// </summary>
        public string Fichier_Lorralor = "";

        /// <summary>
        /// Non-empty only when the constructor received a file name; Frm_Lorralor_Load checks it to
        /// show and process that file.
        /// </summary>
        private string Fichier_Passe_En_Argument = "";

        /// <summary>
        /// Source of every localised text, looked up by key and Langue.
        /// </summary>
        private Message Msg = new Message();

        private GroupBox Gb_Fichier_Lorralor;
        private TextBox Txt_Fichier_Lorralor;
        private Button b_ouvrir_fichier;
        private GroupBox Gb_Donneurs_Ordres;
        /// <summary>
        /// One row per Donneur_Ordres element in document order; Charger_Fichier sets No_Ligne to
        /// the row index, and Donneurs_Selectionnes relies on that order.
        /// </summary>
        public DataGridView Dgv_Donneurs_Odres;
        /// <summary>
        /// Unbound check-box column added before binding; its ticks choose the batches to delete or
        /// export.
        /// </summary>
        private DataGridViewCheckBoxColumn Selection;
        private GroupBox Gb_Beneficiaires;
        /// <summary>
        /// Rows follow the order of the current payer's Beneficiaire elements; CellValidating and
        /// deletion reach an element by row index.
        /// </summary>
        public DataGridView Dgv_Beneficiaires;
        /// <summary>
        /// Unbound check-box column whose ticks choose the beneficiaries to delete.
        /// </summary>
        private DataGridViewCheckBoxColumn Selection_Benef;
        private GroupBox Gb_Donnees_Controle;
        /// <summary>
        /// Shows a single row, the current payer's record 9, and is read-only.
        /// </summary>
        public DataGridView Dgv_Donnees_Controle;
        private OpenFileDialog openFileDialog1;
        private Button B_Rechercher_Dans_Tous_Beneficaires;
        private Button B_Rechercher_Dans_Donneurs_Ordres;
        private Button B_Transferer;
        private Button B_Effacer_Donneur_Ordre;
        private Button B_Sel_All_Donneurs_Ordres;
        private Button B_Desel_All_Donneurs_Ordres;
        private Button B_Rechercher_Dans_Beneficaires;
        private Button Effacer_Beneficiaire;
        private Button B_Sel_All_Beneficiaires;
        private Button B_Desel_All_Beneficiaires;
        private Label l_Nbr_Donneurs_Ordres;
        private Label l_Val_Nbr_Donneurs_Ordres;
        private Label l_Nbr_Beneficiaires;
        private Label l_Val_Nbr_Beneficiaires;

        /// <summary>
        /// Its texts are set, and reset on a language change, by Changer_Langue.
        /// </summary>
        private ToolTip Tt_Boutons = new ToolTip();

        /// <summary>
        /// The cells the user may change; every other cell cancels its edit.
        /// </summary>
        private static readonly string[] Colonnes_Modifiables =
        {
            "Selection", "Date_Execution", "No_Cpt_Donneur_Ordre", "No_Code_Institution_Financiere",
            "Nom_Donneur_Ordre", "Adr_Donneur_Ordre", "Code_Postal_Donneur_Ordre", "Localite_Donneur_Ordre",
            "Selection_Benef", "No_Compte_Beneficiaire", "Montant", "Nom_Beneficiaire", "Debut_Commission_Ordinaire",
            "Premiere_Suite_Communication", "Adresse_Beneficiaire", "Code_Postal_Beneficiaire",
            "Localite_Beneficiaire", "Communication_Suite"
        };

        /// <summary>
        /// The culture is set before the controls are built, so the "c" formats,
        /// NumberStyles.Currency parsing and DateTime.Parse in Modifier_Zone all use fr-be rules.
        /// </summary>
        public Frm_Lorralor(string Nom_Fichier, string Lng)
        {
            // As in Tools: amounts are typed and shown in fr-be, in euros.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-be");
            // The culture object is created here and not yet used elsewhere, so setting its symbol
            // affects only this thread's amounts: a typed "€" is accepted and displayed amounts
            // end with it.
            Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol = "€";

            Langue = Lng;
            // A file given at start-up is loaded in Frm_Lorralor_Load, once the grids exist.
            if (Nom_Fichier != "")
            {
                Fichier_Lorralor = Nom_Fichier;
                Fichier_Passe_En_Argument = Nom_Fichier;
            }

            // InitializeComponent creates the grids and wires the handlers; loading a file must
            // wait for Frm_Lorralor_Load.
            InitializeComponent();

            CenterToScreen();
        }

        private void Frm_Lorralor_Load(object sender, EventArgs e)
        {
            // Delays are in milliseconds.
            Tt_Boutons.AutoPopDelay = 5000;
            Tt_Boutons.InitialDelay = 1000;
            Tt_Boutons.ReshowDelay = 500;
            Tt_Boutons.ShowAlways = true;

            // Runs before any grid is bound, so its header calls return early and only captions
            // and tooltips are set here.
            Changer_Langue(Langue);
            // Assigned before a start-up file is processed, so a later drop has a target.
            m_DelegateOpenFile = OpenFile;
            if (Fichier_Passe_En_Argument != "")
            {
                Txt_Fichier_Lorralor.Text = Fichier_Passe_En_Argument;
                // Loads the start-up file through the same path as a file chosen in the dialog,
                // including CSV conversion.
                Traiter_Fichier_Selectionne();
            }
        }

        private void b_ouvrir_fichier_Click(object sender, EventArgs e)
        {
            Selectionner_Fichier();
        }

        /// <summary>
        /// Public so that the hosting window can also trigger a file choice.
        /// </summary>
        public void Selectionner_Fichier()
        {
            // The form is emptied before the dialog, so cancelling leaves no file loaded.
            Vider();

            // The Asp-mode dialog has no cancel check. An empty or missing name makes
            // Traiter_Fichier_Selectionne return with the form left empty.
            if (Variables_Globales.Mode_Asp)
            {
                Selection_Fichier_Asp2 SfA2 = new Selection_Fichier_Asp2("LORRALOR", Langue);
                SfA2.ShowDialog(this);
                // Only the displayed path has the UNC root mapped to a drive letter;
                // Fichier_Lorralor keeps the name as returned.
                Txt_Fichier_Lorralor.Text = Variables_Globales.Nom_Fichier_Selectionne.Replace(Variables_Globales.Drive_Unc,
                                                                                               Variables_Globales.Lecteur + @":\");
                Fichier_Lorralor = Variables_Globales.Nom_Fichier_Selectionne;
            }
            else
            {
                // The filter string comes from Message, so its file types depend on Langue.
                openFileDialog1.Filter = Msg.GetMessage(Langue, "FILTRE_FICHIER_LORRALOR");
                openFileDialog1.FileName = "";
                if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                Txt_Fichier_Lorralor.Text = openFileDialog1.FileName;
                Fichier_Lorralor = openFileDialog1.FileName;
            }

            Traiter_Fichier_Selectionne();
        }

        /// <summary>
        /// Resets the model, the path and the counters. It disables every button that needs data;
        /// the select-all and deselect-all buttons stay enabled.
        /// </summary>
        private void Vider()
        {
            Divers.Vider_Grille(Dgv_Donneurs_Odres);
            Divers.Vider_Grille(Dgv_Beneficiaires);
            // The control grid is unbound directly, unlike the two selectable grids, which are
            // emptied through Divers.Vider_Grille.
            Dgv_Donnees_Controle.DataSource = null;
            Xd_Fichier_Xml = new XDocument();
            Fichier_Lorralor = "";
            Txt_Fichier_Lorralor.Text = "";
            l_Val_Nbr_Donneurs_Ordres.Text = "";
            l_Val_Nbr_Beneficiaires.Text = "";
            B_Rechercher_Dans_Tous_Beneficaires.Enabled = false;
            B_Rechercher_Dans_Donneurs_Ordres.Enabled = false;
            B_Rechercher_Dans_Beneficaires.Enabled = false;
            B_Effacer_Donneur_Ordre.Enabled = false;
            Effacer_Beneficiaire.Enabled = false;
            B_Transferer.Enabled = false;
        }

        /// <summary>
        /// Every load, whether from the dialog, start-up or a drop, goes through here.
        /// </summary>
        private void Traiter_Fichier_Selectionne()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A CSV is first converted into a Lorralor file beside it; only that file is then
                // loaded and saved.
                if (Path.GetExtension(Fichier_Lorralor).ToUpper() == ".CSV")
                {
                    // From here on the converted text file is the current file, so later saves
                    // never touch the CSV.
                    Fichier_Lorralor = Transformer_Fichier_Csv_En_Lorralor(Fichier_Lorralor);
                    Txt_Fichier_Lorralor.Text = Fichier_Lorralor;
                }
                // A missing file leaves the form as it was; after Selectionner_Fichier that means
                // empty.
                if (!File.Exists(Fichier_Lorralor))
                {
                    Cursor.Current = Cursors.Arrow;
                    return;
                }
                // Any exception from conversion, parsing or binding reaches the catch, so a partly
                // read file is never left on screen.
                Xd_Fichier_Xml = Lire_Fichier_Lorralor(Fichier_Lorralor);
                Charger_Fichier();
            }
            catch
            {
                // Clears the half-loaded state before warning.
                Vider();
                MessageBox.Show(Msg.GetMessage(Langue, "PROB_FICHIER"), Msg.GetMessage(Langue, "ERREUR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// The file's lines as Xd_Fichier_Xml. A line of an unknown kind or out of place, or a
        /// record that does not fit its layout, throws.
        /// </summary>
        private XDocument Lire_Fichier_Lorralor(string Nom_Fichier)
        {
            // Donneur and Beneficiaire hold the open batch and beneficiary. A record 1, 2 or 9
            // arriving while its parent is null throws NullReferenceException, which rejects lines
            // out of order.
            XElement Racine = new XElement(NameSp + "Lorralor");
            XElement Donneur = null;
            XElement Beneficiaire = null;
            // Read with code page 1252, the same code page Ecrire_Fichier_Lorralor writes with, so
            // accented characters survive a round trip.
            foreach (string Ligne in File.ReadAllLines(Nom_Fichier, Encoding.GetEncoding(1252)))
            {
                // An empty line makes Substring throw, so it is rejected like an unknown record
                // type.
                switch (Ligne.Substring(0, 1))
                {
                    case "0":
                        // Ids are 1-based in file order: the third record 0 gets Id 3. They are
                        // never renumbered after deletions, and Donneur_Courant looks payers up by
                        // this Id.
                        Donneur = new XElement(NameSp + "Donneur_Ordres", new XAttribute("Id", Racine.Elements().Count() + 1),
                                               Donneurs_Ordres_Lorralor.Enregistrement_0.Lire(Ligne, NameSp));
                        Racine.Add(Donneur);
                        break;
                    case "1":
                        Beneficiaire = new XElement(NameSp + "Beneficiaire", Beneficiaires_Lorralor.Enregistrement_1.Lire(Ligne, NameSp));
                        Donneur.Add(Beneficiaire);
                        break;
                    case "2":
                        Beneficiaire.Add(Beneficiaires_Lorralor.Enregistrement_2.Lire(Ligne, NameSp));
                        // Closing the beneficiary makes a second record 2 in a row throw.
                        Beneficiaire = null;
                        break;
                    case "9":
                        Donneur.Add(Donnees_Controles_Lorralor.Enregistrement_9.Lire(Ligne, NameSp));
                        // Closing the batch means every line after a record 9 must start a new
                        // batch with a record 0.
                        Donneur = null;
                        break;
                    default:
                        throw new FormatException(Ligne);
                }
            }
            // Each beneficiary needs its record 2 and each batch its record 9.
            if (Racine.Elements().Any(D => D.Element(NameSp + "Enreg_9") == null) ||
                Racine.Descendants(NameSp + "Beneficiaire").Any(B => B.Element(NameSp + "Enreg_2") == null))
            {
                // The file name becomes the exception message; the caller only shows a generic
                // warning.
                throw new FormatException(Nom_Fichier);
            }
            return new XDocument(Racine);
        }

        /// <summary>
        /// Writes the batches of Document, one record a line ended by CR LF, in the order 0,
        /// (1, 2)..., 9. The bytes are written without a preamble, as the file was read.
        /// </summary>
        private void Ecrire_Fichier_Lorralor(XDocument Document, string Nom_Fichier)
        {
            StringBuilder Texte = new StringBuilder();
            // Only Donneur_Ordres children of the root are written, in document order, so deleted
            // elements simply disappear from the output.
            foreach (XElement Donneur in Document.Root.Elements(NameSp + "Donneur_Ordres"))
            {
                // The records are emitted in the order Lire_Fichier_Lorralor expects, so a written
                // file reads back into the same structure.
                Texte.Append(Donneurs_Ordres_Lorralor.Enregistrement_0.Ecrire(Donneur.Element(NameSp + "Enreg_0"), NameSp) + "\r\n");
                foreach (XElement Beneficiaire in Donneur.Elements(NameSp + "Beneficiaire"))
                {
                    Texte.Append(Beneficiaires_Lorralor.Enregistrement_1.Ecrire(Beneficiaire.Element(NameSp + "Enreg_1"), NameSp) + "\r\n");
                    // Record 2 immediately follows its record 1, even after cells of either were
                    // edited.
                    Texte.Append(Beneficiaires_Lorralor.Enregistrement_2.Ecrire(Beneficiaire.Element(NameSp + "Enreg_2"), NameSp) + "\r\n");
                }
                Texte.Append(Donnees_Controles_Lorralor.Enregistrement_9.Ecrire(Donneur.Element(NameSp + "Enreg_9"), NameSp) + "\r\n");
            }
            // WriteAllBytes replaces any existing file of that name.
            File.WriteAllBytes(Nom_Fichier, Encoding.GetEncoding(1252).GetBytes(Texte.ToString()));
        }

        /// <summary>
        /// Converts a 998_ CSV into a Lorralor file of one batch beside it, named with "998_"
        /// turned into "FOPAI_0823_" (into "823" when the name already holds FOPAI), and returns
        /// that name. The columns are those Tools reads: the first line gives the payer (2 creation
        /// and 4 execution dates ddMMyyyy, 7-10 name, address, postcode, locality, 28 registration,
        /// 30 IBAN), each line a beneficiary (15 reference, 17 amount in cents, 18 name, 20 and 26
        /// communication, 32 IBAN). A Belgian account is the IBAN without its first four characters.
        /// </summary>
        private string Transformer_Fichier_Csv_En_Lorralor(string Fichier_Csv)
        {
            // Only the file name is renamed; the directory is kept.
            string Nom = Path.GetFileName(Fichier_Csv);
            // "998_ABC.csv" becomes "FOPAI_0823_ABC.csv", and "FOPAI_998_X.csv" becomes
            // "FOPAI_823_X.csv". Replace changes every occurrence, and a name with neither pattern
            // keeps its stem.
            Nom = Nom.ToUpper().IndexOf("FOPAI") > -1 ? Nom.Replace("998", "823") : Nom.Replace("998_", "FOPAI_0823_");
            // Example: "998_ABC.csv" ends as "FOPAI_0823_ABC.txt" in the CSV's folder; a file
            // already there is overwritten when written.
            string Fichier = Path.Combine(Path.GetDirectoryName(Fichier_Csv), Path.ChangeExtension(Nom, ".txt"));

            // The converted file always holds exactly one batch, with Id 1.
            XElement Donneur = new XElement(NameSp + "Donneur_Ordres", new XAttribute("Id", 1));
            Enregistrement_Lorralor E0 = Donneurs_Ordres_Lorralor.Enregistrement_0;
            Enregistrement_Lorralor E1 = Beneficiaires_Lorralor.Enregistrement_1;
            Enregistrement_Lorralor E2 = Beneficiaires_Lorralor.Enregistrement_2;
            // Zero marks the first line, which feeds record 0 and is also the first beneficiary.
            // Three CSV lines give sequence numbers 1 to 3 and three beneficiaries.
            int No_Sequence = 0;
            foreach (string Ligne in File.ReadAllLines(Fichier_Csv, Encoding.GetEncoding(1252)))
            {
                // Fields split on tab or semicolon and are trimmed. Empty fields are kept, so
                // indexes stay positional; a line with fewer fields than an index used throws and
                // the load is abandoned.
                string[] Donnees = Ligne.Split('\t', ';').Select(D => D.Trim()).ToArray();
                if (No_Sequence == 0)
                {
                    XElement Enreg_0 = E0.Creer(NameSp);
                    // ParseExact with the invariant culture accepts only eight digits, day then
                    // month then year.
                    E0.Modifier(Enreg_0, NameSp, "Date_Creation", DateTime.ParseExact(Donnees[2], "ddMMyyyy", CultureInfo.InvariantCulture));
                    E0.Modifier(Enreg_0, NameSp, "Date_Execution", DateTime.ParseExact(Donnees[4], "ddMMyyyy", CultureInfo.InvariantCulture));
                    E0.Modifier(Enreg_0, NameSp, "Nom_Donneur_Ordre", Donnees[7]);
                    E0.Modifier(Enreg_0, NameSp, "Adr_Donneur_Ordre", Donnees[8]);
                    E0.Modifier(Enreg_0, NameSp, "Code_Postal_Donneur_Ordre", Donnees[9]);
                    E0.Modifier(Enreg_0, NameSp, "Localite_Donneur_Ordre", Donnees[10]);
                    E0.Modifier(Enreg_0, NameSp, "No_Immatriculation", Donnees[28]);
                    // "BE00123456789012" loses "BE00" and gives account 123456789012.
                    E0.Modifier(Enreg_0, NameSp, "No_Cpt_Donneur_Ordre", long.Parse(Donnees[30].Substring(4)));
                    // The institution is the bank code that starts the Belgian account.
                    E0.Modifier(Enreg_0, NameSp, "No_Code_Institution_Financiere", long.Parse(Donnees[30].Substring(4, 3)));
                    Donneur.Add(Enreg_0);
                }
                No_Sequence++;
                XElement Enreg_1 = E1.Creer(NameSp);
                E1.Modifier(Enreg_1, NameSp, "No_Sequence", No_Sequence);
                E1.Modifier(Enreg_1, NameSp, "No_Compte_Beneficiaire", long.Parse(Donnees[32].Substring(4)));
                // The amount is in cents and divided as a decimal: "160025" becomes 1600.25 with
                // no truncation.
                E1.Modifier(Enreg_1, NameSp, "Montant", long.Parse(Donnees[17]) / 100m);
                E1.Modifier(Enreg_1, NameSp, "Nom_Beneficiaire", Donnees[18]);
                E1.Modifier(Enreg_1, NameSp, "Debut_Commission_Ordinaire", Donnees[20]);
                E1.Modifier(Enreg_1, NameSp, "Premiere_Suite_Communication", Donnees[26]);
                E1.Modifier(Enreg_1, NameSp, "No_Reference", Donnees[15]);
                XElement Enreg_2 = E2.Creer(NameSp);
                // Record 2 carries the same sequence number as its record 1.
                E2.Modifier(Enreg_2, NameSp, "No_Sequence_Type2", No_Sequence);
                Donneur.Add(new XElement(NameSp + "Beneficiaire", Enreg_1, Enreg_2));
            }
            // Record 9 must exist before Calculer_Donnees_Controle, which writes into the batch's
            // existing Enreg_9.
            Donneur.Add(Donnees_Controles_Lorralor.Enregistrement_9.Creer(NameSp));
            Calculer_Donnees_Controle(Donneur);
            // Wrapped in a root like the one Lire_Fichier_Lorralor builds, so
            // Ecrire_Fichier_Lorralor finds the batch under Document.Root.
            Ecrire_Fichier_Lorralor(new XDocument(new XElement(NameSp + "Lorralor", Donneur)), Fichier);
            // The caller adopts this name as Fichier_Lorralor and then reads it back like any text
            // file.
            return Fichier;
        }

        /// <summary>
        /// Rebuilds the batch's record 9 from its beneficiaries: counts of records 1 and of
        /// records 1 and 2, total of the amounts and of the account numbers.
        /// </summary>
        private void Calculer_Donnees_Controle(XElement Donneur)
        {
            Enregistrement_Lorralor E1 = Beneficiaires_Lorralor.Enregistrement_1;
            Enregistrement_Lorralor E9 = Donnees_Controles_Lorralor.Enregistrement_9;
            // Descendants reach the Enreg_1 inside every Beneficiaire of this batch only.
            List<XElement> Enreg_1 = Donneur.Descendants(NameSp + "Enreg_1").ToList();
            XElement Enreg_9 = Donneur.Element(NameSp + "Enreg_9");
            E9.Modifier(Enreg_9, NameSp, "Nbr_Enreg_1", Enreg_1.Count);
            // With one record 2 per beneficiary, three beneficiaries give Nbr_Enreg_1 = 3 and
            // Nbr_Enreg_1_Et_2 = 6. An empty batch gives zeros.
            E9.Modifier(Enreg_9, NameSp, "Nbr_Enreg_1_Et_2", Enreg_1.Count + Donneur.Descendants(NameSp + "Enreg_2").Count());
            // The cast unboxes what Valeur returns, so the amount zone must yield a boxed decimal.
            E9.Modifier(Enreg_9, NameSp, "Montant_Total", Enreg_1.Sum(E => (decimal)E1.Valeur(E, NameSp, "Montant")));
            // Enumerable.Sum over long is checked, so a total beyond long throws OverflowException
            // rather than wrapping.
            E9.Modifier(Enreg_9, NameSp, "Total_Num_Compte", Enreg_1.Sum(E => (long)E1.Valeur(E, NameSp, "No_Compte_Beneficiaire")));
        }

        private void Charger_Fichier()
        {
            // Each payer is rebuilt from its Enreg_0 element, so the grid shows exactly what the
            // XML holds after every change.
            List<Donneurs_Ordres_Lorralor> Liste = new List<Donneurs_Ordres_Lorralor>();
            foreach (XElement D in Xd_Fichier_Xml.Root.Elements(NameSp + "Donneur_Ordres"))
            {
                Donneurs_Ordres_Lorralor Donneur = new Donneurs_Ordres_Lorralor();
                Donneurs_Ordres_Lorralor.Enregistrement_0.Remplir(D.Element(NameSp + "Enreg_0"), NameSp, Donneur);
                // The hidden Id column is what ties a grid row back to its element in
                // Donneur_Courant and Charger_Beneficiaires.
                Donneur.Id_Donneur_Ordres = (int)D.Attribute("Id");
                // Equals the row index, because the list is bound in the same order.
                Donneur.No_Ligne = Liste.Count;
                Liste.Add(Donneur);
            }
            BindingSource Source_Donneurs_Ordres = new BindingSource();
            Source_Donneurs_Ordres.DataSource = Liste;
            // Binding generates the columns named after the class's properties, which the header
            // methods then address by name.
            Dgv_Donneurs_Odres.DataSource = Source_Donneurs_Ordres;

            l_Val_Nbr_Donneurs_Ordres.Text = Dgv_Donneurs_Odres.RowCount.ToString();
            // As in Tools, deleting and exporting payers need more than one payer.
            B_Effacer_Donneur_Ordre.Enabled = Dgv_Donneurs_Odres.RowCount > 1;
            B_Transferer.Enabled = Dgv_Donneurs_Odres.RowCount > 1;
            // A single payer can still be searched.
            B_Rechercher_Dans_Donneurs_Ordres.Enabled = Dgv_Donneurs_Odres.RowCount > 0;

            // Reapplied on every reload.
            Modifier_Style_DataGrid();
            // Must run after binding, since the columns it hides and labels only exist once bound.
            Libelle_Header_Donneurs_Ordres();
            // Called here so the beneficiary and control grids match the current payer after every
            // reload, including after deletions.
            Charger_Beneficiaires();
        }

        /// <summary>
        /// The element of the payer of the current row of Dgv_Donneurs_Odres.
        /// </summary>
        private XElement Donneur_Courant()
        {
            // CurrentRow must not be null; callers check it, or run from a cell event where a row
            // is current.
            int Id = (int)Dgv_Donneurs_Odres.CurrentRow.Cells["Id_Donneur_Ordres"].Value;
            // First throws if no payer carries that Id.
            return Xd_Fichier_Xml.Root.Elements(NameSp + "Donneur_Ordres").First(D => (int)D.Attribute("Id") == Id);
        }

        /// <summary>
        /// Shows the beneficiaries and the control data of the current payer.
        /// </summary>
        private void Charger_Beneficiaires()
        {
            // The grids are emptied first, so with no payer row they stay empty and the counters
            // show 0.
            Divers.Vider_Grille(Dgv_Beneficiaires);
            Dgv_Donnees_Controle.DataSource = null;
            if (Dgv_Donneurs_Odres.CurrentRow != null)
            {
                BindingSource Source_Beneficiaires = new BindingSource();
                Divers Objet = new Divers();
                // The payer's Id and its row index are passed along; the list returned becomes the
                // rows, in the order CellValidating and deletion rely on.
                Source_Beneficiaires.DataSource = Objet.Lire_Beneficiaires_Lorralor(Xd_Fichier_Xml, NameSp,
                    (int)Dgv_Donneurs_Odres.CurrentRow.Cells["Id_Donneur_Ordres"].Value, Dgv_Donneurs_Odres.CurrentRow.Index, Langue);
                Dgv_Beneficiaires.DataSource = Source_Beneficiaires;
            }
            // No payer: as for a payer without beneficiaries.
            l_Val_Nbr_Beneficiaires.Text = Dgv_Beneficiaires.RowCount.ToString();

            Effacer_Beneficiaire.Enabled = Dgv_Beneficiaires.RowCount > 0;
            B_Rechercher_Dans_Beneficaires.Enabled = Dgv_Beneficiaires.RowCount > 0;
            B_Rechercher_Dans_Tous_Beneficaires.Enabled = Dgv_Beneficiaires.RowCount > 0;
            // With no current payer, the search results and the control data are left untouched.
            if (Dgv_Donneurs_Odres.CurrentRow == null)
            {
                return;
            }

            // Results of an open beneficiary search refer to the previous payer.
            foreach (Form F in Application.OpenForms)
            {
                // The search window is found by its form Name, and its results are cleared rather
                // than its window closed.
                if (F.Name == "Search_Beneficiaires_Lorralor")
                {
                    ((Search_Beneficiaires_Lorralor)F).Dgv_Resultat_Recherche.DataSource = null;
                }
            }

            Libelle_Header_Beneficiaire();
            Afficher_Donnees_Controle();
        }

        private void Afficher_Donnees_Controle()
        {
            Donnees_Controles_Lorralor Controle = new Donnees_Controles_Lorralor();
            // Record 9 is read again from the XML, so the grid shows totals just recalculated.
            Donnees_Controles_Lorralor.Enregistrement_9.Remplir(Donneur_Courant().Element(NameSp + "Enreg_9"), NameSp, Controle);
            // A one-element list gives the grid its single row.
            Dgv_Donnees_Controle.DataSource = new List<Donnees_Controles_Lorralor> { Controle };
            Libelle_Header_Donnees_Controle();
        }

        private void Dgv_Donneurs_Odres_SelectionChanged(object sender, EventArgs e)
        {
            // Root is null before any load and after Vider; binding changes can raise this event
            // then, and Charger_Beneficiaires must not run on an empty model.
            if (Xd_Fichier_Xml.Root != null)
            {
                Charger_Beneficiaires();
            }
        }

        private void Modifier_Style_DataGrid()
        {
            // The same look is applied to all three grids.
            foreach (DataGridView Dgv in new[] { Dgv_Donneurs_Odres, Dgv_Beneficiaires, Dgv_Donnees_Controle })
            {
                Dgv.EnableHeadersVisualStyles = false;
                Dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
                Dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                Dgv.BackgroundColor = Color.LightGray;
                Dgv.BorderStyle = BorderStyle.Fixed3D;
                Dgv.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
                Dgv.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
                Dgv.DefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);
            }
        }

        /// <summary>
        /// Public so that the hosting window can switch language while a file is open; the headers
        /// are relabelled only for grids that are bound.
        /// </summary>
        public void Changer_Langue(string Lng)
        {
            Langue = Lng;
            Gb_Fichier_Lorralor.Text = Msg.GetMessage(Langue, "SEL_FICHIER_LORRALOR");
            Gb_Donneurs_Ordres.Text = Msg.GetMessage(Langue, "DONNEURS_ORDRES");
            Gb_Beneficiaires.Text = Msg.GetMessage(Langue, "BENEFICIAIRES");
            Gb_Donnees_Controle.Text = Msg.GetMessage(Langue, "DONNEES_CONTROLES");

            // Clears the previous language's tooltips before setting new ones.
            Tt_Boutons.RemoveAll();
            Tt_Boutons.SetToolTip(b_ouvrir_fichier, Msg.GetMessage(Langue, "SELECTIONNER_FICHIER"));
            Tt_Boutons.SetToolTip(B_Rechercher_Dans_Tous_Beneficaires, Msg.GetMessage(Langue, "RECH_TOUS_BENEF"));
            Tt_Boutons.SetToolTip(B_Rechercher_Dans_Donneurs_Ordres, Msg.GetMessage(Langue, "RECH_DONNEUR_ORDRE"));
            Tt_Boutons.SetToolTip(B_Transferer, Msg.GetMessage(Langue, "EXPORTER_DONNEURS_ORDRES"));
            Tt_Boutons.SetToolTip(B_Effacer_Donneur_Ordre, Msg.GetMessage(Langue, "EFFACER_DONNEUR_ORDRE"));
            Tt_Boutons.SetToolTip(B_Rechercher_Dans_Beneficaires, Msg.GetMessage(Langue, "RECH_BENEF_DONNEUR_ORDRE"));
            Tt_Boutons.SetToolTip(Effacer_Beneficiaire, Msg.GetMessage(Langue, "EFFACER_BENEF"));
            Tt_Boutons.SetToolTip(B_Sel_All_Donneurs_Ordres, Msg.GetMessage(Langue, "SEL_ALL"));
            Tt_Boutons.SetToolTip(B_Sel_All_Beneficiaires, Msg.GetMessage(Langue, "SEL_ALL"));
            Tt_Boutons.SetToolTip(B_Desel_All_Donneurs_Ordres, Msg.GetMessage(Langue, "DESEL_ALL"));
            Tt_Boutons.SetToolTip(B_Desel_All_Beneficiaires, Msg.GetMessage(Langue, "DESEL_ALL"));

            l_Nbr_Donneurs_Ordres.Text = Msg.GetMessage(Langue, "NBR_DONNEURS_ORDRES");
            l_Nbr_Beneficiaires.Text = Msg.GetMessage(Langue, "NBR_BENEF");

            Libelle_Header_Donneurs_Ordres();
            Libelle_Header_Beneficiaire();
            Libelle_Header_Donnees_Controle();
        }

        /// <summary>
        /// Sets a column's header text (from Message), its format and, for an editable column,
        /// the colour of the cells that can be changed.
        /// </summary>
        private void Entete(DataGridView Dgv, string Colonne, string Cle, string Format = null)
        {
            // Columns[Colonne] is null when no bound property has that name, and the call then
            // throws; the names here must match the data classes.
            Dgv.Columns[Colonne].HeaderText = Msg.GetMessage(Langue, Cle);
            if (Format != null)
            {
                Dgv.Columns[Colonne].DefaultCellStyle.Format = Format;
            }
            // The highlight comes from the same list that allows editing, so colouring and
            // editability always agree.
            if (Colonnes_Modifiables.Contains(Colonne))
            {
                Dgv.Columns[Colonne].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
            }
        }

        private void Libelle_Header_Donneurs_Ordres()
        {
            // The named columns only exist once a list is bound.
            if (Dgv_Donneurs_Odres.DataSource == null)
            {
                return;
            }
            // Id_Donneur_Ordres is only hidden, not removed, because Donneur_Courant reads its
            // cell value.
            foreach (string Colonne in new[] { "Id_Donneur_Ordres", "Identifiant", "Zero", "Inter_Banquaire", "Zone_Reservee", "Code_Version", "No_Ligne" })
            {
                Dgv_Donneurs_Odres.Columns[Colonne].Visible = false;
            }
            Entete(Dgv_Donneurs_Odres, "Date_Creation", "DT_CREATION", "dd/MM/yyyy");
            Entete(Dgv_Donneurs_Odres, "Code_Application", "APPL");
            Entete(Dgv_Donneurs_Odres, "Double", "DBL");
            Entete(Dgv_Donneurs_Odres, "Date_Execution", "DT_EXECUTION_DEMANDEE", "dd/MM/yyyy");
            // 123456789002 shows as "123-4567890-02".
            Entete(Dgv_Donneurs_Odres, "No_Cpt_Donneur_Ordre", "CPT_DONNEURS_ORDRES", "000-0000000-00");
            Entete(Dgv_Donneurs_Odres, "No_Code_Institution_Financiere", "INSTITU_FIN");
            Entete(Dgv_Donneurs_Odres, "Objet_Paiement", "OBJ_PAIEMENT");
            Entete(Dgv_Donneurs_Odres, "Nom_Donneur_Ordre", "NOM");
            Entete(Dgv_Donneurs_Odres, "Adr_Donneur_Ordre", "ADRESSE");
            Entete(Dgv_Donneurs_Odres, "Code_Postal_Donneur_Ordre", "CODE_POSTAL");
            Entete(Dgv_Donneurs_Odres, "Localite_Donneur_Ordre", "LOCALITE");
            Entete(Dgv_Donneurs_Odres, "Langue_Donneur_Ordre", "LANGUE");
            Entete(Dgv_Donneurs_Odres, "No_Immatriculation", "NUM_IMMATRICULATION");
            // The width is set after binding because the check-box column stays first and is not
            // generated.
            Dgv_Donneurs_Odres.Columns["Selection"].Width = 30;
        }

        private void Libelle_Header_Beneficiaire()
        {
            if (Dgv_Beneficiaires.DataSource == null)
            {
                return;
            }
            // The hidden columns hold keys, sequence numbers and blank fields that the user has no
            // reason to see.
            foreach (string Colonne in new[] { "Id_Donneur_Ordres", "Identifiant", "No_Sequence", "Blanc", "Blanc_Type2", "No_Ligne", "No_Ligne_Donneur_Ordre" })
            {
                Dgv_Beneficiaires.Columns[Colonne].Visible = false;
            }
            Entete(Dgv_Beneficiaires, "No_Compte_Beneficiaire", "COMPTE", "000-0000000-00");
            Entete(Dgv_Beneficiaires, "Nom_Beneficiaire", "NOM");
            // "c" shows amounts in fr-be currency format with the euro symbol set in the
            // constructor.
            Entete(Dgv_Beneficiaires, "Montant", "MONTANT", "c");
            Entete(Dgv_Beneficiaires, "Debut_Commission_Ordinaire", "DEBUT_COM_ORDINAIRE");
            Entete(Dgv_Beneficiaires, "Premiere_Suite_Communication", "PREMIERE_SUITE_COM");
            Entete(Dgv_Beneficiaires, "Code_Langue", "CD_LANGUE");
            Entete(Dgv_Beneficiaires, "Code_Nature", "CD_NATURE");
            Entete(Dgv_Beneficiaires, "No_Reference", "REFERENCE");
            Entete(Dgv_Beneficiaires, "Adresse_Beneficiaire", "ADRESSE");
            Entete(Dgv_Beneficiaires, "Code_Postal_Beneficiaire", "CODE_POSTAL");
            Entete(Dgv_Beneficiaires, "Localite_Beneficiaire", "LOCALITE");
            Entete(Dgv_Beneficiaires, "Communication_Suite", "COMMUNICATION_2EME_SUITE");
            Entete(Dgv_Beneficiaires, "Code_Frais", "CD_FRAIS");
            Entete(Dgv_Beneficiaires, "Code_Civilite_Beneficiaire", "CD_CIVIL");
            Dgv_Beneficiaires.Columns["Selection_Benef"].Width = 30;
        }

        private void Libelle_Header_Donnees_Controle()
        {
            if (Dgv_Donnees_Controle.DataSource == null)
            {
                return;
            }
            Entete(Dgv_Donnees_Controle, "Nbr_Enreg_1", "NBR_ENREG_1");
            Entete(Dgv_Donnees_Controle, "Nbr_Enreg_1_Et_2", "NBR_ENREG_1_ET_2");
            // The total is shown in the same currency format as the individual amounts.
            Entete(Dgv_Donnees_Controle, "Montant_Total", "MONTANT_TOTAL", "c");
            Entete(Dgv_Donnees_Controle, "Total_Num_Compte", "TOTAL_NUM_COMPTE");
        }

        /// <summary>
        /// Wired to all three grids by Grille; the control grid is read-only as well.
        /// </summary>
        private void Edition_Cellule(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView Dgv = (DataGridView)sender;
            // Only the column name is checked, so the same editable names apply whichever grid
            // sent the event.
            e.Cancel = !Colonnes_Modifiables.Contains(Dgv.Columns[e.ColumnIndex].Name);
        }

        private void Dgv_Donneurs_Odres_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string Nom_Colonne = Dgv_Donneurs_Odres.Columns[e.ColumnIndex].Name;
            // Only the check box is skipped by name. A cell left without changing its text is
            // never checked, so merely tabbing through gives no warning.
            if (Nom_Colonne == "Selection" || !Valeur_Changee(Dgv_Donneurs_Odres, e))
            {
                return;
            }
            // The column name doubles as the zone name in record 0. A rejected value sets Cancel
            // and keeps the user in the cell.
            e.Cancel = !Modifier_Zone(Donneurs_Ordres_Lorralor.Enregistrement_0, Donneur_Courant().Element(NameSp + "Enreg_0"),
                                      Nom_Colonne, e.FormattedValue.ToString());
        }

        private void Dgv_Beneficiaires_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string Nom_Colonne = Dgv_Beneficiaires.Columns[e.ColumnIndex].Name;
            if (Nom_Colonne == "Selection_Benef" || !Valeur_Changee(Dgv_Beneficiaires, e))
            {
                return;
            }
            XElement Donneur = Donneur_Courant();
            // Relies on grid rows being in the same order as the Beneficiaire elements.
            XElement Beneficiaire = Donneur.Elements(NameSp + "Beneficiaire").ElementAt(e.RowIndex);
            // A column unknown to record 1 is looked up in record 2.
            Enregistrement_Lorralor Enregistrement = Beneficiaires_Lorralor.Enregistrement_1.Zone(Nom_Colonne) != null
                                                     ? Beneficiaires_Lorralor.Enregistrement_1
                                                     : Beneficiaires_Lorralor.Enregistrement_2;
            // The record's Nom selects its child element inside the beneficiary.
            e.Cancel = !Modifier_Zone(Enregistrement, Beneficiaire.Element(NameSp + Enregistrement.Nom), Nom_Colonne, e.FormattedValue.ToString());
            // The batch's control data follow an amount or an account change.
            if (!e.Cancel && (Nom_Colonne == "Montant" || Nom_Colonne == "No_Compte_Beneficiaire"))
            {
                Calculer_Donnees_Controle(Donneur);
                Afficher_Donnees_Controle();
            }
        }

        /// <summary>
        /// Compares text with text: an account shown as "123-4567890-02" and retyped identically
        /// counts as unchanged.
        /// </summary>
        private static bool Valeur_Changee(DataGridView Dgv, DataGridViewCellValidatingEventArgs e)
        {
            object Ancienne = Dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue;
            // Columns outside Colonnes_Modifiables are never reported as changed.
            return Colonnes_Modifiables.Contains(Dgv.Columns[e.ColumnIndex].Name) &&
                   e.FormattedValue.ToString() != (Ancienne == null ? "" : Ancienne.ToString());
        }

        /// <summary>
        /// Checks the text typed in a cell and writes it into its zone of the record. When it is
        /// not valid (an account failing the modulo 97 check, an institution number over three
        /// digits, an amount that is not one, a date that is not one, a text longer than its
        /// zone) the user gets the column's message and false is returned, leaving the record
        /// unchanged.
        /// </summary>
        private bool Modifier_Zone(Enregistrement_Lorralor Enregistrement, XElement Element, string Nom_Colonne, string Texte)
        {
            // The zone supplies both the type used to parse the text and the length shown in the
            // default message.
            Zone_Lorralor Zone = Enregistrement.Zone(Nom_Colonne);
            bool Compte = Nom_Colonne == "No_Cpt_Donneur_Ordre" || Nom_Colonne == "No_Compte_Beneficiaire";
            try
            {
                // Text zones keep the string; any length check happens in Enregistrement.Modifier,
                // whose exception leads to the default message.
                object Valeur = Texte;
                switch (Zone.Type)
                {
                    case Type_Zone_Lorralor.Nombre:
                        // Dashes are removed first, so "123-4567890-02" gives 123456789002.
                        // NumberStyles.None then rejects signs, spaces and separators.
                        Valeur = long.Parse(Texte.Replace("-", ""), NumberStyles.None);
                        // Only the two account columns get the modulo check; other number zones
                        // are only parsed.
                        if (Compte && !new Divers().Verifier_Compte_Belge((long)Valeur))
                        {
                            throw new FormatException(Texte);
                        }
                        break;
                    case Type_Zone_Lorralor.Montant:
                        // NumberStyles.Currency accepts the euro symbol, thousands separators and
                        // the fr-be decimal comma.
                        Valeur = decimal.Parse(Texte, NumberStyles.Currency);
                        // A point only as the cell shows it ("1.600,25 €"): 1600.25 is not 160025.
                        if (Texte.Contains(".") && !((decimal)Valeur).ToString("c").StartsWith(Texte))
                        {
                            throw new FormatException(Texte);
                        }
                        break;
                    case Type_Zone_Lorralor.Date:
                        // Parsed with fr-be rules, day before month, matching the "dd/MM/yyyy"
                        // display.
                        Valeur = DateTime.Parse(Texte);
                        break;
                }
                // Reached only after parsing succeeded, so the record changes only with a valid
                // value.
                Enregistrement.Modifier(Element, NameSp, Nom_Colonne, Valeur);
                return true;
            }
            catch
            {
                // The default assumes a text zone and appends its length: with Longueur 35 the
                // message is followed by "35".
                string Cle = "MSG_LNG_KO", Titre = "LNG_KO", Suite = Zone.Longueur.ToString();
                // The account test comes first, so a rejected account never gets the institution
                // message, although both are number zones.
                if (Compte)
                {
                    Cle = "MSG_NO_CPT_KO"; Titre = "CPT_PAS_VALIDE"; Suite = "";
                }
                else if (Zone.Type == Type_Zone_Lorralor.Nombre)
                {
                    Cle = "NO_INSTITUTION_INVALIDE"; Titre = "INSTITU_FIN_KO"; Suite = "";
                }
                else if (Zone.Type == Type_Zone_Lorralor.Montant)
                {
                    Cle = "MSG_MT_KO"; Titre = "DONNEE_INVALIDE"; Suite = "";
                }
                else if (Zone.Type == Type_Zone_Lorralor.Date)
                {
                    Cle = "MSG_DT_EXECUTION_FORMAT_KO"; Titre = "DT_KO"; Suite = "";
                }
                MessageBox.Show(Msg.GetMessage(Langue, Cle) + Suite, Msg.GetMessage(Langue, Titre), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // False makes the calling handler set Cancel and keep the cell in edit.
                return false;
            }
        }

        /// <summary>
        /// The grid turns the text of a validated cell back into its value: an account without
        /// its dashes, an amount with its currency symbol.
        /// Sous Mono, jamais levé : Controler_Texte_Saisi l'appelle pour un texte accepté.
        /// </summary>
        private void Dgv_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Both tests run, but a column can match only one of them.
            string Nom_Colonne = ((DataGridView)sender).Columns[e.ColumnIndex].Name;
            if (Nom_Colonne == "No_Cpt_Donneur_Ordre" || Nom_Colonne == "No_Compte_Beneficiaire")
            {
                // "123-4567890-02" becomes 123456789002.
                e.Value = long.Parse(e.Value.ToString().Replace("-", ""));
                // ParsingApplied tells the grid to take e.Value as it is instead of converting the
                // text itself.
                e.ParsingApplied = true;
            }
            if (Nom_Colonne == "Montant")
            {
                // "1.600,25 €" becomes 1600.25 under the fr-be culture.
                e.Value = decimal.Parse(e.Value.ToString(), NumberStyles.Currency);
                e.ParsingApplied = true;
            }
        }

        /// <summary>
        /// Sous Mono, un texte que la grille ne peut convertir est donné au contrôle de la colonne ;
        /// accepté (un compte avec ses tirets, un montant avec son symbole), il est converti par
        /// Dgv_CellParsing et mis dans la cellule.
        /// </summary>
        private void Controler_Texte_Saisi(object sender, DataGridViewDataErrorEventArgs e, DataGridViewCellValidatingEventHandler Controle)
        {
            DataGridView Dgv = (DataGridView)sender;
            // The text comes from the editing control; with no editor open, the value is null.
            DataGridViewCellParsingEventArgs Saisie = new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, Dgv.EditingControl == null ? null : Dgv.EditingControl.Text, null, null);
            if (Divers.Controler_Texte_Saisi(sender, e, Controle))
            {
                Dgv_CellParsing(sender, Saisie);
                // The converted value is written into the cell directly, as the grid would have
                // done itself.
                Dgv[e.ColumnIndex, e.RowIndex].Value = Saisie.Value;
            }
        }

        /// <summary>
        /// Convert.ToBoolean turns a null cell into false, so a box never ticked counts as not
        /// selected.
        /// </summary>
        private static bool Est_Selectionne(DataGridViewRow Ligne, string Colonne)
        {
            return Convert.ToBoolean(Ligne.Cells[Colonne].Value);
        }

        private void Effacer_Paiement_Click(object sender, EventArgs e)
        {
            Effacer_Beneficiaires_Selectionnes();
        }

        /// <summary>
        /// Public so that the hosting window can trigger deletion.
        /// </summary>
        public void Effacer_Beneficiaires_Selectionnes()
        {
            DialogResult result = MessageBox.Show(Msg.GetMessage(Langue, "MSG_EFFACER_BENEFICIAIRES"), Msg.GetMessage(Langue, "SUPPRESSION"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Cancelling the question, or having no current payer, removes nothing.
            if (result != DialogResult.OK || Dgv_Donneurs_Odres.CurrentRow == null)
            {
                return;
            }
            XElement Donneur = Donneur_Courant();
            // The list is captured before any removal, so positions still match row indexes while
            // elements are removed. Ticking rows 0 and 2 removes the first and third
            // beneficiaries, not the first and fourth.
            List<XElement> Beneficiaires = Donneur.Elements(NameSp + "Beneficiaire").ToList();
            foreach (DataGridViewRow Ligne in Dgv_Beneficiaires.Rows)
            {
                if (Est_Selectionne(Ligne, "Selection_Benef"))
                {
                    Beneficiaires[Ligne.Index].Remove();
                }
            }
            // The control data and the rows (No_Ligne numbered again) are rebuilt from the batch.
            Calculer_Donnees_Controle(Donneur);
            Charger_Beneficiaires();
        }

        private void B_Effacer_Donneur_Ordre_Click(object sender, EventArgs e)
        {
            Effacer_Donneurs_Ordres_Selectionnes(false);
        }

        /// <summary>
        /// The export passes true, because it has already written the batches and asks nothing.
        /// </summary>
        public void Effacer_Donneurs_Ordres_Selectionnes(Boolean Sans_Avertissement)
        {
            if (!Sans_Avertissement &&
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_EFFACER_DONNEURS_ORDRES"), Msg.GetMessage(Langue, "SUPPRESSION"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The selected elements are resolved to a list before any removal, so removing them
            // cannot shift the rows still to be read.
            foreach (XElement Donneur in Donneurs_Selectionnes())
            {
                Donneur.Remove();
            }
            // Remaining payers keep their Id attributes; only No_Ligne is renumbered.
            Charger_Fichier();
        }

        private List<XElement> Donneurs_Selectionnes()
        {
            List<XElement> Donneurs = Xd_Fichier_Xml.Root.Elements(NameSp + "Donneur_Ordres").ToList();
            // Row index N maps to the Nth Donneur_Ordres element, which holds because
            // Charger_Fichier binds them in document order.
            return Dgv_Donneurs_Odres.Rows.Cast<DataGridViewRow>().Where(L => Est_Selectionne(L, "Selection")).Select(L => Donneurs[L.Index]).ToList();
        }

        private void B_Transferer_Click(object sender, EventArgs e)
        {
            Exporter_Donneur_Ordres();
        }

        /// <summary>
        /// As Tools does: the selected payers' batches are written to a new file and removed from
        /// the open one. The proposed name starts with the first selected payer's registration.
        /// </summary>
        public void Exporter_Donneur_Ordres()
        {
            SaveFileDialog Save_File_Dialog = new SaveFileDialog();
            Save_File_Dialog.Filter = Msg.GetMessage(Langue, "FILTRE_FICHIER_LORRALOR_SAVE");
            // The selection is read before the dialog opens.
            List<XElement> Donneurs = Donneurs_Selectionnes();
            // With nothing selected, the proposed name starts with "_".
            string Immatriculation = Donneurs.Count == 0 ? "" : (string)Donneurs_Ordres_Lorralor.Enregistrement_0.Valeur(Donneurs[0].Element(NameSp + "Enreg_0"), NameSp, "No_Immatriculation");
            Save_File_Dialog.FileName = Immatriculation + "_" + Path.GetFileName(Fichier_Lorralor);
            if (Save_File_Dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                // The selected elements are written under a new root; they stay in the open
                // document until the next line.
                Ecrire_Fichier_Lorralor(new XDocument(new XElement(NameSp + "Lorralor", Donneurs)), Save_File_Dialog.FileName);
                // Removal happens only after the write succeeded; a failed write leaves the open
                // file unchanged.
                Effacer_Donneurs_Ordres_Selectionnes(true);
                MessageBox.Show(Msg.GetMessage(Langue, "EXPORT_OK") + Save_File_Dialog.FileName);
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "EXPORT_ERREUR"), Msg.GetMessage(Langue, "ERREUR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void B_Sel_All_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            Cocher(Dgv_Donneurs_Odres, "Selection", true);
        }

        private void B_Desel_All_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            Cocher(Dgv_Donneurs_Odres, "Selection", false);
        }

        private void B_Sel_All_Beneficiaires_Click(object sender, EventArgs e)
        {
            Cocher(Dgv_Beneficiaires, "Selection_Benef", true);
        }

        private void B_Desel_All_Beneficiaires_Click(object sender, EventArgs e)
        {
            Cocher(Dgv_Beneficiaires, "Selection_Benef", false);
        }

        private static void Cocher(DataGridView Dgv, string Colonne, bool Valeur)
        {
            // Every row's cell is set, whether visible or not.
            foreach (DataGridViewRow Ligne in Dgv.Rows)
            {
                Ligne.Cells[Colonne].Value = Valeur;
            }
        }

        public void Enregistrer_Sous()
        {
            // Does nothing when no file is loaded.
            if (Fichier_Lorralor != "")
            {
                SaveFileDialog Save_File_Dialog = new SaveFileDialog();
                Save_File_Dialog.Filter = Msg.GetMessage(Langue, "FILTRE_FICHIER_LORRALOR_SAVE");
                // Only the file-name part of Nom_Horodate's result is proposed; the dialog chooses
                // the folder.
                Save_File_Dialog.FileName = Path.GetFileName(Enregistrement_Lorralor.Nom_Horodate(Fichier_Lorralor, "_"));
                if (Save_File_Dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                // Any Origine other than "Enregistrer" writes the chosen name as it is.
                Sauver_Fichier(Save_File_Dialog.FileName, "Enregistrer_Sous");
            }
        }

        /// <summary>
        /// "Enregistrer" never overwrites the opened file: it writes beside it under a new
        /// "#yyyyMMdd-HHmmss" name, which becomes the current file. Any other Origine writes
        /// Nom_Fichier itself.
        /// </summary>
        public void Sauver_Fichier(string Nom_Fichier, string Origine)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Does nothing, apart from the cursor, when no file is loaded.
            if (Fichier_Lorralor != "")
            {
                string Nom_Deux = Origine == "Enregistrer" ? Enregistrement_Lorralor.Nom_Horodate(Nom_Fichier, "-") : Nom_Fichier;
                Ecrire_Fichier_Lorralor(Xd_Fichier_Xml, Nom_Deux);
                // In Asp mode, the UNC root is shown as a drive letter, as in
                // Selectionner_Fichier.
                Txt_Fichier_Lorralor.Text = Variables_Globales.Mode_Asp
                                            ? Nom_Deux.Replace(Variables_Globales.Drive_Unc, Variables_Globales.Lecteur + @":\")
                                            : Nom_Deux;
                // The written file becomes the current one, so the next time-stamped save derives
                // its name from it.
                Fichier_Lorralor = Nom_Deux;
                MessageBox.Show(Msg.GetMessage(Langue, "FICHIER_SAUVE") + " : " + Txt_Fichier_Lorralor.Text, this.Text);
            }
            Cursor.Current = Cursors.Arrow;
        }

        public void Quitter_Fenetre()
        {
            // Answering OK saves through the time-stamped "Enregistrer"; the window closes
            // whatever the answer.
            DialogResult result = MessageBox.Show(Msg.GetMessage(Langue, "MSG_SAVE"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                // With no file loaded, Sauver_Fichier does nothing and the window still closes.
                Sauver_Fichier(Fichier_Lorralor, "Enregistrer");
            }
            Close();
        }

        public void Afficher_Rapport()
        {
            if (Fichier_Lorralor != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                Rapport_Lorralor_Fr Form = new Rapport_Lorralor_Fr();
                // Shown modally; the report form receives no data from this window.
                Form.ShowDialog(Parent);
                Cursor.Current = Cursors.Arrow;
            }
            else
            {
                MessageBox.Show(Msg.GetMessage(Langue, "NO_FICHIER_TRT_RAPPORT"), this.Text);
            }
        }

        /// <summary>
        /// Each search window is opened only once; an open one is left as it is.
        /// </summary>
        private void Ouvrir_Recherche(string Nom, Func<Form> Creer)
        {
            // Open windows are matched by their Name.
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == Nom)
                {
                    return;
                }
            }
            // Shown non-modally, so this window stays usable while searching.
            Creer().Show(Parent);
        }

        private void B_Rechercher_Dans_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            // The string must equal the search form's Name for the single-instance check to find
            // it.
            Ouvrir_Recherche("Search_Donneus_Ordres_Lorralor", () => new Search_Donneus_Ordres_Lorralor());
        }

        private void B_Rechercher_Dans_Beneficaires_Click(object sender, EventArgs e)
        {
            Ouvrir_Recherche("Search_Beneficiaires_Lorralor", () => new Search_Beneficiaires_Lorralor());
        }

        private void B_Rechercher_Dans_Tous_Beneficaires_Click(object sender, EventArgs e)
        {
            Ouvrir_Recherche("Search_All_Beneficiaires_Lorralor", () => new Search_All_Beneficiaires_Lorralor());
        }

        /// <summary>
        /// Unlike Selectionner_Fichier, the form is not emptied first; a successful load replaces
        /// the model, and a failed one empties the form.
        /// </summary>
        private void OpenFile(string sFile)
        {
            Txt_Fichier_Lorralor.Text = sFile;
            Fichier_Lorralor = sFile;
            Traiter_Fichier_Selectionne();
        }

        private void Frm_Lorralor_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, as a copy; anything else shows the no-drop cursor.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void Frm_Lorralor_DragDrop(object sender, DragEventArgs e)
        {
            // The drop data is an array of paths; only the first is processed.
            Array aData = (Array)e.Data.GetData(DataFormats.FileDrop);
            if (aData != null)
            {
                // As in Tools: the drop returns to its source before the first file, possibly a
                // CSV to convert, is processed.
                this.BeginInvoke(this.m_DelegateOpenFile, new Object[] { aData.GetValue(0).ToString() });
                // Brings the window forward after a drop from another program.
                this.Activate();
            }
        }

        private Button Bouton(Control Conteneur, Image Image, int X, int Y, EventHandler Clic, bool Actif = true)
        {
            // Every toolbar button shares this size, with an image and no text; tooltips are set
            // later by Changer_Langue.
            Button B = new Button();
            B.Image = Image;
            B.Location = new Point(X, Y);
            B.Size = new Size(36, 26);
            B.UseVisualStyleBackColor = true;
            B.Enabled = Actif;
            B.Click += Clic;
            Conteneur.Controls.Add(B);
            return B;
        }

        private DataGridView Grille(Control Conteneur, int Y, int Hauteur, DataGridViewCheckBoxColumn Selection)
        {
            DataGridView Dgv = new DataGridView();
            // Rows can be neither added nor deleted through the grid; deletion goes through the
            // XML and a reload.
            Dgv.AllowUserToAddRows = false;
            Dgv.AllowUserToDeleteRows = false;
            Dgv.AllowUserToResizeRows = false;
            Dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            if (Selection != null)
            {
                // Added before binding, so the check-box column stays first and is not generated
                // from the data.
                Dgv.Columns.Add(Selection);
            }
            Dgv.Location = new Point(12, Y);
            Dgv.Size = new Size(906, Hauteur);
            // Every grid gets the same edit filter and parsing handler, so column names decide the
            // behaviour.
            Dgv.CellBeginEdit += Edition_Cellule;
            Dgv.CellParsing += Dgv_CellParsing;
            // Sous Mono, la flèche droite ne quitte pas la dernière colonne visible.
            Dgv.KeyDown += Divers.Garder_Derniere_Colonne;
            Conteneur.Controls.Add(Dgv);
            return Dgv;
        }

        private Label Libelle(Control Conteneur, int X, int Y)
        {
            Label L = new Label();
            L.AutoSize = true;
            // Used both for the caption labels and for the count labels.
            L.ForeColor = Color.SaddleBrown;
            L.Location = new Point(X, Y);
            Conteneur.Controls.Add(L);
            return L;
        }

        /// <summary>
        /// Builds every control in code. Each grid's DataError is routed to Controler_Texte_Saisi
        /// with that grid's own validating handler. The search, export and delete buttons start
        /// disabled until Charger_Fichier or Charger_Beneficiaires enables them. Drops are accepted
        /// both on the form and on the path box.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog1 = new OpenFileDialog();
            this.SuspendLayout();

            this.Gb_Fichier_Lorralor = new GroupBox { Location = new Point(1, 8), Size = new Size(580, 48), Name = "Gb_Fichier_Lorralor" };
            this.Txt_Fichier_Lorralor = new TextBox { AllowDrop = true, BackColor = Color.White, ReadOnly = true, Location = new Point(5, 17), Size = new Size(497, 20) };
            this.Txt_Fichier_Lorralor.DragEnter += new DragEventHandler(this.Frm_Lorralor_DragEnter);
            this.Txt_Fichier_Lorralor.DragDrop += new DragEventHandler(this.Frm_Lorralor_DragDrop);
            this.Gb_Fichier_Lorralor.Controls.Add(this.Txt_Fichier_Lorralor);
            this.b_ouvrir_fichier = Bouton(this.Gb_Fichier_Lorralor, Properties.Resources.Pb_open, 508, 13, this.b_ouvrir_fichier_Click);
            this.B_Rechercher_Dans_Tous_Beneficaires = Bouton(this, Properties.Resources.Pb_retrieve, 925, 20, this.B_Rechercher_Dans_Tous_Beneficaires_Click, false);

            this.Gb_Donneurs_Ordres = new GroupBox { Location = new Point(4, 60), Size = new Size(961, 183), Name = "Gb_Donneurs_Ordres" };
            this.Selection = new DataGridViewCheckBoxColumn { Name = "Selection", HeaderText = "Sel." };
            this.Dgv_Donneurs_Odres = Grille(this.Gb_Donneurs_Ordres, 19, 129, this.Selection);
            this.Dgv_Donneurs_Odres.Name = "Dgv_Donneurs_Odres";
            this.Dgv_Donneurs_Odres.CellValidating += new DataGridViewCellValidatingEventHandler(this.Dgv_Donneurs_Odres_CellValidating);
            this.Dgv_Donneurs_Odres.DataError += (s, e) => Controler_Texte_Saisi(s, e, Dgv_Donneurs_Odres_CellValidating);
            this.Dgv_Donneurs_Odres.SelectionChanged += new EventHandler(this.Dgv_Donneurs_Odres_SelectionChanged);
            this.B_Rechercher_Dans_Donneurs_Ordres = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources.Pb_retrieve, 921, 19, this.B_Rechercher_Dans_Donneurs_Ordres_Click, false);
            this.B_Transferer = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources.transfert1_16_16, 921, 54, this.B_Transferer_Click, false);
            this.B_Effacer_Donneur_Ordre = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources.Pb_Effacer, 921, 88, this.B_Effacer_Donneur_Ordre_Click, false);
            this.B_Sel_All_Donneurs_Ordres = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources._checked, 12, 153, this.B_Sel_All_Donneurs_Ordres_Click);
            this.B_Desel_All_Donneurs_Ordres = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources._unchecked, 54, 153, this.B_Desel_All_Donneurs_Ordres_Click);
            this.l_Nbr_Donneurs_Ordres = Libelle(this.Gb_Donneurs_Ordres, 640, 158);
            this.l_Val_Nbr_Donneurs_Ordres = Libelle(this.Gb_Donneurs_Ordres, 815, 158);

            this.Gb_Beneficiaires = new GroupBox { Location = new Point(4, 247), Size = new Size(961, 237), Name = "Gb_Beneficiaires" };
            this.Selection_Benef = new DataGridViewCheckBoxColumn { Name = "Selection_Benef", HeaderText = "Sel." };
            this.Dgv_Beneficiaires = Grille(this.Gb_Beneficiaires, 15, 186, this.Selection_Benef);
            this.Dgv_Beneficiaires.Name = "Dgv_Beneficiaires";
            this.Dgv_Beneficiaires.CellValidating += new DataGridViewCellValidatingEventHandler(this.Dgv_Beneficiaires_CellValidating);
            this.Dgv_Beneficiaires.DataError += (s, e) => Controler_Texte_Saisi(s, e, Dgv_Beneficiaires_CellValidating);
            this.B_Rechercher_Dans_Beneficaires = Bouton(this.Gb_Beneficiaires, Properties.Resources.Pb_retrieve, 922, 15, this.B_Rechercher_Dans_Beneficaires_Click, false);
            this.Effacer_Beneficiaire = Bouton(this.Gb_Beneficiaires, Properties.Resources.Pb_Effacer, 922, 175, this.Effacer_Paiement_Click, false);
            this.B_Sel_All_Beneficiaires = Bouton(this.Gb_Beneficiaires, Properties.Resources._checked, 12, 207, this.B_Sel_All_Beneficiaires_Click);
            this.B_Desel_All_Beneficiaires = Bouton(this.Gb_Beneficiaires, Properties.Resources._unchecked, 54, 207, this.B_Desel_All_Beneficiaires_Click);
            this.l_Nbr_Beneficiaires = Libelle(this.Gb_Beneficiaires, 640, 210);
            this.l_Val_Nbr_Beneficiaires = Libelle(this.Gb_Beneficiaires, 815, 210);

            this.Gb_Donnees_Controle = new GroupBox { Location = new Point(4, 488), Size = new Size(961, 82), Name = "Gb_Donnees_Controle" };
            this.Dgv_Donnees_Controle = Grille(this.Gb_Donnees_Controle, 17, 58, null);
            this.Dgv_Donnees_Controle.Name = "Dgv_Donnees_Controle";
            this.Dgv_Donnees_Controle.ReadOnly = true;

            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(970, 575);
            this.Controls.Add(this.Gb_Fichier_Lorralor);
            this.Controls.Add(this.Gb_Donneurs_Ordres);
            this.Controls.Add(this.Gb_Beneficiaires);
            this.Controls.Add(this.Gb_Donnees_Controle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Frm_Lorralor";
            this.Text = "Lorralor";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Frm_Lorralor_Load);
            this.DragEnter += new DragEventHandler(this.Frm_Lorralor_DragEnter);
            this.DragDrop += new DragEventHandler(this.Frm_Lorralor_DragDrop);
            this.ResumeLayout(false);
        }
    }
}
