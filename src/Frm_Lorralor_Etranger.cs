/*
 * Reads a fixed-width payment file into an XDocument, using the static Enregistrements table to
 * parse and write each line; it holds one Lot element per orderer and one Paiement element per
 * payment. The orderer grid shows the 0 record of every lot. Its current row decides which lot's
 * payments fill the beneficiary grid and whose 9 record fills the control grid. Cell edits are
 * checked and written straight into the XML records, and each amount change recomputes the lot's 9
 * record. Deletes and exports remove Lot or Paiement elements and renumber the bound lists, so
 * No_Ligne keeps matching element positions; saving writes the XML back out as lines.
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
    /// Editeur des fichiers Lorralor étranger (FOPAI_0826_). Le fichier est fait de lots: par
    /// donneur d'ordres un enregistrement 0, par paiement un enregistrement 01 suivi, s'il les a,
    /// des enregistrements 04, 06, 07, 10 et 11, et un enregistrement 9 qui ferme le lot avec ses
    /// données de contrôle. En mémoire (Xd_Fichier) chaque lot est un élément Lot, chaque paiement
    /// un élément Paiement, et chaque ligne un enregistrement lu par Enregistrement_Lorralor.
    /// </summary>
    public class Frm_Lorralor_Etranger : Form
    {
        /// <summary>
        /// Signature of OpenFile, so that a file drop can queue the opening through BeginInvoke.
        /// </summary>
        delegate void DelegateOpenFile(string s);

        /// <summary>
        /// Assigned in the Load handler. Frm_Lorralor_Etranger_DragDrop passes it to BeginInvoke
        /// with the dropped file name.
        /// </summary>
        private DelegateOpenFile m_DelegateOpenFile;

        // Les enregistrements du fichier, avec la position et la longueur de chaque zone. Une zone
        // porte le nom de la propriété qu'elle remplit; les zones Blanc des paiements n'en ont pas.
        private static readonly Dictionary<string, Enregistrement_Lorralor> Enregistrements = new Dictionary<string, Enregistrement_Lorralor>
        {
            { "0", new Enregistrement_Lorralor("Enregistrement_0",
                new Zone_Lorralor("Code_Enregistrement", 1, 1, Type_Zone_Lorralor.Texte, "0"),
                new Zone_Lorralor("Date_Creation", 2, 6, Type_Zone_Lorralor.Date),
                new Zone_Lorralor("Num_Code_Protocolaire", 8, 3, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Code_Application", 11, 2, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Num_Reference_Fichier", 13, 10, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Num_Identification_Remettant", 23, 11, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Num_Identification_Donneur_Ordres", 34, 11, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Duplication", 45, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Blanc", 46, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Code_Version", 47, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Sous_Code_Version", 48, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Zone_Reservee_Bilaterale", 49, 12, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Code_Globalisation", 61, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Blanc2", 62, 30, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Blanc3", 92, 37, Type_Zone_Lorralor.Texte)) },
            { "01", new Enregistrement_Lorralor("Enregistrement_01",
                new Zone_Lorralor("Code_Enregistrement", 1, 1, Type_Zone_Lorralor.Texte, "1"),
                new Zone_Lorralor("Type_Enregistrement", 2, 2, Type_Zone_Lorralor.Texte, "01"),
                new Zone_Lorralor("No_Sequence", 4, 4, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Reference_Type01", 8, 16, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Date_Execution_Type01", 24, 6, Type_Zone_Lorralor.Date),
                new Zone_Lorralor("Indication_Date_Execution_Type01", 30, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Code_Iso_Monnaie_Type01", 31, 3, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Code_Montant_A_Payer_Type01", 34, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Montant_A_Payer_Type01", 35, 15, Type_Zone_Lorralor.Montant),
                new Zone_Lorralor("Code_Iso_Devise_Compte_A_Debiter_Type01", 50, 3, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Num_Compte_A_Debiter_Type01", 53, 12, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Blanc", 65, 64, Type_Zone_Lorralor.Texte)) },
            { "04", new Enregistrement_Lorralor("Enregistrement_04",
                new Zone_Lorralor("Code_Enregistrement", 1, 1, Type_Zone_Lorralor.Texte, "1"),
                new Zone_Lorralor("Type_Enregistrement", 2, 2, Type_Zone_Lorralor.Texte, "04"),
                new Zone_Lorralor("No_Sequence", 4, 4, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Indicateur_Identification_Banque_Type04", 8, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Identification_Banque_Type04", 9, 35, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Blanc", 44, 85, Type_Zone_Lorralor.Texte)) },
            { "06", new Enregistrement_Lorralor("Enregistrement_06",
                new Zone_Lorralor("Code_Enregistrement", 1, 1, Type_Zone_Lorralor.Texte, "1"),
                new Zone_Lorralor("Type_Enregistrement", 2, 2, Type_Zone_Lorralor.Texte, "06"),
                new Zone_Lorralor("No_Sequence", 4, 4, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Indication_Compte_Beneficiaire_Type06", 8, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Num_Compte_Beneficiaire_Type06", 9, 34, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Nom_Beneficaire_Type06", 43, 35, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Adresse_Beneficaire_Type06", 78, 35, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Code_Pays_Type06", 113, 2, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Blanc", 115, 14, Type_Zone_Lorralor.Texte)) },
            { "07", new Enregistrement_Lorralor("Enregistrement_07",
                new Zone_Lorralor("Code_Enregistrement", 1, 1, Type_Zone_Lorralor.Texte, "1"),
                new Zone_Lorralor("Type_Enregistrement", 2, 2, Type_Zone_Lorralor.Texte, "07"),
                new Zone_Lorralor("No_Sequence", 4, 4, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Adresse_Beneficaire_Type07", 8, 35, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Localite_Pays_Type07", 43, 35, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Communication_Type07", 78, 35, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Blanc", 113, 16, Type_Zone_Lorralor.Texte)) },
            { "10", new Enregistrement_Lorralor("Enregistrement_10",
                new Zone_Lorralor("Code_Enregistrement", 1, 1, Type_Zone_Lorralor.Texte, "1"),
                new Zone_Lorralor("Type_Enregistrement", 2, 2, Type_Zone_Lorralor.Texte, "10"),
                new Zone_Lorralor("No_Sequence", 4, 4, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Suite_Communication_Type10", 8, 35, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Code_Mode_Paiement_Type10", 43, 1, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Code_Frais_Type10", 44, 3, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Code_Devise_Compte_Type10", 47, 3, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Num_Compte_Donneur_Ordres_Frais_Type10", 50, 12, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Code_Pays_Beneficiaire_Type10", 62, 2, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Blanc", 64, 65, Type_Zone_Lorralor.Texte)) },
            { "11", new Enregistrement_Lorralor("Enregistrement_11",
                new Zone_Lorralor("Code_Enregistrement", 1, 1, Type_Zone_Lorralor.Texte, "1"),
                new Zone_Lorralor("Type_Enregistrement", 2, 2, Type_Zone_Lorralor.Texte, "11"),
                new Zone_Lorralor("No_Sequence", 4, 4, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Rubrique_Balance_Type11", 8, 3, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Montant_Type11", 11, 15, Type_Zone_Lorralor.Montant),
                new Zone_Lorralor("Justification_Type11", 26, 35, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Accord_Bilateraux_Type11", 61, 10, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Blanc", 71, 58, Type_Zone_Lorralor.Texte)) },
            { "9", new Enregistrement_Lorralor("Enregistrement_9",
                new Zone_Lorralor("Code_Enregistrement", 1, 1, Type_Zone_Lorralor.Texte, "9"),
                new Zone_Lorralor("Nbr_Ordre_Paiement", 2, 6, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Montant_Total", 8, 15, Type_Zone_Lorralor.Montant),
                new Zone_Lorralor("Num_Identification_Remettant", 23, 11, Type_Zone_Lorralor.Nombre),
                new Zone_Lorralor("Ref_Fichier_Paiement", 34, 10, Type_Zone_Lorralor.Texte),
                new Zone_Lorralor("Blanc", 44, 85, Type_Zone_Lorralor.Texte)) }
        };

        // Les enregistrements facultatifs d'un paiement, dans l'ordre où ils sont écrits après le 01.
        private static readonly string[] Types_Facultatifs = { "04", "06", "07", "10", "11" };

        // Les colonnes des paiements que l'utilisateur peut modifier.
        private static readonly string[] Colonnes_Modifiables =
        {
            "Selection_Benef", "Date_Execution_Type01", "Montant_A_Payer_Type01", "Num_Compte_A_Debiter_Type01",
            "Identification_Banque_Type04", "Num_Compte_Beneficiaire_Type06", "Nom_Beneficaire_Type06",
            "Adresse_Beneficaire_Type06", "Adresse_Beneficaire_Type07", "Localite_Pays_Type07", "Communication_Type07"
        };

        /// <summary>
        /// The empty namespace, so every element name is a plain local name such as Lot, Paiement
        /// or Enregistrement_01. Every lookup in the document combines names with this value, and
        /// Lire_Fichier builds the elements the same way.
        /// </summary>
        private static readonly XNamespace NameSp = XNamespace.None;

        /// <summary>
        /// Null while no file is loaded. Its root Fichier holds the Lot elements; each Lot carries
        /// an Id attribute, its 0 record, its Paiement elements and its 9 record. Every grid reads
        /// from it, and every edit, deletion and save goes through it.
        /// </summary>
        public XDocument Xd_Fichier;

        /// <summary>
        /// Language key passed to Msg.GetMessage for every caption, tooltip and message box.
        /// </summary>
        public string Langue;

        /// <summary>
        /// An empty string means no file is loaded. Afficher_Rapport, Enregistrer_Sous and
        /// Sauver_Fichier do nothing useful until it is set. In ASP mode it keeps the UNC form
        /// while the text box shows the drive letter.
        /// </summary>
        public string Fichier_Lorralor = "";

        /// <summary>
        /// Set only by the constructor and read once by the Load handler, which opens this file at
        /// startup.
        /// </summary>
        private string Fichier_Passe_En_Argument = "";

        /// <summary>
        /// One entry per Lot, in grid order, bound to the orderer grid. Charger_Donneurs_Ordres
        /// rebuilds it from the XML only when it is empty. For that reason Vider_Fenetre replaces
        /// it with a new empty list, while deletions remove entries and keep the list.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor_Etranger> Lst_Donneurs_Ordres = new List<Donneurs_Ordres_Lorralor_Etranger>();

        /// <summary>
        /// Source of every translated text, looked up by language and key.
        /// </summary>
        private Message Msg = new Message();

        private System.ComponentModel.IContainer components;
        private GroupBox Gb_Fichier_Lorralor;
        private TextBox Txt_Fichier_Lorralor;
        private Button b_ouvrir_fichier;
        private GroupBox Gb_Donnees_Controle;
        public DataGridView Dgv_Donnees_Controle;
        private GroupBox Gb_Donneurs_Ordres;
        public DataGridView Dgv_Donneurs_Odres;
        /// <summary>
        /// Unbound checkbox column added before binding, so the bound columns come after it.
        /// Libelle_Colonnes keeps it visible by name while it hides the other unnamed columns.
        /// </summary>
        private DataGridViewCheckBoxColumn Selection;
        private Button B_Rechercher_Dans_Donneurs_Ordres;
        private Button B_Transferer;
        private Button B_Effacer_Donneur_Ordre;
        private Button B_Sel_All_Donneurs_Ordres;
        private Button B_Desel_All_Donneurs_Ordres;
        private Label l_Nbr_Donneurs_Ordres;
        private Label l_Val_Nbr_Donneurs_Ordres;
        private GroupBox Gb_Beneficiaires;
        public DataGridView Dgv_Beneficiaires;
        private DataGridViewCheckBoxColumn Selection_Benef;
        private Button B_Rechercher_Dans_Beneficaires;
        private Button Effacer_Beneficiaire;
        private Button B_Sel_All_Beneficiaires;
        private Button B_Desel_All_Beneficiaires;
        private Label l_Nbr_Beneficiaires;
        private Label l_Val_Nbr_Beneficiaires;
        private OpenFileDialog openFileDialog1;

        /// <summary>
        /// The eight tooltips get the same delays in the Load handler. Tout_Selectionner and
        /// Tout_Deselectionner each serve two buttons.
        /// </summary>
        private ToolTip ouvrir_fichier = new ToolTip();
        private ToolTip Rechercher_Dans_Donneurs_Ordres = new ToolTip();
        private ToolTip Transferer = new ToolTip();
        private ToolTip Effacer_Donneur_Ordre = new ToolTip();
        private ToolTip Rechercher_Dans_Beneficaires = new ToolTip();
        private ToolTip tip_Effacer_Beneficiaire = new ToolTip();
        private ToolTip Tout_Selectionner = new ToolTip();
        private ToolTip Tout_Deselectionner = new ToolTip();

        public Frm_Lorralor_Etranger(string Nom_Fichier, string Lng)
        {
            // Comme dans Tools: les montants des grilles et des recherches se lisent en fr-be.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-be");
            // The culture object is newly built and not read-only, so its number format can still
            // be changed. decimal.TryParse and DateTime.TryParse in
            // Dgv_Beneficiaires_CellValidating use this culture, so "12,50" reads as twelve and a
            // half and dates are read day first.
            Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol = "€";

            Langue = Lng;

            // Le fichier donné au démarrage est chargé dans Frm_Lorralor_Etranger_Load.
            if (Nom_Fichier != "")
            {
                // The name is kept in two fields: Fichier_Lorralor can later be changed by other
                // methods, and Fichier_Passe_En_Argument tells the Load handler to open the file.
                Fichier_Lorralor = Nom_Fichier;
                Fichier_Passe_En_Argument = Nom_Fichier;
            }

            // The controls must exist before CenterToScreen and before any caption or grid code
            // runs.
            InitializeComponent();

            CenterToScreen();
        }

        private void Frm_Lorralor_Etranger_Load(object sender, EventArgs e)
        {
            // Gives the eight tooltips the same timings: they appear after one second and stay up
            // for five, and they show even when the form is not active.
            foreach (ToolTip Tip in new[] { ouvrir_fichier, Rechercher_Dans_Donneurs_Ordres, Transferer, Effacer_Donneur_Ordre,
                                            Rechercher_Dans_Beneficaires, tip_Effacer_Beneficiaire, Tout_Selectionner, Tout_Deselectionner })
            {
                Tip.AutoPopDelay = 5000;
                Tip.InitialDelay = 1000;
                Tip.ReshowDelay = 500;
                Tip.ShowAlways = true;
            }
            // Sets the captions before any file is loaded. The column header steps inside it
            // return early because the grids have no rows yet.
            Changer_Langue(Langue);
            // Must be set before any drop can reach Frm_Lorralor_Etranger_DragDrop, which queues
            // this delegate.
            m_DelegateOpenFile = OpenFile;
            if (Fichier_Passe_En_Argument != "")
            {
                // Shows the name given at startup and loads it with the same path that a manual
                // selection uses.
                Txt_Fichier_Lorralor.Text = Fichier_Passe_En_Argument;
                Traiter_Fichier_Selectionne();
            }
        }

        private void b_ouvrir_fichier_Click(object sender, EventArgs e)
        {
            // Empties the window, asks for a file and loads it.
            Selectionner_Fichier();
        }

        public void Selectionner_Fichier()
        {
            // La fenêtre est vidée avant la sélection: annuler laisse l'éditeur sans fichier.
            Vider_Fenetre();

            // In ASP mode a separate selection form is used. The chosen name is then read from
            // Variables_Globales.Nom_Fichier_Selectionne once that dialog has closed.
            if (Variables_Globales.Mode_Asp)
            {
                Selection_Fichier_Asp2 SfA2 = new Selection_Fichier_Asp2("LORRALOR_ETR", Langue);
                SfA2.ShowDialog(this);
                // The text box shows the path with the Drive_Unc prefix replaced by the drive
                // letter; with Lecteur "K" the prefix becomes "K:\". Fichier_Lorralor keeps the
                // name as selected, and that name is the one used to open the file.
                Txt_Fichier_Lorralor.Text = Variables_Globales.Nom_Fichier_Selectionne.Replace(Variables_Globales.Drive_Unc,
                                                                                                Variables_Globales.Lecteur + @":\");
                Fichier_Lorralor = Variables_Globales.Nom_Fichier_Selectionne;
            }
            else
            {
                // The filter string comes from the message table, so it follows the language.
                openFileDialog1.Filter = Msg.GetMessage(Langue, "FILTRE_FICHIER_LORRALOR_ETRANGER");
                openFileDialog1.FileName = "";
                // After a cancel the window stays empty, because Vider_Fenetre has already run.
                if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                Txt_Fichier_Lorralor.Text = openFileDialog1.FileName;
                Fichier_Lorralor = openFileDialog1.FileName;
            }

            // When nothing usable was chosen, as in ASP mode with no selection, File.Exists fails
            // in Traiter_Fichier_Selectionne and the window stays empty without a message.
            Traiter_Fichier_Selectionne();
        }

        private void Vider_Fenetre()
        {
            // Sous Mono, une grille défilée de côté puis vidée ne se peint plus (Divers.Vider_Grille).
            Divers.Vider_Grille(Dgv_Donneurs_Odres);
            // The control grid is simply unbound, since it has no checkbox column to keep.
            Divers.Vider_Grille(Dgv_Beneficiaires);
            Dgv_Donnees_Controle.DataSource = null;
            // With no document, Effacer_Donneurs_Ordres_Selectionnes returns at once, and
            // Afficher_Rapport and the save methods see Fichier_Lorralor empty.
            Xd_Fichier = null;
            // A new empty list makes the next Charger_Donneurs_Ordres read the lots again from the
            // new document.
            Lst_Donneurs_Ordres = new List<Donneurs_Ordres_Lorralor_Etranger>();
            Fichier_Lorralor = "";
            Txt_Fichier_Lorralor.Text = "";
            l_Val_Nbr_Donneurs_Ordres.Text = "";
            l_Val_Nbr_Beneficiaires.Text = "";
            // Both grids are now empty, so the buttons that act on rows are disabled.
            Initialiser_Boutons();
        }

        private void Initialiser_Boutons()
        {
            // Only the buttons that need rows are disabled here. The select-all and deselect-all
            // buttons stay enabled because they do nothing on an empty grid.
            B_Rechercher_Dans_Donneurs_Ordres.Enabled = false;
            B_Rechercher_Dans_Beneficaires.Enabled = false;
            B_Effacer_Donneur_Ordre.Enabled = false;
            Effacer_Beneficiaire.Enabled = false;
            B_Transferer.Enabled = false;
        }

        private void Traiter_Fichier_Selectionne()
        {
            // The wait cursor is reset to the arrow on each of the three exits of this method.
            Cursor.Current = Cursors.WaitCursor;
            // A missing file, including an empty name, leaves the window empty and shows no
            // message.
            if (!File.Exists(Fichier_Lorralor))
            {
                Cursor.Current = Cursors.Arrow;
                return;
            }
            try
            {
                // The whole file is parsed before any grid changes. A rejected line therefore
                // leaves no partial lot on screen, because the handler below empties the window.
                Xd_Fichier = Lire_Fichier(Fichier_Lorralor);
            }
            catch (FormatException)
            {
                // Une ligne qui ne correspond à aucun enregistrement, ou pas à sa place dans le lot.
                Cursor.Current = Cursors.Arrow;
                MessageBox.Show(Msg.GetMessage(Langue, "PROB_FICHIER"), Msg.GetMessage(Langue, "ERREUR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Vider_Fenetre();
                return;
            }
            // Lst_Donneurs_Ordres is empty on every path here, whether on a new form or after
            // Vider_Fenetre, so the orderers are read from the new document.
            Charger_Donneurs_Ordres();
            // Styling runs after binding, so it applies to the grids that now hold the file's
            // data.
            Modifier_Style_DataGrid();
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Lit le fichier en lots. Une ligne 0 ouvre un lot, une ligne 1 de type 01 ouvre un paiement
        /// du lot, les types facultatifs (au plus une fois chacun, avec le n° de séquence du 01)
        /// complètent ce paiement, et une ligne 9 ferme le lot. Tout autre cas lève FormatException.
        /// </summary>
        private XDocument Lire_Fichier(string Nom_Fichier)
        {
            // Lot and Paiement are the elements currently open. Each record line is attached to
            // one of them, or to the root for a 0 record.
            XElement Racine = new XElement(NameSp + "Fichier");
            XElement Lot = null;
            XElement Paiement = null;
            // Windows-1252 is the same code page that Ecrire_Fichier writes with, so accented text
            // survives a round trip.
            foreach (string Ligne in File.ReadAllLines(Nom_Fichier, Encoding.GetEncoding(1252)))
            {
                // A line starting with "1" takes its type from characters 2–3: "106…" gives "06"
                // and "110…" gives "10". Any other line takes its first character: "0…" gives "0"
                // and "9…" gives "9". A bare "1" line of three characters or fewer gives "1", and
                // an empty line gives "". Neither is in the table, so both are rejected below.
                string Type = Ligne.StartsWith("1") && Ligne.Length > 3 ? Ligne.Substring(1, 2) : (Ligne.Length > 0 ? Ligne.Substring(0, 1) : "");
                if (!Enregistrements.ContainsKey(Type))
                {
                    throw new FormatException(Ligne);
                }
                // The line is parsed by its record definition before its place in the lot is
                // checked.
                XElement Enregistrement = Enregistrements[Type].Lire(Ligne, NameSp);
                switch (Type)
                {
                    case "0":
                        // A second 0 before the 9 that closes the current lot is rejected.
                        if (Lot != null) throw new FormatException(Ligne);
                        // The Id is the number of lots read so far, so the first lot gets 0 and
                        // the next gets 1. It stays fixed after deletions, so Lot_Donneur looks
                        // lots up by Id, never by position.
                        Lot = new XElement(NameSp + "Lot", new XAttribute("Id", Racine.Elements().Count()), Enregistrement);
                        Racine.Add(Lot);
                        // With no open payment, an optional record that comes straight after a 0
                        // is rejected.
                        Paiement = null;
                        break;
                    case "9":
                        // A 9 with no open lot is rejected.
                        if (Lot == null) throw new FormatException(Ligne);
                        Lot.Add(Enregistrement);
                        // Closing the lot means the next line must be a 0 or the end of the file.
                        Lot = null;
                        break;
                    case "01":
                        if (Lot == null) throw new FormatException(Ligne);
                        // A new 01 ends the previous payment. The optional records that follow
                        // attach to this new one.
                        Paiement = new XElement(NameSp + "Paiement", Enregistrement);
                        Lot.Add(Paiement);
                        break;
                    default:
                        // An optional record is rejected when no lot or payment is open, or when
                        // the payment already has a record of that type. It is also rejected when
                        // its sequence (characters 4–7) differs from the text in the 01's
                        // No_Sequence element. If a 01 holds sequence "0001", a following
                        // "1060002…" line is refused.
                        if (Lot == null || Paiement == null || Paiement.Element(Enregistrement.Name) != null ||
                            Ligne.Substring(3, 4) != Paiement.Element(NameSp + "Enregistrement_01").Element(NameSp + "No_Sequence").Value)
                        {
                            throw new FormatException(Ligne);
                        }
                        // Optional records are accepted in any order after their 01.
                        // Ecrire_Fichier writes them back in the fixed Types_Facultatifs order.
                        Paiement.Add(Enregistrement);
                        break;
                }
            }
            // A file that ends before the 9 of its last lot is rejected like any misplaced line.
            if (Lot != null)
            {
                throw new FormatException("Enregistrement_9");
            }
            return new XDocument(Racine);
        }

        /// <summary>
        /// Ecrit les lots donnés, chaque paiement avec son 01 puis ses enregistrements facultatifs,
        /// une ligne par enregistrement finie par CR LF, en Windows-1252 sans marque, comme lue.
        /// </summary>
        private void Ecrire_Fichier(string Nom_Fichier, IEnumerable<XElement> Lots)
        {
            // The whole text is built in memory, so the file is written in one step only after
            // every record has been formatted.
            StringBuilder Texte = new StringBuilder();
            foreach (XElement Lot in Lots)
            {
                // Each lot starts with its 0 record. Lire_Fichier guarantees every read lot has
                // one, and also a 9.
                Texte.Append(Enregistrements["0"].Ecrire(Lot.Element(NameSp + "Enregistrement_0"), NameSp) + "\r\n");
                foreach (XElement Paiement in Lot.Elements(NameSp + "Paiement"))
                {
                    // The records go out in the fixed order 01, 04, 06, 07, 10, 11, whatever order
                    // they were read in. A payment read as 01, 07, 04 is written as 01, 04, 07.
                    foreach (string Type in new[] { "01" }.Concat(Types_Facultatifs))
                    {
                        XElement Enregistrement = Paiement.Element(NameSp + ("Enregistrement_" + Type));
                        if (Enregistrement != null)
                        {
                            Texte.Append(Enregistrements[Type].Ecrire(Enregistrement, NameSp) + "\r\n");
                        }
                    }
                }
                // The 9 record closes the lot. It holds the count and total kept by
                // Calculer_Donnees_Controle after edits.
                Texte.Append(Enregistrements["9"].Ecrire(Lot.Element(NameSp + "Enregistrement_9"), NameSp) + "\r\n");
            }
            // GetBytes adds no byte order mark, and an existing file of that name is overwritten.
            // With no lots the file is written empty.
            File.WriteAllBytes(Nom_Fichier, Encoding.GetEncoding(1252).GetBytes(Texte.ToString()));
        }

        /// <summary>
        /// Un donneur d'ordres par lot, numérotés (No_Ligne) dans l'ordre de la grille.
        /// </summary>
        private void Charger_Donneurs_Ordres()
        {
            // The list is rebuilt only when it is empty. After deletions the remaining objects are
            // kept and only renumbered below.
            if (Lst_Donneurs_Ordres.Count == 0)
            {
                foreach (XElement Lot in Xd_Fichier.Root.Elements(NameSp + "Lot"))
                {
                    Donneurs_Ordres_Lorralor_Etranger Donneur = new Donneurs_Ordres_Lorralor_Etranger();
                    // Copies the 0 record's fields into the orderer's properties of the same
                    // names.
                    Enregistrements["0"].Remplir(Lot.Element(NameSp + "Enregistrement_0"), NameSp, Donneur);
                    // The Id links the grid row back to its Lot element through Lot_Donneur.
                    Donneur.Id_Donneur_Ordres = (int)Lot.Attribute("Id");
                    Lst_Donneurs_Ordres.Add(Donneur);
                }
            }
            for (int i = 0; i < Lst_Donneurs_Ordres.Count; i++)
            {
                // No_Ligne is renumbered to the row position after every deletion. Two orderers
                // left from 0, 1, 2 become 0 and 1.
                Lst_Donneurs_Ordres[i].No_Ligne = i;
            }
            // Binding a new BindingSource makes the grid show the list as it is now.
            Dgv_Donneurs_Odres.DataSource = new BindingSource { DataSource = Lst_Donneurs_Ordres };
            l_Val_Nbr_Donneurs_Ordres.Text = Lst_Donneurs_Ordres.Count.ToString();
            // Effacer et exporter ne sont offerts que s'il reste plus d'un donneur d'ordres.
            B_Effacer_Donneur_Ordre.Enabled = Lst_Donneurs_Ordres.Count > 1;
            B_Transferer.Enabled = Lst_Donneurs_Ordres.Count > 1;
            // Search needs at least one orderer. Deleting and exporting need more than one, as the
            // comment above states.
            B_Rechercher_Dans_Donneurs_Ordres.Enabled = Lst_Donneurs_Ordres.Count > 0;
            Libelle_Header_Donneurs_Ordres();
            // Called directly so that the beneficiary and control grids follow whichever row is
            // current after the rebind. They are emptied when no rows remain.
            Dgv_Donneurs_Odres_SelectionChanged(null, null);
        }

        private XElement Lot_Donneur(Donneurs_Ordres_Lorralor_Etranger Donneur)
        {
            // Single finds the lot with the orderer's Id. It throws if no lot, or more than one,
            // has that Id; Ids from Lire_Fichier are distinct.
            return Xd_Fichier.Root.Elements(NameSp + "Lot").Single(L => (int)L.Attribute("Id") == Donneur.Id_Donneur_Ordres);
        }

        private Donneurs_Ordres_Lorralor_Etranger Donneur_Courant()
        {
            // Null when the grid has no current row, for example when it is unbound or empty.
            return Dgv_Donneurs_Odres.CurrentRow == null ? null : (Donneurs_Ordres_Lorralor_Etranger)Dgv_Donneurs_Odres.CurrentRow.DataBoundItem;
        }

        private List<Beneficiaires_Lorralor_Etranger> Lst_Beneficiaires()
        {
            // Returns the very list bound to the grid, so removals and renumbering here change the
            // grid's source. The grid must already be bound by Dgv_Donneurs_Odres_SelectionChanged
            // or Effacer_Beneficiaires_Selectionnes.
            return (List<Beneficiaires_Lorralor_Etranger>)((BindingSource)Dgv_Beneficiaires.DataSource).DataSource;
        }

        /// <summary>
        /// L'élément Paiement du bénéficiaire: les paiements du lot sont dans l'ordre de la grille.
        /// </summary>
        private XElement Paiement_Beneficiaire(Beneficiaires_Lorralor_Etranger Beneficiaire)
        {
            // No_Ligne is used as a position among the lot's Paiement elements. It must be
            // renumbered after each removal, which Effacer_Beneficiaires_Selectionnes does.
            return Lot_Donneur(Donneur_Courant()).Elements(NameSp + "Paiement").ElementAt(Beneficiaire.No_Ligne);
        }

        /// <summary>
        /// Un bénéficiaire par paiement du lot, rempli par chacun de ses enregistrements.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Lire_Beneficiaires(XElement Lot, Donneurs_Ordres_Lorralor_Etranger Donneur)
        {
            // Rebuilt from the XML on every call, so it always shows what the records hold.
            List<Beneficiaires_Lorralor_Etranger> Liste = new List<Beneficiaires_Lorralor_Etranger>();
            foreach (XElement Paiement in Lot.Elements(NameSp + "Paiement"))
            {
                Beneficiaires_Lorralor_Etranger Beneficiaire = new Beneficiaires_Lorralor_Etranger();
                // The optional types are filled first, in table order, so the 01 can be applied
                // last as explained below.
                foreach (string Type in Types_Facultatifs)
                {
                    // Un enregistrement absent remplit ses propriétés à blanc (textes vides, montants
                    // nuls), pour que les recherches les lisent sans erreur.
                    XElement Enregistrement = Paiement.Element(NameSp + ("Enregistrement_" + Type));
                    // Creer builds a blank record that is used only to fill the properties. It is
                    // never added to the payment, so absent records stay absent on save.
                    Enregistrements[Type].Remplir(Enregistrement ?? Enregistrements[Type].Creer(NameSp), NameSp, Beneficiaire);
                    // Sets Type_04_Existe through Type_11_Existe by name. Each is true only when
                    // that record is present in the payment.
                    typeof(Beneficiaires_Lorralor_Etranger).GetProperty("Type_" + Type + "_Existe").SetValue(Beneficiaire, Enregistrement != null, null);
                }
                // Le 01 en dernier: son n° de séquence n'est pas écrasé par celui, nul, d'un absent.
                Enregistrements["01"].Remplir(Paiement.Element(NameSp + "Enregistrement_01"), NameSp, Beneficiaire);
                // These three values tie the row to its lot, its Paiement position and the
                // orderer's grid row.
                Beneficiaire.Id_Donneur_Ordres = Donneur.Id_Donneur_Ordres;
                // Liste.Count before the add gives 0, 1, 2… in element order, which is what
                // Paiement_Beneficiaire needs.
                Beneficiaire.No_Ligne = Liste.Count;
                Beneficiaire.No_Ligne_Donneur_Ordre = Donneur.No_Ligne;
                Liste.Add(Beneficiaire);
            }
            return Liste;
        }

        private void Dgv_Donneurs_Odres_SelectionChanged(object sender, EventArgs e)
        {
            // Both grids are cleared first. With no current orderer they stay empty rather than
            // showing the previous lot.
            Dgv_Beneficiaires.DataSource = null;
            Dgv_Donnees_Controle.DataSource = null;
            Donneurs_Ordres_Lorralor_Etranger Donneur = Donneur_Courant();
            if (Donneur != null)
            {
                // The beneficiaries are re-read from the lot's XML each time, so edits made
                // through Dgv_Beneficiaires_CellValidating remain visible on return to this
                // orderer.
                Dgv_Beneficiaires.DataSource = new BindingSource { DataSource = Lire_Beneficiaires(Lot_Donneur(Donneur), Donneur) };
                // Only reached with a current orderer, because Afficher_Donnees_Controle and the
                // header methods need its lot.
                Afficher_Donnees_Controle();
                Libelle_Header_Beneficiaire();
                Libelle_Header_Donnees_Controle();
            }
            // Sans donneur d'ordres, 0 bénéficiaire, comme pour un donneur sans paiement.
            l_Val_Nbr_Beneficiaires.Text = Dgv_Beneficiaires.RowCount.ToString();
            // An unbound grid has a RowCount of 0, so both buttons are disabled when there is no
            // orderer.
            Effacer_Beneficiaire.Enabled = Dgv_Beneficiaires.RowCount > 0;
            B_Rechercher_Dans_Beneficaires.Enabled = Dgv_Beneficiaires.RowCount > 0;

            // Les résultats d'une recherche ouverte dans les bénéficiaires sont ceux du donneur
            // d'ordres précédent.
            foreach (Form F in Application.OpenForms)
            {
                // The search form is found by its Name and its result grid is unbound, as the
                // comment above explains.
                if (F.Name == "Search_Beneficiaires_Lorralor_Etranger")
                {
                    ((Search_Beneficiaires_Lorralor_Etranger)F).Dgv_Resultat_Recherche.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Les données de contrôle (enregistrement 9) du lot du donneur d'ordres courant.
        /// </summary>
        private void Afficher_Donnees_Controle()
        {
            // The control object is filled from the lot's 9 record, and its fields carry the same
            // names as the record's zones.
            Donnees_Controles_Lorralor_Etranger Controle = new Donnees_Controles_Lorralor_Etranger();
            Enregistrements["9"].Remplir(Lot_Donneur(Donneur_Courant()).Element(NameSp + "Enregistrement_9"), NameSp, Controle);
            // A one-row list is bound, so the grid shows exactly the 9 record of the current lot.
            Dgv_Donnees_Controle.DataSource = new List<Donnees_Controles_Lorralor_Etranger> { Controle };
        }

        /// <summary>
        /// Le nombre d'ordres et le montant total du lot courant refaits à partir de ses paiements.
        /// </summary>
        private void Calculer_Donnees_Controle()
        {
            // The bound list, after deletions or amount edits, is the source of both control
            // values.
            List<Beneficiaires_Lorralor_Etranger> Liste = Lst_Beneficiaires();
            // The 9 record of the current lot is changed in place, so it will be saved with the
            // file.
            XElement Controle = Lot_Donneur(Donneur_Courant()).Element(NameSp + "Enregistrement_9");
            // Nbr_Ordre_Paiement becomes the number of payments left in the lot; with 3 payments
            // it becomes 3.
            Enregistrements["9"].Modifier(Controle, NameSp, "Nbr_Ordre_Paiement", Liste.Count);
            // Sums the amounts held by the row objects: 100,00 and 250,50 give 350,50.
            // Dgv_Beneficiaires_CellValueChanged updates the edited amount with Reprendre_Valeur
            // before this runs.
            Enregistrements["9"].Modifier(Controle, NameSp, "Montant_Total", Liste.Sum(B => B.Montant_A_Payer_Type01));
            // The control grid is rebound to show the new values, then its headers are set again.
            Afficher_Donnees_Controle();
            Libelle_Header_Donnees_Controle();
            l_Val_Nbr_Beneficiaires.Text = Liste.Count.ToString();
        }

        private void Modifier_Style_DataGrid()
        {
            // The three grids share one look. The selection background is the same colour that
            // marks editable columns in Libelle_Header_Beneficiaire.
            foreach (DataGridView Dgv in new[] { Dgv_Donnees_Controle, Dgv_Donneurs_Odres, Dgv_Beneficiaires })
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
        /// Changes the stored language, then sets every caption, tooltip and column header from the
        /// message table.
        /// </summary>
        public void Changer_Langue(string Lng)
        {
            // Stored first, because every GetMessage call below reads Langue.
            Langue = Lng;
            Text = Msg.GetMessage(Langue, "LORRALOR_ETRANGER");
            Gb_Fichier_Lorralor.Text = Msg.GetMessage(Langue, "SEL_FICHIER_LORRALOR");
            Gb_Donnees_Controle.Text = Msg.GetMessage(Langue, "DONNEES_CONTROLES");
            Gb_Donneurs_Ordres.Text = Msg.GetMessage(Langue, "DONNEURS_ORDRES");
            Gb_Beneficiaires.Text = Msg.GetMessage(Langue, "BENEFICIAIRES");

            ouvrir_fichier.SetToolTip(b_ouvrir_fichier, Msg.GetMessage(Langue, "SELECTIONNER_FICHIER"));
            Rechercher_Dans_Donneurs_Ordres.SetToolTip(B_Rechercher_Dans_Donneurs_Ordres, Msg.GetMessage(Langue, "RECH_DONNEUR_ORDRE"));
            Transferer.SetToolTip(B_Transferer, Msg.GetMessage(Langue, "EXPORTER_DONNEURS_ORDRES"));
            Effacer_Donneur_Ordre.SetToolTip(B_Effacer_Donneur_Ordre, Msg.GetMessage(Langue, "EFFACER_DONNEUR_ORDRE"));
            Rechercher_Dans_Beneficaires.SetToolTip(B_Rechercher_Dans_Beneficaires, Msg.GetMessage(Langue, "RECH_BENEF_DONNEUR_ORDRE"));
            tip_Effacer_Beneficiaire.SetToolTip(Effacer_Beneficiaire, Msg.GetMessage(Langue, "EFFACER_BENEF"));
            Tout_Selectionner.SetToolTip(B_Sel_All_Donneurs_Ordres, Msg.GetMessage(Langue, "SEL_ALL"));
            Tout_Selectionner.SetToolTip(B_Sel_All_Beneficiaires, Msg.GetMessage(Langue, "SEL_ALL"));
            Tout_Deselectionner.SetToolTip(B_Desel_All_Donneurs_Ordres, Msg.GetMessage(Langue, "DESEL_ALL"));
            Tout_Deselectionner.SetToolTip(B_Desel_All_Beneficiaires, Msg.GetMessage(Langue, "DESEL_ALL"));

            l_Nbr_Donneurs_Ordres.Text = Msg.GetMessage(Langue, "NBR_DONNEURS_ORDRES");
            l_Nbr_Beneficiaires.Text = Msg.GetMessage(Langue, "NBR_BENEF");

            // These steps only act when their grids have rows, so the column headers change
            // language only when data is shown.
            Libelle_Header_Donneurs_Ordres();
            Libelle_Header_Beneficiaire();
            Libelle_Header_Donnees_Controle();
        }

        /// <summary>
        /// Donne à chaque colonne nommée son titre traduit et cache les autres colonnes liées.
        /// Les colonnes n'existent qu'une fois la grille liée, d'où le test sur les lignes.
        /// </summary>
        private void Libelle_Colonnes(DataGridView Dgv, string Colonne_Selection, params string[] Colonnes_Cles)
        {
            // An empty or unbound grid has no columns to caption, so nothing happens.
            if (Dgv.RowCount == 0)
            {
                return;
            }
            foreach (DataGridViewColumn Colonne in Dgv.Columns)
            {
                // Hides every column except the selection column. Passing null, as for the control
                // grid, hides them all.
                Colonne.Visible = Colonne.Name == Colonne_Selection;
            }
            // Colonnes_Cles holds pairs: a column name at an even index, then its message key. For
            // ("Date_Creation", "DT_CREATION") the Date_Creation column is shown and titled with
            // the DT_CREATION text.
            for (int i = 0; i < Colonnes_Cles.Length; i += 2)
            {
                Dgv.Columns[Colonnes_Cles[i]].Visible = true;
                Dgv.Columns[Colonnes_Cles[i]].HeaderText = Msg.GetMessage(Langue, Colonnes_Cles[i + 1]);
            }
        }

        private void Libelle_Header_Donneurs_Ordres()
        {
            // Only the listed zones of the 0 record are shown; the blank zones and any other
            // properties stay hidden.
            Libelle_Colonnes(Dgv_Donneurs_Odres, "Selection",
                "Date_Creation", "DT_CREATION",
                "Num_Code_Protocolaire", "CD_PROTOCOLAIRE",
                "Code_Application", "CD_APPLICATION",
                "Num_Reference_Fichier", "NUM_REF_FICHIER",
                "Num_Identification_Remettant", "NUM_IDENT_REMETTANT",
                "Num_Identification_Donneur_Ordres", "NUM_IDENT_DONNEUR_ORDRE",
                "Duplication", "DBL",
                "Code_Version", "CD_VERSION",
                "Sous_Code_Version", "SS_CD_VERSION",
                "Zone_Reservee_Bilaterale", "REL_BILATERAL",
                "Code_Globalisation", "CD_GLOBALI");
            // The column exists only once the grid holds rows, which is the same test
            // Libelle_Colonnes uses.
            if (Dgv_Donneurs_Odres.RowCount > 0)
            {
                Dgv_Donneurs_Odres.Columns["Date_Creation"].DefaultCellStyle.Format = "dd/MM/yyyy";
            }
        }

        private void Libelle_Header_Beneficiaire()
        {
            // Both address columns share the ADRESSE key, so their headers read the same.
            Libelle_Colonnes(Dgv_Beneficiaires, "Selection_Benef",
                "Reference_Type01", "REFERENCE",
                "Date_Execution_Type01", "DT_EXEC_DEMANDEE",
                "Montant_A_Payer_Type01", "MONTANT",
                "Num_Compte_A_Debiter_Type01", "NO_COMPTE_DEBITER",
                "Identification_Banque_Type04", "ID_BQE_BENEF",
                "Num_Compte_Beneficiaire_Type06", "NO_CPTE_BENEF",
                "Nom_Beneficaire_Type06", "NOM",
                "Adresse_Beneficaire_Type06", "ADRESSE",
                "Adresse_Beneficaire_Type07", "ADRESSE",
                "Localite_Pays_Type07", "LOCALITE-PAYS",
                "Code_Pays_Type06", "CODE_PAYS",
                "Communication_Type07", "COMMUNICATION",
                "Suite_Communication_Type10", "PREMIERE_SUITE_COM",
                "Code_Frais_Type10", "CD_FRAIS");
            // Dates are shown day first and amounts with two decimals.
            if (Dgv_Beneficiaires.RowCount > 0)
            {
                Dgv_Beneficiaires.Columns["Date_Execution_Type01"].DefaultCellStyle.Format = "dd/MM/yyyy";
                Dgv_Beneficiaires.Columns["Montant_A_Payer_Type01"].DefaultCellStyle.Format = "N2";
                // Marks the editable columns, including the selection column, with the highlight
                // colour. Edition_Beneficaire still refuses a cell whose record is missing from
                // the payment.
                foreach (string Nom_Colonne in Colonnes_Modifiables)
                {
                    Dgv_Beneficiaires.Columns[Nom_Colonne].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                }
            }
        }

        private void Libelle_Header_Donnees_Controle()
        {
            // With no selection column, only these four zones of the 9 record are shown.
            Libelle_Colonnes(Dgv_Donnees_Controle, null,
                "Nbr_Ordre_Paiement", "NBR_ORDRE_PAIEMENT",
                "Montant_Total", "MONTANT_TOTAL",
                "Num_Identification_Remettant", "NUM_IDENTIFICATION_REMETTANT",
                "Ref_Fichier_Paiement", "REF_FICHIER_PAIEMENT");
            // Montant_Total gets two decimals, like the payment amounts.
            if (Dgv_Donnees_Controle.RowCount > 0)
            {
                Dgv_Donnees_Controle.Columns["Montant_Total"].DefaultCellStyle.Format = "N2";
            }
        }

        /// <summary>
        /// Opens the report dialog only when a file is loaded; otherwise it shows a message.
        /// </summary>
        public void Afficher_Rapport()
        {
            // Un rapport demande un fichier chargé.
            if (Fichier_Lorralor != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                // The report form is built without arguments.
                Rapport_Lorralor_Etranger Form = new Rapport_Lorralor_Etranger();
                // The parent control is passed as owner, and the wait cursor stays until the
                // dialog closes.
                Form.ShowDialog(Parent);
                Cursor.Current = Cursors.Arrow;
            }
            else
            {
                MessageBox.Show(Msg.GetMessage(Langue, "NO_FICHIER_TRT_RAPPORT"), this.Text);
            }
        }

        /// <summary>
        /// Runs through BeginInvoke after a drop. It empties the window, then loads the dropped
        /// file the same way as a selected one.
        /// </summary>
        private void OpenFile(string sFile)
        {
            Vider_Fenetre();
            Txt_Fichier_Lorralor.Text = sFile;
            Fichier_Lorralor = sFile;
            Traiter_Fichier_Selectionne();
        }

        public void Enregistrer_Sous()
        {
            // With no file loaded, nothing is offered.
            if (Fichier_Lorralor != "")
            {
                SaveFileDialog Save_File_Dialog = new SaveFileDialog();
                Save_File_Dialog.Filter = Msg.GetMessage(Langue, "FILTRE_FICHIER_LORRALOR_ETRANGER_SAVE");
                // Proposes the file name part of the time-stamped name that
                // Enregistrement_Lorralor.Nom_Horodate builds with the "_" separator.
                Save_File_Dialog.FileName = Path.GetFileName(Enregistrement_Lorralor.Nom_Horodate(Fichier_Lorralor, "_"));
                if (Save_File_Dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                // The origin "Enregistrer_Sous" makes Sauver_Fichier write under the chosen name
                // as given.
                Sauver_Fichier(Save_File_Dialog.FileName, "Enregistrer_Sous");
            }
        }

        /// <summary>
        /// "Enregistrer" écrit à côté du fichier sous un nom horodaté, sans jamais écraser celui
        /// ouvert; toute autre origine écrit sous Nom_Fichier. Le fichier écrit devient le courant.
        /// </summary>
        public void Sauver_Fichier(string Nom_Fichier, string Origine)
        {
            // With no file loaded, the save does nothing and shows no message.
            if (Fichier_Lorralor != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                // Only the origin "Enregistrer", used by Quitter_Fenetre, builds a time-stamped
                // name with "-". Every other origin uses Nom_Fichier as given.
                string Nom_Deux = Origine == "Enregistrer" ? Enregistrement_Lorralor.Nom_Horodate(Nom_Fichier, "-") : Nom_Fichier;
                // Every lot still in the document is written, after all edits and deletions.
                Ecrire_Fichier(Nom_Deux, Xd_Fichier.Root.Elements(NameSp + "Lot"));
                if (Variables_Globales.Mode_Asp)
                {
                    // The text box shows the drive letter form, as in Selectionner_Fichier, while
                    // Fichier_Lorralor keeps the name as written.
                    Txt_Fichier_Lorralor.Text = Nom_Deux.Replace(Variables_Globales.Drive_Unc, Variables_Globales.Lecteur + @":\");
                }
                else
                {
                    Txt_Fichier_Lorralor.Text = Nom_Deux;
                }
                // The written file becomes the current one, so the next save or export starts from
                // its name.
                Fichier_Lorralor = Nom_Deux;
                Cursor.Current = Cursors.Arrow;
                MessageBox.Show(Msg.GetMessage(Langue, "FICHIER_SAUVE") + " : " + Txt_Fichier_Lorralor.Text, this.Text);
            }
        }

        private bool Ligne_Selectionnee(DataGridViewRow Ligne, string Colonne)
        {
            // Reads the checkbox through its formatted value and parses it as "True" or "False".
            return Boolean.Parse(Ligne.Cells[Colonne].FormattedValue.ToString());
        }

        private void Effacer_Paiement_Click(object sender, EventArgs e)
        {
            Effacer_Beneficiaires_Selectionnes();
        }

        public void Effacer_Beneficiaires_Selectionnes()
        {
            // The question is asked before checking that anything is bound. After a cancel nothing
            // changes.
            DialogResult result = MessageBox.Show(Msg.GetMessage(Langue, "MSG_EFFACER_BENEFICIAIRES"), Msg.GetMessage(Langue, "SUPPRESSION"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result != DialogResult.OK || Dgv_Beneficiaires.DataSource == null)
            {
                return;
            }
            List<Beneficiaires_Lorralor_Etranger> Liste = Lst_Beneficiaires();
            // The elements are taken into an array before any removal. Indexes by No_Ligne
            // therefore keep pointing at the right payments while earlier ones are removed.
            XElement[] Paiements = Lot_Donneur(Donneur_Courant()).Elements(NameSp + "Paiement").ToArray();
            // The selected rows are collected before the bound list changes, so removing from it
            // does not disturb this pass.
            List<Beneficiaires_Lorralor_Etranger> A_Effacer = Dgv_Beneficiaires.Rows.Cast<DataGridViewRow>()
                .Where(L => Ligne_Selectionnee(L, "Selection_Benef"))
                .Select(L => (Beneficiaires_Lorralor_Etranger)L.DataBoundItem).ToList();
            foreach (Beneficiaires_Lorralor_Etranger Beneficiaire in A_Effacer)
            {
                // Taking payments 0 and 2 out of three removes Paiements[0] and Paiements[2].
                // Payment 1 is left, even though the XML positions shift after the first removal.
                Paiements[Beneficiaire.No_Ligne].Remove();
                Liste.Remove(Beneficiaire);
            }
            // The remaining rows are renumbered to their new XML positions; the old row 1 becomes
            // 0.
            for (int i = 0; i < Liste.Count; i++)
            {
                Liste[i].No_Ligne = i;
            }
            // The grid is rebound so it shows the shortened list.
            Dgv_Beneficiaires.DataSource = new BindingSource { DataSource = Liste };
            Libelle_Header_Beneficiaire();
            // Recomputes the lot's count and total in its 9 record from the rows that remain.
            Calculer_Donnees_Controle();
            Effacer_Beneficiaire.Enabled = Liste.Count > 0;
            B_Rechercher_Dans_Beneficaires.Enabled = Liste.Count > 0;
        }

        private void B_Effacer_Donneur_Ordre_Click(object sender, EventArgs e)
        {
            Effacer_Donneurs_Ordres_Selectionnes(false);
        }

        /// <summary>
        /// Sans_Avertissement is true when called by Exporter_Donneur_Ordres, which has already
        /// asked through its save dialog.
        /// </summary>
        public void Effacer_Donneurs_Ordres_Selectionnes(bool Sans_Avertissement)
        {
            if (!Sans_Avertissement)
            {
                DialogResult result = MessageBox.Show(Msg.GetMessage(Langue, "MSG_EFFACER_DONNEURS_ORDRES"), Msg.GetMessage(Langue, "SUPPRESSION"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    return;
                }
            }
            // With no file loaded there are no lots to remove.
            if (Xd_Fichier == null)
            {
                return;
            }
            // Donneurs_Selectionnes returns a separate list, so removing from Lst_Donneurs_Ordres
            // inside the loop is allowed.
            foreach (Donneurs_Ordres_Lorralor_Etranger Donneur in Donneurs_Selectionnes())
            {
                // The whole lot goes, with its payments and its 9 record.
                Lot_Donneur(Donneur).Remove();
                Lst_Donneurs_Ordres.Remove(Donneur);
            }
            // When orderers remain, the list is kept and renumbered. When all are gone, the empty
            // list is rebuilt from a document with no lots and so stays empty.
            Charger_Donneurs_Ordres();
        }

        private List<Donneurs_Ordres_Lorralor_Etranger> Donneurs_Selectionnes()
        {
            // Snapshot of the bound orderers whose Selection box is checked, in grid order.
            return Dgv_Donneurs_Odres.Rows.Cast<DataGridViewRow>()
                .Where(L => Ligne_Selectionnee(L, "Selection"))
                .Select(L => (Donneurs_Ordres_Lorralor_Etranger)L.DataBoundItem).ToList();
        }

        private void B_Transferer_Click(object sender, EventArgs e)
        {
            Exporter_Donneur_Ordres();
        }

        /// <summary>
        /// Les donneurs d'ordres sélectionnés, avec leurs lots entiers, sont écrits dans un nouveau
        /// fichier puis retirés du fichier ouvert.
        /// </summary>
        public void Exporter_Donneur_Ordres()
        {
            // The selection is read before the dialog opens, and it decides both the proposed name
            // and the lots exported.
            List<Donneurs_Ordres_Lorralor_Etranger> Selection_Donneurs = Donneurs_Selectionnes();
            SaveFileDialog Save_File_Dialog = new SaveFileDialog();
            Save_File_Dialog.Filter = Msg.GetMessage(Langue, "FILTRE_FICHIER_LORRALOR_ETRANGER_SAVE");
            try
            {
                // Le nom proposé commence par l'identification du premier donneur d'ordres choisi.
                Save_File_Dialog.FileName = (Selection_Donneurs.Count > 0 ? Selection_Donneurs[0].Num_Identification_Donneur_Ordres : 0) + "_" + new FileInfo(Fichier_Lorralor).Name;
            }
            catch
            {
                Save_File_Dialog.FileName = "";
            }
            if (Save_File_Dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                // The lots are looked up before writing. If the write throws, nothing is removed
                // from the open file and the error message is shown.
                Ecrire_Fichier(Save_File_Dialog.FileName, Selection_Donneurs.Select(Lot_Donneur).ToList());
                // The exported lots are removed without a second question, and the orderer grid is
                // reloaded.
                Effacer_Donneurs_Ordres_Selectionnes(true);
                MessageBox.Show(Msg.GetMessage(Langue, "EXPORT_OK") + Save_File_Dialog.FileName);
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "EXPORT_ERREUR"), Msg.GetMessage(Langue, "ERREUR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void Edition_Donneur_Ordre(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Seule la sélection d'un donneur d'ordres se modifie.
            e.Cancel = Dgv_Donneurs_Odres.Columns[e.ColumnIndex].Name != "Selection";
        }

        /// <summary>
        /// Une colonne modifiable ne l'est que si le paiement a l'enregistrement qui la porte.
        /// </summary>
        private void Edition_Beneficaire(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The column name decides both whether editing is allowed and which record is checked.
            string Nom_Colonne = Dgv_Beneficiaires.Columns[e.ColumnIndex].Name;
            // The selection box is always editable. Any other editable column needs its record
            // present: Nom_Beneficaire_Type06 cannot be edited on a payment that has no 06.
            e.Cancel = !Colonnes_Modifiables.Contains(Nom_Colonne) ||
                       (Nom_Colonne != "Selection_Benef" && Enregistrement_Colonne(e.RowIndex, Nom_Colonne) == null);
        }

        /// <summary>
        /// L'enregistrement du paiement de la ligne qui porte la colonne (suffixe _TypeNN).
        /// </summary>
        private XElement Enregistrement_Colonne(int Ligne, string Nom_Colonne)
        {
            // The row's object gives No_Ligne, which locates the Paiement element.
            Beneficiaires_Lorralor_Etranger Beneficiaire = (Beneficiaires_Lorralor_Etranger)Dgv_Beneficiaires.Rows[Ligne].DataBoundItem;
            // The last two characters of the column name give the record: Communication_Type07
            // gives Enregistrement_07. The result is null when the payment lacks that record.
            return Paiement_Beneficiaire(Beneficiaire).Element(NameSp + ("Enregistrement_" + Nom_Colonne.Substring(Nom_Colonne.Length - 2)));
        }

        /// <summary>
        /// Contrôle la valeur introduite puis l'écrit dans l'enregistrement du paiement; une valeur
        /// refusée laisse la cellule en édition.
        /// </summary>
        private void Dgv_Beneficiaires_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string Nom_Colonne = Dgv_Beneficiaires.Columns[e.ColumnIndex].Name;
            // Validation also runs when a cell is left without editing; only real edits are
            // written. The selection box is never stored in the records.
            if (!Dgv_Beneficiaires.IsCurrentCellInEditMode || Nom_Colonne == "Selection_Benef")
            {
                return;
            }
            // The text as typed is checked here, and Valeur holds the typed form that goes into
            // the record.
            string New_Valeur = e.FormattedValue.ToString();
            object Valeur = New_Valeur;
            DateTime Date;
            decimal Montant;
            if (Nom_Colonne == "Date_Execution_Type01")
            {
                // Parsed under the thread's fr-be culture, so the day comes first. Text that does
                // not parse keeps the cell in edit mode.
                if (!DateTime.TryParse(New_Valeur, out Date))
                {
                    MessageBox.Show(Msg.GetMessage(Langue, "MSG_DONNEE_INVALIDE"), Msg.GetMessage(Langue, "DT_KO"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
                Valeur = Date;
            }
            if (Nom_Colonne == "Montant_A_Payer_Type01")
            {
                // Negative amounts are refused as well as text that does not parse. Under fr-be,
                // "12,50" means twelve and a half.
                if (!decimal.TryParse(New_Valeur, out Montant) || Montant < 0)
                {
                    MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"), Msg.GetMessage(Langue, "DONNEE_INVALIDE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
                Valeur = Montant;
            }
            if (Nom_Colonne == "Num_Compte_A_Debiter_Type01")
            {
                // Short numbers are padded with leading zeros, so "123" becomes "000000000123".
                // Longer input stays longer and is refused by the length test.
                New_Valeur = New_Valeur.PadLeft(12, '0');
                long Numero;
                // NumberStyles.None accepts only digits, with no sign or spaces. The number is
                // then passed to Divers.Verifier_Compte_Belge.
                if (New_Valeur.Length != 12 || !long.TryParse(New_Valeur, NumberStyles.None, CultureInfo.InvariantCulture, out Numero) ||
                    !new Divers().Verifier_Compte_Belge(Numero))
                {
                    MessageBox.Show(Msg.GetMessage(Langue, "MSG_NO_CPT_KO"), Msg.GetMessage(Langue, "CPT_PAS_VALIDE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
                Valeur = Numero;
            }
            if (Nom_Colonne == "Num_Compte_Beneficiaire_Type06")
            {
                // Checked by Divers.Verifier_IBan on the text as typed.
                if (!new Divers().Verifier_IBan(New_Valeur))
                {
                    MessageBox.Show(Msg.GetMessage(Langue, "MSG_NO_IBAN_KO"), Msg.GetMessage(Langue, "IBAN_KO"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
                // Stored without spaces and in upper case. Dgv_Beneficiaires_CellValueChanged
                // brings the cell to the same form.
                Valeur = New_Valeur.Replace(" ", "").ToUpper();
            }
            // The record is chosen by the column's suffix, as in Enregistrement_Colonne.
            string Type = Nom_Colonne.Substring(Nom_Colonne.Length - 2);
            try
            {
                Enregistrements[Type].Modifier(Enregistrement_Colonne(e.RowIndex, Nom_Colonne), NameSp, Nom_Colonne, Valeur);
            }
            catch (FormatException)
            {
                // La valeur ne tient pas dans sa zone de l'enregistrement.
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_LNG_KO") + Enregistrements[Type].Zone(Nom_Colonne).Longueur, Msg.GetMessage(Langue, "LNG_KO"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sous Mono, un texte que la grille ne peut convertir (12a,5, 31/02/2026, 1.000,00) est donné
        /// au contrôle de la colonne; accepté, la cellule prend la valeur écrite dans l'enregistrement.
        /// </summary>
        private void Dgv_Beneficiaires_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Reprendre_Valeur runs only when Divers.Controler_Texte_Saisi reports the text as
            // accepted.
            if (Divers.Controler_Texte_Saisi(sender, e, Dgv_Beneficiaires_CellValidating))
            {
                Reprendre_Valeur(e.RowIndex, Dgv_Beneficiaires.Columns[e.ColumnIndex].Name);
            }
        }

        /// <summary>
        /// La cellule prend la valeur que tient l'enregistrement du paiement (un montant en cents).
        /// </summary>
        private void Reprendre_Valeur(int Ligne, string Nom_Colonne)
        {
            DataGridViewCell Cellule = Dgv_Beneficiaires[Nom_Colonne, Ligne];
            // The record definition is chosen by the column suffix, the same way as the element in
            // Enregistrement_Colonne.
            Enregistrement_Lorralor Enregistrement = Enregistrements[Nom_Colonne.Substring(Nom_Colonne.Length - 2)];
            // Reads the zone's value from the record and converts it to the cell's type, for
            // example decimal for the amount column.
            object Valeur = Convert.ChangeType(Enregistrement.Valeur(Enregistrement_Colonne(Ligne, Nom_Colonne), NameSp, Nom_Colonne), Cellule.ValueType);
            // The cell is set only when its value differs. Setting it raises CellValueChanged
            // again, and this test stops that second pass from setting it once more.
            if (!Valeur.Equals(Cellule.Value))
            {
                Cellule.Value = Valeur;
            }
        }

        /// <summary>
        /// Les données de contrôle du lot suivent chaque changement de montant, le montant gardé
        /// étant celui de l'enregistrement (100,005 y est 100,00); un IBAN accepté est gardé sans
        /// blancs et en majuscules, comme dans son enregistrement.
        /// </summary>
        private void Dgv_Beneficiaires_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means a header cell, which has no payment.
            if (e.RowIndex < 0)
            {
                return;
            }
            string Nom_Colonne = Dgv_Beneficiaires.Columns[e.ColumnIndex].Name;
            if (Nom_Colonne == "Montant_A_Payer_Type01")
            {
                // The cell first takes the stored amount, so the total sums what the record holds,
                // then the 9 record is recomputed.
                Reprendre_Valeur(e.RowIndex, Nom_Colonne);
                Calculer_Donnees_Controle();
            }
            if (Nom_Colonne == "Num_Compte_Beneficiaire_Type06")
            {
                DataGridViewCell Cellule = Dgv_Beneficiaires[e.ColumnIndex, e.RowIndex];
                // Spaces are removed and the text is put in upper case, the same way the record
                // was written.
                string Iban = Cellule.Value.ToString().Replace(" ", "").ToUpper();
                // The value is set only when it changes. The CellValueChanged this raises finds
                // the text already in that form and stops.
                if (Iban != Cellule.Value.ToString())
                {
                    Cellule.Value = Iban;
                }
            }
        }

        public void Quitter_Fenetre()
        {
            // Répondre OK enregistre sous le nom horodaté; la fenêtre se ferme quelle que soit la
            // réponse.
            DialogResult result = MessageBox.Show(Msg.GetMessage(Langue, "MSG_SAVE"), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Sauver_Fichier does nothing when no file is loaded, so with an empty window the
            // answer only closes the form.
            if (result == DialogResult.OK)
            {
                Sauver_Fichier(Fichier_Lorralor, "Enregistrer");
            }
            // The window closes whatever the answer.
            Close();
        }

        private void B_Rechercher_Dans_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            // Une seule fenêtre de recherche à la fois, retrouvée par son nom.
            if (!Application.OpenForms.Cast<Form>().Any(F => F.Name == "Search_Donneus_Ordres_Lorralor_Etranger"))
            {
                // Opened without a modal wait, with the parent control as owner.
                new Search_Donneus_Ordres_Lorralor_Etranger().Show(Parent);
            }
        }

        private void B_Rechercher_Dans_Beneficaires_Click(object sender, EventArgs e)
        {
            // Same single-window test as the orderer search, by form name.
            if (!Application.OpenForms.Cast<Form>().Any(F => F.Name == "Search_Beneficiaires_Lorralor_Etranger"))
            {
                new Search_Beneficiaires_Lorralor_Etranger().Show(Parent);
            }
        }

        /// <summary>
        /// Sets each row's checkbox value directly, without an edit, so CellBeginEdit and
        /// validation are not involved.
        /// </summary>
        private void Cocher(DataGridView Dgv, string Colonne, bool Valeur)
        {
            foreach (DataGridViewRow Ligne in Dgv.Rows)
            {
                Ligne.Cells[Colonne].Value = Valeur;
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
            // The CellValueChanged events this raises for Selection_Benef do nothing, because that
            // handler acts only on the amount and IBAN columns.
            Cocher(Dgv_Beneficiaires, "Selection_Benef", true);
        }

        private void B_Desel_All_Beneficiaires_Click(object sender, EventArgs e)
        {
            Cocher(Dgv_Beneficiaires, "Selection_Benef", false);
        }

        private void Frm_Lorralor_Etranger_DragEnter(object sender, DragEventArgs e)
        {
            // Only a file drop shows the copy cursor; anything else is refused.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void Frm_Lorralor_Etranger_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The dropped data is an array of file names.
                Array aData = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (aData != null)
                {
                    // Le fichier est ouvert après le retour de l'événement vers la source du
                    // glisser; seul le premier fichier déposé compte.
                    this.BeginInvoke(this.m_DelegateOpenFile, new Object[] { aData.GetValue(0).ToString() });
                    // Brings the window forward once the file has been queued for opening.
                    this.Activate();
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here. The base class disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 36×26 image button at the given place and adds it to the parent. Actif sets its
        /// initial state, and Initialiser_Boutons and the grid methods change it later.
        /// </summary>
        private Button Bouton(Control Parent_Bouton, Bitmap Image, int X, int Y, EventHandler Clic, bool Actif)
        {
            Button B = new Button();
            B.Image = Image;
            B.Location = new Point(X, Y);
            B.Size = new Size(36, 26);
            B.UseVisualStyleBackColor = true;
            B.Enabled = Actif;
            B.Click += Clic;
            Parent_Bouton.Controls.Add(B);
            return B;
        }

        /// <summary>
        /// Builds a grid with no row adding, deleting or resizing. Headers grow with their text.
        /// </summary>
        private DataGridView Grille(Control Parent_Grille, string Nom, int Hauteur, DataGridViewCheckBoxColumn Colonne_Selection)
        {
            DataGridView Dgv = new DataGridView();
            Dgv.Name = Nom;
            Dgv.AllowUserToAddRows = false;
            Dgv.AllowUserToDeleteRows = false;
            Dgv.AllowUserToResizeRows = false;
            Dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Dgv.Location = new Point(12, 15);
            Dgv.Size = new Size(906, Hauteur);
            // The checkbox column is added before any binding, so it stays first, ahead of the
            // bound columns.
            if (Colonne_Selection != null)
            {
                Colonne_Selection.HeaderText = "Sel.";
                Colonne_Selection.Width = 35;
                Dgv.Columns.Add(Colonne_Selection);
            }
            // Sous Mono, la flèche droite ne quitte pas la dernière colonne visible.
            Dgv.KeyDown += Divers.Garder_Derniere_Colonne;
            // The grid is added to its group box, and its parent's layout places it.
            Parent_Grille.Controls.Add(Dgv);
            return Dgv;
        }

        /// <summary>
        /// Creates an auto-sized label at the given place. The caption or count is set later by
        /// Changer_Langue or by the loading methods.
        /// </summary>
        private Label Libelle(Control Parent_Libelle, int X, int Y)
        {
            Label L = new Label();
            L.AutoSize = true;
            L.ForeColor = Color.SaddleBrown;
            L.Location = new Point(X, Y);
            Parent_Libelle.Controls.Add(L);
            return L;
        }

        /// <summary>
        /// Builds the four group boxes from top to bottom: file, control data, orderers and
        /// beneficiaries. Drag and drop is wired on the text box and the form. On the orderer grid,
        /// CellBeginEdit and SelectionChanged are wired. On the beneficiary grid, CellBeginEdit
        /// limits editing, CellValidating writes to the records, DataError handles unconvertible
        /// text and CellValueChanged keeps the totals and IBAN form. Buttons that need data start
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // Gb_Fichier_Lorralor
            // 
            this.Gb_Fichier_Lorralor = new GroupBox();
            this.Gb_Fichier_Lorralor.Location = new Point(4, 8);
            this.Gb_Fichier_Lorralor.Size = new Size(580, 50);
            this.Txt_Fichier_Lorralor = new TextBox();
            this.Txt_Fichier_Lorralor.AllowDrop = true;
            this.Txt_Fichier_Lorralor.BackColor = Color.White;
            this.Txt_Fichier_Lorralor.Location = new Point(5, 19);
            this.Txt_Fichier_Lorralor.ReadOnly = true;
            this.Txt_Fichier_Lorralor.Size = new Size(497, 20);
            this.Txt_Fichier_Lorralor.DragEnter += new DragEventHandler(this.Frm_Lorralor_Etranger_DragEnter);
            this.Txt_Fichier_Lorralor.DragDrop += new DragEventHandler(this.Frm_Lorralor_Etranger_DragDrop);
            this.Gb_Fichier_Lorralor.Controls.Add(this.Txt_Fichier_Lorralor);
            this.b_ouvrir_fichier = Bouton(this.Gb_Fichier_Lorralor, Properties.Resources.Pb_open, 508, 15, this.b_ouvrir_fichier_Click, true);
            // 
            // Gb_Donnees_Controle
            // 
            this.Gb_Donnees_Controle = new GroupBox();
            this.Gb_Donnees_Controle.Location = new Point(4, 62);
            this.Gb_Donnees_Controle.Size = new Size(961, 78);
            this.Dgv_Donnees_Controle = Grille(this.Gb_Donnees_Controle, "Dgv_Donnees_Controle", 55, null);
            this.Dgv_Donnees_Controle.ReadOnly = true;
            // 
            // Gb_Donneurs_Ordres
            // 
            this.Gb_Donneurs_Ordres = new GroupBox();
            this.Gb_Donneurs_Ordres.Location = new Point(4, 144);
            this.Gb_Donneurs_Ordres.Size = new Size(961, 190);
            this.Selection = new DataGridViewCheckBoxColumn();
            this.Selection.Name = "Selection";
            this.Dgv_Donneurs_Odres = Grille(this.Gb_Donneurs_Ordres, "Dgv_Donneurs_Odres", 135, this.Selection);
            this.Dgv_Donneurs_Odres.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.Edition_Donneur_Ordre);
            this.Dgv_Donneurs_Odres.SelectionChanged += new EventHandler(this.Dgv_Donneurs_Odres_SelectionChanged);
            this.B_Rechercher_Dans_Donneurs_Ordres = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources.Pb_retrieve, 921, 15, this.B_Rechercher_Dans_Donneurs_Ordres_Click, false);
            this.B_Transferer = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources.transfert1_16_16, 921, 50, this.B_Transferer_Click, false);
            this.B_Effacer_Donneur_Ordre = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources.Pb_Effacer, 921, 85, this.B_Effacer_Donneur_Ordre_Click, false);
            this.B_Sel_All_Donneurs_Ordres = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources._checked, 12, 155, this.B_Sel_All_Donneurs_Ordres_Click, true);
            this.B_Desel_All_Donneurs_Ordres = Bouton(this.Gb_Donneurs_Ordres, Properties.Resources._unchecked, 54, 155, this.B_Desel_All_Donneurs_Ordres_Click, true);
            this.l_Nbr_Donneurs_Ordres = Libelle(this.Gb_Donneurs_Ordres, 640, 160);
            this.l_Val_Nbr_Donneurs_Ordres = Libelle(this.Gb_Donneurs_Ordres, 815, 160);
            // 
            // Gb_Beneficiaires
            // 
            this.Gb_Beneficiaires = new GroupBox();
            this.Gb_Beneficiaires.Location = new Point(4, 338);
            this.Gb_Beneficiaires.Size = new Size(961, 250);
            this.Selection_Benef = new DataGridViewCheckBoxColumn();
            this.Selection_Benef.Name = "Selection_Benef";
            this.Dgv_Beneficiaires = Grille(this.Gb_Beneficiaires, "Dgv_Beneficiaires", 186, this.Selection_Benef);
            this.Dgv_Beneficiaires.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.Edition_Beneficaire);
            this.Dgv_Beneficiaires.CellValidating += new DataGridViewCellValidatingEventHandler(this.Dgv_Beneficiaires_CellValidating);
            this.Dgv_Beneficiaires.DataError += new DataGridViewDataErrorEventHandler(this.Dgv_Beneficiaires_DataError);
            this.Dgv_Beneficiaires.CellValueChanged += new DataGridViewCellEventHandler(this.Dgv_Beneficiaires_CellValueChanged);
            this.B_Rechercher_Dans_Beneficaires = Bouton(this.Gb_Beneficiaires, Properties.Resources.Pb_retrieve, 922, 15, this.B_Rechercher_Dans_Beneficaires_Click, false);
            this.Effacer_Beneficiaire = Bouton(this.Gb_Beneficiaires, Properties.Resources.Pb_Effacer, 922, 175, this.Effacer_Paiement_Click, false);
            this.B_Sel_All_Beneficiaires = Bouton(this.Gb_Beneficiaires, Properties.Resources._checked, 12, 207, this.B_Sel_All_Beneficiaires_Click, true);
            this.B_Desel_All_Beneficiaires = Bouton(this.Gb_Beneficiaires, Properties.Resources._unchecked, 54, 207, this.B_Desel_All_Beneficiaires_Click, true);
            this.l_Nbr_Beneficiaires = Libelle(this.Gb_Beneficiaires, 640, 212);
            this.l_Val_Nbr_Beneficiaires = Libelle(this.Gb_Beneficiaires, 815, 212);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1 = new OpenFileDialog();
            // 
            // Frm_Lorralor_Etranger
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(970, 595);
            this.Controls.Add(this.Gb_Fichier_Lorralor);
            this.Controls.Add(this.Gb_Donnees_Controle);
            this.Controls.Add(this.Gb_Donneurs_Ordres);
            this.Controls.Add(this.Gb_Beneficiaires);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Frm_Lorralor_Etranger";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Frm_Lorralor_Etranger_Load);
            this.DragEnter += new DragEventHandler(this.Frm_Lorralor_Etranger_DragEnter);
            this.DragDrop += new DragEventHandler(this.Frm_Lorralor_Etranger_DragDrop);
            this.ResumeLayout(false);
        }
    }
}
