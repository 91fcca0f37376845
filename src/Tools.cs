/*
 * Loads a payment-initiation XML file, or first converts a CSV export into one, and shows its
 * group header, its payment blocks (payers) and the transactions of the selected payer in three
 * grids. File selection, drag-drop and the constructor argument all lead to
 * Traiter_Fichier_Selectionne, which parses the file into Xd_Fichier_Xml and binds the grids
 * through Charger_Fichier. Each accepted edit is written back into that shared XDocument by a
 * Modifier_* method that finds its element through NameSp and a MsgId, PmtInfId or EndToEndId.
 * Deletions and amount changes then recompute control sums and counts up to the header.
 * Sauver_Fichier and Exporter_Donneur_Ordres write the document to disk, and most edit helpers
 * read CurrentRow of the grids, so they need a current row.
 */
using Outils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;
using System.Threading;
using Tools.Rapports;

namespace Tools
{
    /// <summary>
    /// Main window. It owns the loaded document, the namespace used for every lookup and the three
    /// grids. Grid cells and XML elements are kept in step by hand, so any new edit path must
    /// update both.
    /// </summary>
    public class Tools : Form
    {
        /// <summary>
        /// Signature of OpenFile, so that a dropped file name can be handed to it through
        /// BeginInvoke.
        /// </summary>
        delegate void DelegateOpenFile(string s);

        /// <summary>
        /// Set in Tools_Load and used by both DragDrop handlers. BeginInvoke posts the call to the
        /// form's message queue, so the file is opened only after the drop handler has returned.
        /// </summary>
        private DelegateOpenFile m_DelegateOpenFile;

        // attributs
        public XDocument Xd_Fichier_Xml;

        /// <summary>
        /// Language code passed to every Msg.GetMessage call. The constructor sets it only for a
        /// non-empty argument, so it stays null until a language menu handler sets "FR" or "NL".
        /// </summary>
        public string Langue;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox Gb_Fichier_Xml;
        private System.Windows.Forms.TextBox Txt_Fichier_Xml;
        private System.Windows.Forms.Button b_ouvrir_fichier;
        public System.Windows.Forms.DataGridView Dgv_Beneficiaires;
        public System.Windows.Forms.DataGridView Dgv_Donneurs_Odres;
        private System.Windows.Forms.GroupBox Gb_Header;
        public System.Windows.Forms.DataGridView Dgv_En_Tete;
        private System.Windows.Forms.GroupBox Gb_Donneurs_Ordres;
        private System.Windows.Forms.GroupBox Gb_Beneficiaires;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button b_Sauver;
        private System.Windows.Forms.Button Effacer_Beneficiaire;
        private System.Windows.Forms.Button B_Effacer_Donneur_Ordre;
        private System.Windows.Forms.Button B_Rechercher_Dans_Beneficaires;
        private System.Windows.Forms.Button b_Quitter;
        private System.Windows.Forms.Button B_Rechercher_Dans_Donneurs_Ordres;
        private System.Windows.Forms.Button B_Rechercher_Dans_Tous_Beneficaires;
        private System.Windows.Forms.Label l_Titre_NameSpace;
        private System.Windows.Forms.Label l_NameSpace;
        private System.Windows.Forms.Label l_Val_Nbr_Donneurs_Ordres;
        private System.Windows.Forms.Label l_Nbr_Donneurs_Ordres;
        private System.Windows.Forms.Label l_Val_Nbr_Beneficiaires;
        private System.Windows.Forms.Label l_Nbr_Beneficiaires;
        private System.Windows.Forms.Button B_Transferer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selection_Benef;
        private System.Windows.Forms.Button B_Sel_All_Donneurs_Ordres;
        private System.Windows.Forms.Button B_Desel_All_Donneurs_Ordres;
        private System.Windows.Forms.Button B_Desel_All_Beneficiaires;
        private System.Windows.Forms.Button B_Sel_All_Beneficiaires;
        private System.Windows.Forms.BindingSource donneursOrdresBindingSource;
        private System.Windows.Forms.BindingSource donneursOrdresBindingSource1;
        private System.Windows.Forms.BindingSource donneesControlesLorralorBindingSource;
        private System.Windows.Forms.BindingSource clValeurComboboxBindingSource;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selection;
        private System.Windows.Forms.Button B_Rapport_Specifique;

        /// <summary>
        /// Read once when the form is built. Sauver_Fichier writes its intermediate file in this
        /// folder.
        /// </summary>
        public string Rep_Temporaire = System.Environment.GetEnvironmentVariable("TEMP");
        
        /// <summary>
        /// Source of every user-facing text, looked up by language and key.
        /// </summary>
        private Message Msg = new Message();

        // Evenèment du bouton permettant la sélection du fichier 

        public string Fichier_Xml = "";

        /// <summary>
        /// Every element lookup is built as NameSp + local name. With a namespace that differs from
        /// the file's, no element matches, and the Single() calls further down throw.
        /// </summary>
        public XNamespace NameSp = "";

        /// <summary>
        /// Row index of the payer whose beneficiaries were read last. It is passed to
        /// Lire_Beneficiaires_Nouvelle_Version and stays -1 until a file is loaded.
        /// </summary>
        private int Dernier_Donneur_Ordre_Selectionne = -1;

        /// <summary>
        /// One ToolTip per button group. Tools_Load sets the timings and Changer_Langue sets the
        /// texts; Tout_Selectionner and Tout_Deselectionner each serve two buttons.
        /// </summary>
        private ToolTip ouvrir_fichier = new ToolTip();
        private ToolTip Rechercher_Dans_Tous_Beneficaires = new ToolTip();
        private ToolTip Rechercher_Dans_Donneurs_Ordres = new ToolTip();
        private ToolTip Transferer = new ToolTip();
        private ToolTip Effacer_Donneur_Ordre = new ToolTip();
        private ToolTip Rechercher_Dans_Beneficaires = new ToolTip();
        private ToolTip tip_Effacer_Beneficiaire = new ToolTip();
        private ToolTip Tout_Selectionner = new ToolTip();
        private ToolTip Tout_Deselectionner = new ToolTip();
      
        // Constructeur
        private string Fichier_Passe_En_Argument = "";
        /// <summary>
        /// Records the language and the optional file path. The file itself is only loaded in
        /// Tools_Load, after Changer_Langue has created the priority column that Charger_Fichier
        /// fills.
        /// </summary>
        public Tools(string Nom_Fichier,string Lng)
        {
            // With fr-BE the thread's decimal separator is ','. Every double.Parse and ToString in
            // this class depends on it, which is why XML amounts get '.' turned into ',' before
            // parsing and ',' turned into '.' before writing. Example: "123.45" becomes "123,45"
            // and parses to 123.45.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-be");
            // The "c" format on CtrlSum and Amount columns takes its symbol from here.
            Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol = "€";

            // An empty argument leaves Langue untouched instead of storing "".
            if (Lng != "")
            {
                Langue = Lng;
            }

            // Kept in both fields: Fichier_Xml is the working path, and Fichier_Passe_En_Argument
            // tells Tools_Load to open the file at start-up.
            if (Nom_Fichier != "" )
            {
                Fichier_Xml = Nom_Fichier;
                Fichier_Passe_En_Argument = Nom_Fichier;
            }

            // Must run before the grid handlers below are attached, because it creates the grids.
            InitializeComponent();
            // Sous Mono, un montant que la grille ne peut convertir est donné au contrôle de la colonne.
            Dgv_Beneficiaires.DataError += (s, e) => Divers.Controler_Texte_Saisi(s, e, Dgv_Beneficiaires_CellValidating);
            // Sous Mono, la flèche droite ne quitte pas la dernière colonne visible.
            Dgv_Donneurs_Odres.KeyDown += Divers.Garder_Derniere_Colonne;
            Dgv_Beneficiaires.KeyDown += Divers.Garder_Derniere_Colonne;

            // Places the window in the middle of the screen; the designer settings also set it to
            // maximized.
            CenterToScreen();
        }

        /// <summary>
        /// Click handler of the open button; all the work is done in Selectionner_Fichier.
        /// </summary>
        public void b_ouvrir_fichier_Click(object sender, EventArgs e)
        {
            
            Selectionner_Fichier();
            
            
        }

        /// <summary>
        /// Clears the grids, the document and the path, and disables the buttons before asking for
        /// a file. A cancelled dialog therefore leaves an empty window, not the previous file.
        /// </summary>
        public void Selectionner_Fichier()
        {
            // Initialiser la fenêtre
            Divers.Vider_Grille(Dgv_Donneurs_Odres);
            Divers.Vider_Grille(Dgv_En_Tete);
            Divers.Vider_Grille(Dgv_Beneficiaires);
            // An empty document replaces the old one, so later lookups find nothing rather than
            // stale data.
            Xd_Fichier_Xml = new XDocument();
            Fichier_Xml = "";

            Initialiser_Boutons();

            // In this mode a separate selection form picks the file and leaves its path in
            // Variables_Globales.Nom_Fichier_Selectionne.
            if (Variables_Globales.Mode_Asp)
            {
                // Appeler le form de gestion des fichiers XML
                Selection_Fichier_Asp2 SfA2 = new Selection_Fichier_Asp2("SEPA",Langue);

                // Modal, owned by this form; the code below reads the selected name only after the
                // dialog closes.
                SfA2.ShowDialog(this);
                // Fermé sans choix, le nom est vide : comme Annuler ci-dessous.
                if (Variables_Globales.Nom_Fichier_Selectionne == "")
                {
                    Txt_Fichier_Xml.Text = "";
                    return;
                }
                // Only the displayed text swaps the UNC prefix for a drive letter. Fichier_Xml
                // keeps the UNC path used for file access.
                Txt_Fichier_Xml.Text = Variables_Globales.Nom_Fichier_Selectionne.Replace(Variables_Globales.Drive_Unc,
                                                                                           Variables_Globales.Lecteur +
                                                                                           @":\");
                Fichier_Xml = Variables_Globales.Nom_Fichier_Selectionne;
            }
            else
            {
                // Local desktop path: the standard open dialog, with a filter text taken from the
                // messages.
                DialogResult result = DialogResult.None;

                // The filter string is localized, so it follows the current language.
                openFileDialog1.Filter = (Msg.GetMessage(Langue, "FILTRE_FICHIER_SEPA"));
                // Clears the previous name so the dialog does not preselect the last file.
                openFileDialog1.FileName = "";
                result = openFileDialog1.ShowDialog();

                // Compares the enum name. Every result other than Cancel proceeds with the chosen
                // file.
                if (result.ToString() == "Cancel")
                {
                    Txt_Fichier_Xml.Text = "";                    
                    return;
                }
                // The text box and Fichier_Xml get the same path here; Traiter_Fichier_Selectionne
                // may still replace it with a converted file.
                Txt_Fichier_Xml.Text = openFileDialog1.FileName;
                Fichier_Xml = Txt_Fichier_Xml.Text;
                
            }
            
            // The same loading step used for drag-drop and the start-up argument.
            Traiter_Fichier_Selectionne();
        }

        /// <summary>
        /// Disables every action that needs loaded data and hides the report button.
        /// Charger_Fichier and the selection handler turn them back on according to the row counts.
        /// </summary>
        private void Initialiser_Boutons()
        {
            B_Rechercher_Dans_Tous_Beneficaires.Enabled = false;
            B_Rechercher_Dans_Donneurs_Ordres.Enabled = false;
            B_Rechercher_Dans_Beneficaires.Enabled = false;
            B_Effacer_Donneur_Ordre.Enabled = false;
            
            Effacer_Beneficiaire.Enabled = false;
          
            B_Transferer.Enabled = false;
            b_Sauver.Enabled = false;
            B_Rapport_Specifique.Visible = false;

        }

        /// <summary>
        /// Rebuilds the priority combo column so its display texts follow Langue. Any earlier copy
        /// is removed first; removing a column name that is not present throws, and the catch
        /// absorbs it.
        /// </summary>
        private void AddComboBoxColumn()
        {
            try
            {
                Dgv_Donneurs_Odres.Columns.Remove("Col_Priorite");
            }
            catch
            {
                // La colonne n'existe pas et on essaie de la supprimer
            }
            // Combo column whose items carry an ID for the XML value and a localized text for
            // display.
            DataGridViewComboBoxColumn cbx= new DataGridViewComboBoxColumn();
            cbx.Name = "Col_Priorite";
            cbx.HeaderText = Msg.GetMessage(Langue, "PRIORITE");
            Cl_Valeur_Combobox cl = new Cl_Valeur_Combobox();
            List<Cl_Valeur_Combobox> Cl1 = new List<Cl_Valeur_Combobox>();
            // HIGH and NORM are the only two values offered, and LastColumnComboSelectionChanged
            // accepts nothing else.
            cl.ID = "HIGH";
            cl.Affichage = Msg.GetMessage(Langue, "HIGH");
            Cl1.Add(cl);
            cl = new Cl_Valeur_Combobox();
            cl.ID = "NORM";
            cl.Affichage = Msg.GetMessage(Langue, "NORM");
            Cl1.Add(cl);
            // With ValueMember set to ID, the cell value is the XML code itself. The InstrPrty
            // text copied in by Charger_Fichier and Changer_Langue therefore selects the matching
            // item.
            cbx.ValueMember = "ID";
            cbx.DisplayMember = "Affichage";
            cbx.DataSource = Cl1;
            // Index 1, after Selection, where Dgv_Donneurs_Odres_EditingControlShowing expects the
            // combo, after a language switch too.
            Dgv_Donneurs_Odres.Columns.Insert(1, cbx);
            // Hidden until Libelle_Header_Donneurs_Ordres finds rows and shows it, so an empty
            // grid has no stray column.
            Dgv_Donneurs_Odres.Columns["Col_Priorite"].Visible = false;
        }

        /// <summary>
        /// Loads the file named by Fichier_Xml. A .csv file is converted first, then the namespace
        /// is detected, the XML is parsed and the grids are bound and styled. Save is enabled only
        /// when all of this succeeds.
        /// </summary>
        private void Traiter_Fichier_Selectionne()
        {
            //** Mettre le curseur en caleblier d'ennention**
            Cursor.Current = Cursors.WaitCursor;

            //** Récuperer les informations contenues dans le fichier ** 
            FileInfo info_fichier = new FileInfo(Fichier_Xml);
            // Upper-cased, so ".csv" and ".Csv" are converted too.
            if (info_fichier.Extension.ToUpper() == ".CSV")
            {
                // Later steps see only the generated XML path; the CSV is not read again.
                Fichier_Xml = Transformer_Fichier_Cvs_En_Xml(Fichier_Xml);
                Txt_Fichier_Xml.Text = Fichier_Xml;
            }

            // A missing file leaves the already-cleared grids empty, gives no message, and keeps
            // Save disabled.
            if (!File.Exists(Fichier_Xml))
            {
                Cursor.Current = Cursors.Arrow;
                return;
            }

            // Detected before loading, because Charger_Fichier and every Modifier_* method query
            // with NameSp.
            NameSp = Recuperer_Name_Space();
            if (NameSp == "")
            {
                // A file that declares no default namespace is queried with the pain.001.001.03
                // namespace.
                NameSp = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
            }

            // Shows the namespace in use under the file name.
            l_NameSpace.Text = NameSp.ToString();

            // PreserveWhitespace keeps the file's own line layout through the edits;
            // Sauver_Fichier later drops only the lines that come out empty.
            Xd_Fichier_Xml = XDocument.Load(Fichier_Xml, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri | LoadOptions.SetLineInfo);
            // Binding comes first: Modifier_Style_DataGrid relabels columns that exist only once
            // the grids are bound and hold rows.
            Charger_Fichier();
            Modifier_Style_DataGrid();
            b_Sauver.Enabled = true;
            //** Mettre le curseur en normal**
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Builds the XML from a CSV in two passes over the same file. The first pass counts the
        /// lines, sums the amounts and keeps the first line for the payer. The second writes one
        /// transaction per line between the header and the closing tags. Returns the path of the
        /// XML written next to the CSV.
        /// </summary>
        private string Transformer_Fichier_Cvs_En_Xml(string Fichier_Csv)
        {
            string Fichier_Xml_Sepa = Fichier_Csv.ToUpper().Replace(".CSV", ".xml");

            // IndexOf > 0, so a name that contains "FOPAI" after its first character takes the
            // first branch.
            if (Fichier_Xml_Sepa.ToUpper().IndexOf("FOPAI") > 0)
            {
                Fichier_Xml_Sepa = Fichier_Xml_Sepa.Replace("998", "881");
            }
            else
            {
                Fichier_Xml_Sepa = Fichier_Xml_Sepa.Replace("998_", "FOPAI_0881_");
            }

            string Fichier_Csv_Temp = "";
            // Opened before reading and overwriting any file with that name. Its UTF-8 encoding
            // matches the declaration written by Creer_En_Tete_Par_Fichier_Csv.
            StreamWriter Streamwriter1 = new StreamWriter(Fichier_Xml_Sepa, false, Encoding.UTF8);


            // The CSV is read in the system's default code page.
            StreamReader sRreader = new StreamReader(Fichier_Csv, Encoding.Default);
            try
            {
                // On an empty CSV this is null and the Split below throws, so the catch removes
                // the empty XML and rethrows.
                Fichier_Csv_Temp = sRreader.ReadLine();

                // Fields are separated by a tab or a semicolon, either one on any line.
                string[] Premier_Enregistrement = Fichier_Csv_Temp.Split('\t', ';');
                int Nbr_Demandes = 0;
                double Somme_Totale = 0;
                string Dt_Creation = "";
                string Donneur_Ordre = "";
                string No_Entreprise = "";
                string Dt_Execution = "";
                // Lets the loop keep the very first line as payer data; later lines only add to
                // the totals.
                bool first = true;
                string[] Premier_Enreg_Donneur_Ordre=null;
                // First pass: one transaction per line, whatever the content.
                while (Fichier_Csv_Temp != null)
                {
                    if (first)
                    {
                        Premier_Enreg_Donneur_Ordre = Fichier_Csv_Temp.Split('\t', ';');
                        first = false;
                    }
                
                    Nbr_Demandes = Nbr_Demandes + 1;
                    Premier_Enregistrement = Fichier_Csv_Temp.Split('\t', ';');
                    // An empty amount counts as zero in the totals.
                    if (Premier_Enregistrement[17] == null ||Premier_Enregistrement[17] == "")
                    {
                        Premier_Enregistrement[17] = "0";
                    }
                    // Field 17 holds hundredths. Example: "12345" adds 123.45 to Somme_Totale.
                    Somme_Totale = Somme_Totale + (double.Parse(Premier_Enregistrement[17].Replace(',', '.')) / 100);

                    // Field 2 is read as ddMMyyyy and rewritten as yyyy-MM-dd by taking characters
                    // 4-7, then 2-3, then 0-1. Because the loop overwrites it, the value from the
                    // last line is the one kept.
                    Dt_Creation = Premier_Enregistrement[2].Substring(4, 4) + "-" + Premier_Enregistrement[2].Substring(2, 2) + "-" + Premier_Enregistrement[2].Substring(0, 2);
                    // Execution date from field 4, reordered the same way and also taken from the
                    // last line.
                    Dt_Execution = Premier_Enregistrement[4].Substring(4, 4) + "-" + Premier_Enregistrement[4].Substring(2, 2) + "-" + Premier_Enregistrement[4].Substring(0, 2);
                    Donneur_Ordre = Premier_Enregistrement[7];
                    // Field 29 is the enterprise number written in the header's Othr/Id.
                    No_Entreprise = Premier_Enregistrement[29];

                    Fichier_Csv_Temp = sRreader.ReadLine();
                }
                // The reader is reopened so the second pass starts again at the first line.
                sRreader.Close();

                sRreader = new StreamReader(Fichier_Csv, Encoding.Default);
                Fichier_Csv_Temp = sRreader.ReadLine();

                // Header and payment block are written with the first-pass totals, so NbOfTxs and
                // CtrlSum match the transactions written after them.
                Creer_En_Tete_Par_Fichier_Csv(Streamwriter1, Nbr_Demandes, Somme_Totale, Dt_Creation, Donneur_Ordre, No_Entreprise, Dt_Execution);

                // Trims the first line's fields before they become payer data.
                int Nbr = Premier_Enreg_Donneur_Ordre.GetUpperBound(0);
            
                for (int i = 0; i < Nbr; i++)
                {
                    Premier_Enreg_Donneur_Ordre[i] = Premier_Enreg_Donneur_Ordre[i].Trim();
                }
            
                // Every transaction goes into this single payment block, and its payer comes from
                // the first CSV line.
                Creer_Donneur_Ordre_Par_Fichier_Csv(Streamwriter1, Premier_Enreg_Donneur_Ordre);

                Premier_Enregistrement = Fichier_Csv_Temp.Split('\t', ';');
                // 1-based line counter written into each EndToEndId.
                int seq = 0;
                while (Fichier_Csv_Temp != null)
                {
                
                    seq++;
                    // Each line is split and trimmed again before its transaction is written.
                    Premier_Enregistrement = Fichier_Csv_Temp.Split('\t', ';');
                     Nbr = Premier_Enregistrement.GetUpperBound(0);
                    for (int i = 0; i < Nbr; i++)
                    {
                        Premier_Enregistrement[i] = Premier_Enregistrement[i].Trim();
                    }

                    Creer_Beneficiaires_Par_Fichier_Csv(Streamwriter1, Premier_Enregistrement ,seq);
                    Fichier_Csv_Temp = sRreader.ReadLine();
                }



                // Closes the PmtInf opened in Creer_En_Tete_Par_Fichier_Csv, then the two elements
                // opened before it.
                Streamwriter1.WriteLine(" </PmtInf>");
                Streamwriter1.WriteLine("</CstmrCdtTrfInitn>");
                Streamwriter1.WriteLine("</Document>");
                Streamwriter1.Close();
                sRreader.Close();
            }
            catch
            {
                // A line that cannot be read leaves neither file open, nor a half-written XML.
                Streamwriter1.Close();
                sRreader.Close();
                File.Delete(Fichier_Xml_Sepa);
                throw;
            }
            // The caller replaces Fichier_Xml with this path.
            return Fichier_Xml_Sepa;
        }

        /// <summary>
        /// Writes the XML declaration, the Document root, the full GrpHdr and the opening of the
        /// single PmtInf, up to the execution date. Values are inserted as plain text between the
        /// tags.
        /// </summary>
        private void Creer_En_Tete_Par_Fichier_Csv(StreamWriter Sw, int Nbr_Demandes, double Somme_Totale, string Dt_Creation, string Donneur_Ordre, string No_Entreprise, string Dt_Execution)
        {
            DateTime D = System.DateTime.Today;

            string Dt_Creation_Fichier = D.Year.ToString() + "-" + D.Month.ToString("00") + "-" + D.Day.ToString("00");
            Sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            Sw.WriteLine("<Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:pain.001.001.03\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            Sw.WriteLine("<CstmrCdtTrfInitn>");
            Sw.WriteLine("<GrpHdr>");
            Sw.WriteLine("<MsgId>SEPAPMT-1.0.0.0.0</MsgId>");
            // The CSV creation date is used with a midnight time.
            Sw.WriteLine("<CreDtTm>" + Dt_Creation + "T00:00:00</CreDtTm>");
            Sw.WriteLine("<NbOfTxs>" + Nbr_Demandes.ToString() + "</NbOfTxs>");
            // ToString under fr-BE gives a comma, which is swapped for the '.' the XML needs.
            // Example: 123.45 gives "123,45", then "123.45".
            Sw.WriteLine("<CtrlSum>" + Somme_Totale.ToString().Replace(',', '.') + "</CtrlSum>");
            Sw.WriteLine("<InitgPty>");
            Sw.WriteLine("<Nm>" + Donneur_Ordre + "</Nm>");
            Sw.WriteLine("<Id>" );
            Sw.WriteLine("<OrgId>");
            Sw.WriteLine("<Othr>");
            Sw.WriteLine("<Id>" + No_Entreprise + "</Id>");
            Sw.WriteLine("<Issr>KBO-BCE</Issr>");
            Sw.WriteLine("</Othr>");
            Sw.WriteLine("</OrgId>");
            Sw.WriteLine("</Id>");
            Sw.WriteLine("</InitgPty>" );
            Sw.WriteLine("</GrpHdr>" );
            Sw.WriteLine("<PmtInf>");
            // PmtInfId is a fixed prefix plus the current time down to milliseconds. "00" pads to
            // at least two digits: 7 ms gives "07" and 345 ms gives "345".
            Sw.WriteLine("<PmtInfId>04081800057-" + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ":" + DateTime.Now.Millisecond.ToString("00") + "</PmtInfId>");
            Sw.WriteLine("<PmtMtd>TRF</PmtMtd>");
            Sw.WriteLine("<BtchBookg>true</BtchBookg>" );
            // The payment block repeats the header's count and sum, since there is only one block.
            Sw.WriteLine("<NbOfTxs>" + Nbr_Demandes.ToString() + "</NbOfTxs>" );
            Sw.WriteLine("<CtrlSum>" + Somme_Totale.ToString().Replace(',', '.') + "</CtrlSum>" );
            Sw.WriteLine("<PmtTpInf>");
            // Converted files always start at NORM priority; the priority combo can change it
            // later.
            Sw.WriteLine("<InstrPrty>NORM</InstrPrty>" );
            Sw.WriteLine("<SvcLvl>" );
            Sw.WriteLine("<Cd>SEPA</Cd>" );
            Sw.WriteLine("</SvcLvl>");
            Sw.WriteLine("</PmtTpInf>");
            // ReqdExctnDt is written with a nested Dt, which is the path
            // Modifier_Date_Execution_Donneurs_Ordre edits.
            Sw.WriteLine("<ReqdExctnDt><Dt>" + Dt_Execution + "</Dt></ReqdExctnDt>" );

        }

        /// <summary>
        /// Writes the payer (Dbtr), its account and agent from the first CSV line. Field 7 is the
        /// name, 8-10 the address, 29 the enterprise number, 30 the IBAN and 31 the BIC. The
        /// country is fixed to BE.
        /// </summary>
        private void Creer_Donneur_Ordre_Par_Fichier_Csv(StreamWriter Sw, string[] Premier_Enregistrement)
        {
            Sw.WriteLine("<Dbtr>");
            Sw.WriteLine("<Nm>" + Premier_Enregistrement[7] + "</Nm>");

            Sw.WriteLine("<PstlAdr>");
            Sw.WriteLine("<Ctry>BE</Ctry>");
            Sw.WriteLine("<AdrLine>" + Premier_Enregistrement[8] + "</AdrLine>");
            // Fields 9 and 10 are joined with a space on the second address line.
            Sw.WriteLine("<AdrLine>" + Premier_Enregistrement[9] + " " + Premier_Enregistrement[10] + "</AdrLine>");
            Sw.WriteLine("</PstlAdr>");
            Sw.WriteLine("<Id>");
            Sw.WriteLine("<OrgId>");
            Sw.WriteLine("<Othr>");
            Sw.WriteLine("<Id>" + Premier_Enregistrement[29] + "</Id>");
            Sw.WriteLine("<Issr>KBO-BCE</Issr>");
            Sw.WriteLine("</Othr>");
            Sw.WriteLine("</OrgId>");
            Sw.WriteLine("</Id>");
            Sw.WriteLine("</Dbtr>");
            Sw.WriteLine("<DbtrAcct>");
            Sw.WriteLine("<Id>");
            Sw.WriteLine("<IBAN>" + Premier_Enregistrement[30] + "</IBAN>");
            Sw.WriteLine("</Id>");
            Sw.WriteLine("</DbtrAcct>");
            Sw.WriteLine("<DbtrAgt>");
            Sw.WriteLine("<FinInstnId>");
            Sw.WriteLine("<BIC>" + Premier_Enregistrement[31] + "</BIC>");
            Sw.WriteLine("</FinInstnId>");
            Sw.WriteLine("</DbtrAgt>");
            // DEBT is written as the charge-bearer code for every converted file.
            Sw.WriteLine("<ChrgBr>DEBT</ChrgBr>");
            
        }

        /// <summary>
        /// Writes one CdtTrfTxInf from one CSV line. Field 17 is the amount, 18 the name, 32 the
        /// IBAN, 33 the BIC and 34 the country, and fields 20 and 26 form the remittance text.
        /// </summary>
        private void Creer_Beneficiaires_Par_Fichier_Csv(StreamWriter Sw, string[] Donnees,int No_Sequence)
        {
            // Example: field 28 "123", field 15 "45" and sequence 2 give "/A/123 Trav : 45 Seq :
            // 2". Edits and deletions later find the transaction by this text.
            string Identifiant = "/A/" + Donnees[28] + " Trav : " + Donnees[15] + " Seq : " + No_Sequence.ToString();
            Sw.WriteLine("<CdtTrfTxInf>");
            Sw.WriteLine("<PmtId>");
            Sw.WriteLine("<EndToEndId>" + Identifiant + "</EndToEndId>");
            Sw.WriteLine("</PmtId>");
            Sw.WriteLine("<Amt>");
            double D = 0;
            // Hundredths to units, written with '.' as in the header: "5000" gives 50 and "1999"
            // gives 19.99.
            D = double.Parse(Donnees[17].Replace(',', '.')) / 100;
            
            Sw.WriteLine("<InstdAmt Ccy=\"EUR\">" + D.ToString().Replace(',', '.') + "</InstdAmt>");
            Sw.WriteLine("</Amt>");
            Sw.WriteLine("<CdtrAgt>");
            Sw.WriteLine("<FinInstnId>");
            Sw.WriteLine("<BIC>" + Donnees[33] + "</BIC>");

            Sw.WriteLine("</FinInstnId>");
            Sw.WriteLine("</CdtrAgt>");
            Sw.WriteLine("<Cdtr>");
            Sw.WriteLine("<Nm>" + Donnees[18] + "</Nm>");


            Sw.WriteLine("<PstlAdr>");
            Sw.WriteLine("<Ctry>" + Donnees[34] + "</Ctry>");

            Sw.WriteLine("<AdrLine>XYZ</AdrLine>");
            Sw.WriteLine("<AdrLine>XYZ</AdrLine>");
            Sw.WriteLine("</PstlAdr>");
            Sw.WriteLine("</Cdtr>");
            Sw.WriteLine("<CdtrAcct>");
            Sw.WriteLine("<Id>");
            Sw.WriteLine("<IBAN>" + Donnees[32] + "</IBAN>");
            

            Sw.WriteLine("</Id>");
            Sw.WriteLine("</CdtrAcct>");
            Sw.WriteLine("<RmtInf>");
            string Communication = "";
            if (Donnees[20] == null) Donnees[20] = "";
            if (Donnees[26] == null) Donnees[26] = "";
            // Both remittance fields are joined with a space, so two empty fields still give a
            // single space.
            Communication = Donnees[20] + " " + Donnees[26];

            Sw.WriteLine("<Ustrd>" + Communication + "</Ustrd>");
            Sw.WriteLine("</RmtInf>");
            Sw.WriteLine("</CdtTrfTxInf>");

        }

        /// <summary>
        /// Binds the header and payer grids, sets the payer count and the button states, then fills
        /// two derived columns on each payer row. No_Employeur comes from the first transaction's
        /// EndToEndId, and Col_Priorite comes from InstrPrty.
        /// </summary>
        private void Charger_Fichier()
        {


            //** Recupérer toutes les infos concernant l'entête et l'afficher dans le dataGridView**
            Dgv_En_Tete.DataSource = Lire_Ent_Tete();


            //** Recupérer toutes les infos concernant les donneurs d'ordre et les afficher dans le dataGridView**
            BindingSource Source_Donneurs_Ordres = new BindingSource();
            // Divers does the XML-to-list reading for payers and beneficiaries.
            Divers Objet = new Divers();
            // The payer list is wrapped in a BindingSource, so the delete handlers can remove rows
            // through it.
            Source_Donneurs_Ordres.DataSource = Objet.Lire_Donneurs_Ordres(Xd_Fichier_Xml, NameSp);
            Dgv_Donneurs_Odres.DataSource = Source_Donneurs_Ordres;
          
            l_Val_Nbr_Donneurs_Ordres.Text = Dgv_Donneurs_Odres.RowCount.ToString();
            // Delete and export need at least two payers, which means at least one payer always
            // stays in the file.
            if (Dgv_Donneurs_Odres.RowCount > 1)
            {
                B_Effacer_Donneur_Ordre.Enabled = true;
                B_Transferer.Enabled = true;
            }
            else
            {
                B_Effacer_Donneur_Ordre.Enabled = false;
                B_Transferer.Enabled = false;
            }
            // Search only needs one payer.
            if (Dgv_Donneurs_Odres.Rows.Count > 0)
            {
                B_Rechercher_Dans_Donneurs_Ordres.Enabled = true;
            }
            else
            {
                B_Rechercher_Dans_Donneurs_Ordres.Enabled = false;
            }
            // RowCount is read once into c; the loop itself does not add or remove rows.
            for (int i = 0, c = Dgv_Donneurs_Odres.RowCount; i < c; i++)
                {

                    string Id_Paiement = Dgv_Donneurs_Odres.Rows[i].Cells["PaymentInformationIdentification"].Value.ToString();
                    // After the loop this holds the last row's index.
                    Dernier_Donneur_Ordre_Selectionne = Dgv_Donneurs_Odres.Rows[i].Index;
                    List<Beneficiaires> Beneficiaires = Objet.Lire_Beneficiaires_Nouvelle_Version(Id_Paiement, Xd_Fichier_Xml, NameSp, Dernier_Donneur_Ordre_Selectionne);

                    if (Beneficiaires.Count > 0)
                    {
                        Beneficiaires ben = Beneficiaires[0];
                        long no = 0;
                        string endend = ben.EndToEndIdentification;
                        // The employer number is the text before the first space. Example: "12345
                        // Trav : 7" gives 12345. With no space it stays 0, and a non-numeric
                        // prefix also gives 0.
                        int endinf = endend.IndexOf(' ');
                        if (endinf > -1)
                        {
                            try
                            {
                                no = long.Parse(endend.Substring(0, endinf));
                            }
                            catch
                            {
                                no = 0;
                            }
                        }
                        Dgv_Donneurs_Odres.Rows[i].Cells["No_Employeur"].Value = no;
                    }



                    // Copies the XML priority into the combo column; only "HIGH" or "NORM" match
                    // an item.
                    Dgv_Donneurs_Odres.Rows[i].Cells["Col_Priorite"].Value =
                        Dgv_Donneurs_Odres.Rows[i].Cells["InstrPrty"].Value.ToString();

                }
            // The report button is shown only when every payer has the same BIC, employer number,
            // IBAN and execution date.
            B_Rapport_Specifique.Visible = MontrerBouton();
            B_Rapport_Specifique.Enabled = true;

        }

        /// <summary>
        /// Gives the three grids the same colours. The pale yellow (252,253,223) used here for
        /// selection is also the background of the editable columns, which the header label methods
        /// set.
        /// </summary>
        private void Modifier_Style_DataGrid()
        {
            Dgv_En_Tete.EnableHeadersVisualStyles = false;
            Dgv_En_Tete.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_En_Tete.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Dgv_En_Tete.BackgroundColor = Color.LightGray;
            Dgv_En_Tete.BorderStyle = BorderStyle.Fixed3D;
            Dgv_En_Tete.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_En_Tete.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
            Dgv_En_Tete.DefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);

            Dgv_Donneurs_Odres.EnableHeadersVisualStyles = false;
            Dgv_Donneurs_Odres.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_Donneurs_Odres.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Dgv_Donneurs_Odres.BackgroundColor = Color.LightGray;
            Dgv_Donneurs_Odres.BorderStyle = BorderStyle.Fixed3D;
            Dgv_Donneurs_Odres.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_Donneurs_Odres.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
            Dgv_Donneurs_Odres.DefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);

            Dgv_Beneficiaires.EnableHeadersVisualStyles = false;
            Dgv_Beneficiaires.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_Beneficiaires.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Dgv_Beneficiaires.BackgroundColor = Color.LightGray;
            Dgv_Beneficiaires.BorderStyle = BorderStyle.Fixed3D;
            Dgv_Beneficiaires.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_Beneficiaires.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
            Dgv_Beneficiaires.DefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);

            // Only header and payer labels are set here; the beneficiary grid is labelled when it
            // is filled on selection.
            Libelle_Header_En_Tete();
            Libelle_Header_Donneurs_Ordres();
        }

        /// <summary>
        /// Applies a language to the whole window: the combo column is rebuilt with localized
        /// items, then group titles, tooltips, counter labels and column headers are set.
        /// Tools_Load and both language menu handlers call it.
        /// </summary>
        public void Changer_Langue(string Langue)
        {
            AddComboBoxColumn();
            // La nouvelle colonne est vide : chaque donneur d'ordres y retrouve sa priorité.
            for (int i = 0; i < Dgv_Donneurs_Odres.RowCount; i++)
            {
                Dgv_Donneurs_Odres.Rows[i].Cells["Col_Priorite"].Value = Dgv_Donneurs_Odres.Rows[i].Cells["InstrPrty"].Value.ToString();
            }
            Gb_Fichier_Xml.Text = Msg.GetMessage(Langue, "SEL_FICHIER_XML");
            Gb_Header.Text = Msg.GetMessage(Langue, "EN_TETE");
            Gb_Donneurs_Ordres.Text = Msg.GetMessage(Langue,  "DONNEURS_ORDRES");
            Gb_Beneficiaires.Text = Msg.GetMessage(Langue,  "BENEFICIAIRES");
            


            // ToolTips sur les bouttons
            ouvrir_fichier.RemoveAll();
            // RemoveAll before SetToolTip, so a second call replaces the texts instead of stacking
            // them.
            Rechercher_Dans_Tous_Beneficaires.RemoveAll();
            Rechercher_Dans_Donneurs_Ordres.RemoveAll();
            Transferer.RemoveAll();
            Effacer_Donneur_Ordre.RemoveAll();
            Rechercher_Dans_Beneficaires.RemoveAll();
            tip_Effacer_Beneficiaire.RemoveAll();
            Tout_Selectionner.RemoveAll();
            Tout_Deselectionner.RemoveAll();
            
            ouvrir_fichier.SetToolTip(this.b_ouvrir_fichier, Msg.GetMessage(Langue, "SELECTIONNER_FICHIER"));
            Rechercher_Dans_Tous_Beneficaires.SetToolTip(this.B_Rechercher_Dans_Tous_Beneficaires, Msg.GetMessage(Langue,  "RECH_TOUS_BENEF"));
            Rechercher_Dans_Donneurs_Ordres.SetToolTip(this.B_Rechercher_Dans_Donneurs_Ordres, Msg.GetMessage(Langue, "RECH_DONNEUR_ORDRE"));
            Transferer.SetToolTip(this.B_Transferer, Msg.GetMessage(Langue, "EXPORTER_DONNEURS_ORDRES"));
            Effacer_Donneur_Ordre.SetToolTip(this.B_Effacer_Donneur_Ordre, Msg.GetMessage(Langue, "EFFACER_DONNEUR_ORDRE"));
            Rechercher_Dans_Beneficaires.SetToolTip(this.B_Rechercher_Dans_Beneficaires, Msg.GetMessage(Langue,  "RECH_BENEF_DONNEUR_ORDRE"));
            tip_Effacer_Beneficiaire.SetToolTip(this.Effacer_Beneficiaire, Msg.GetMessage(Langue, "EFFACER_BENEF"));
            // One ToolTip instance carries the same text for both select-all buttons, and the next
            // instance does the same for both clear-all buttons.
            Tout_Selectionner.SetToolTip(this.B_Sel_All_Donneurs_Ordres, Msg.GetMessage(Langue, "SEL_ALL"));
            Tout_Selectionner.SetToolTip(this.B_Sel_All_Beneficiaires, Msg.GetMessage(Langue, "SEL_ALL"));
            Tout_Deselectionner.SetToolTip(this.B_Desel_All_Donneurs_Ordres, Msg.GetMessage(Langue,  "DESEL_ALL"));
            Tout_Deselectionner.SetToolTip(this.B_Desel_All_Beneficiaires, Msg.GetMessage(Langue,  "DESEL_ALL"));


            // Only the labels change; the count values stay as they are.
            l_Nbr_Donneurs_Ordres.Text = Msg.GetMessage(Langue, "NBR_DONNEURS_ORDRES");
            l_Nbr_Beneficiaires.Text = Msg.GetMessage(Langue, "NBR_BENEF");

            // Each of these methods acts only when its grid has rows, so on an empty window only
            // the texts above change.
            Libelle_Header_En_Tete();
            Libelle_Header_Donneurs_Ordres();
            Libelle_Header_Beneficiaire();
        }

        /// <summary>
        /// Column names are the En_Tete property names created by binding, so this only runs when
        /// rows exist. It labels the columns, formats CtrlSum as currency and marks the three
        /// editable columns.
        /// </summary>
        private void Libelle_Header_En_Tete()
        {
            if (Dgv_En_Tete.RowCount > 0)
            {
                Dgv_En_Tete.Columns["CreationDateTime"].HeaderText = Msg.GetMessage(Langue,  "DATE_CREATION");
                Dgv_En_Tete.Columns["Name"].HeaderText =Msg.GetMessage(Langue, "MANDATAIRE");
                Dgv_En_Tete.Columns["Identification"].HeaderText =Msg.GetMessage(Langue, "NO_UNIQUE_ENTREPRISE");
                Dgv_En_Tete.Columns["Emetteur"].HeaderText =Msg.GetMessage(Langue,  "EMETTEUR");
                Dgv_En_Tete.Columns["NumberOfTransactions"].HeaderText = Msg.GetMessage(Langue, "NBR_TRANSACTIONS");
                Dgv_En_Tete.Columns["CtrlSum"].HeaderText = Msg.GetMessage(Langue, "SOMME_CONTROLE");
                // The "c" format uses the fr-BE currency set in the constructor, so the control
                // sum shows with "€".
                Dgv_En_Tete.Columns["CtrlSum"].DefaultCellStyle.Format = "c";
                Dgv_En_Tete.Columns["MessageIdentification"].HeaderText =Msg.GetMessage(Langue, "MESSAGE");
                Dgv_En_Tete.Columns["Name"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                Dgv_En_Tete.Columns["Identification"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                Dgv_En_Tete.Columns["Emetteur"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                // Mono met en lecture seule les colonnes liées à une List : les trois zones
                // modifiables sont rouvertes, Dgv_En_Tete_CellBeginEdit garde les autres fermées.
                Dgv_En_Tete.Columns["Name"].ReadOnly = false;
                Dgv_En_Tete.Columns["Identification"].ReadOnly = false;
                Dgv_En_Tete.Columns["Emetteur"].ReadOnly = false;
            }
        }

        /// <summary>
        /// Labels and sizes the bound payer columns, hides the internal No_Ligne and raw InstrPrty
        /// columns, and shows the priority combo in their place. It runs only when rows exist.
        /// </summary>
        private void Libelle_Header_Donneurs_Ordres()
        {
            if (Dgv_Donneurs_Odres.RowCount > 0)
            {
                Dgv_Donneurs_Odres.Columns["RequestedExecutionDate"].HeaderText =Msg.GetMessage(Langue,  "DT_EXECUTION_DEMANDEE");
                Dgv_Donneurs_Odres.Columns["Iban"].HeaderText = Msg.GetMessage(Langue, "IBAN");
                Dgv_Donneurs_Odres.Columns["Iban"].Width = 175;
                Dgv_Donneurs_Odres.Columns["Bic"].HeaderText = Msg.GetMessage(Langue, "BIC");
                Dgv_Donneurs_Odres.Columns["Name"].HeaderText =Msg.GetMessage(Langue, "NOM");
                Dgv_Donneurs_Odres.Columns["No_Employeur"].HeaderText = Msg.GetMessage(Langue, "NO_EMPLOYEUR");
                Dgv_Donneurs_Odres.Columns["No_Employeur"].Width = 60;
                Dgv_Donneurs_Odres.Columns["No_Unique_Entreprise"].HeaderText =Msg.GetMessage(Langue,  "NO_UNIQUE_ENTREPRISE");
                Dgv_Donneurs_Odres.Columns["Adresse"].HeaderText = Msg.GetMessage(Langue, "ADRESSE");
                Dgv_Donneurs_Odres.Columns["Code_Pays"].HeaderText = Msg.GetMessage(Langue, "CODE_PAYS");
                Dgv_Donneurs_Odres.Columns["Code_Pays"].Width = 45;
                Dgv_Donneurs_Odres.Columns["NumberOfTransactions"].HeaderText = Msg.GetMessage(Langue, "NBR_TRANSACTIONS");
                Dgv_Donneurs_Odres.Columns["NumberOfTransactions"].Width = 45;
 
                Dgv_Donneurs_Odres.Columns["CtrlSum"].HeaderText = Msg.GetMessage(Langue, "SOMME_CONTROLE");
                Dgv_Donneurs_Odres.Columns["PaymentInformationIdentification"].HeaderText =Msg.GetMessage(Langue,  "IDENTIFIANT");
                Dgv_Donneurs_Odres.Columns["PaymentInformationIdentification"].Width = 200;
                // No_Ligne is set by Numeroter_Donneurs_Ordres and is not for display.
                Dgv_Donneurs_Odres.Columns["No_Ligne"].Visible = false;




                Dgv_Donneurs_Odres.Columns["CtrlSum"].DefaultCellStyle.Format = "c";



                //Couleurs des cellules modifiables

                Dgv_Donneurs_Odres.Columns["Iban"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                // The pale yellow background marks what Edition_Donneur_Ordre lets the user edit.
                Dgv_Donneurs_Odres.Columns["Bic"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                Dgv_Donneurs_Odres.Columns["RequestedExecutionDate"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                // "Selection" is the checkbox column from InitializeComponent, placed ahead of the
                // bound columns.
                Dgv_Donneurs_Odres.Columns["Selection"].Width = 30;

                // Afficher la colonne priorité
                Dgv_Donneurs_Odres.Columns["InstrPrty"].Visible = false;
                Dgv_Donneurs_Odres.Columns["Col_Priorite"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                Dgv_Donneurs_Odres.Columns["Col_Priorite"].HeaderText = Msg.GetMessage(Langue, "PRIORITE");
                Dgv_Donneurs_Odres.Columns["Col_Priorite"].Visible = true;
                
            }
        }

        /// <summary>
        /// Labels the beneficiary grid once it holds rows. It hides the internal link columns and
        /// marks IBAN, BIC and Amount as editable.
        /// </summary>
        private void Libelle_Header_Beneficiaire()
        {
            if (Dgv_Beneficiaires.RowCount > 0)
            {
                Dgv_Beneficiaires.Columns["CreditorAccount_Iban"].HeaderText = Msg.GetMessage(Langue, "IBAN");
                Dgv_Beneficiaires.Columns["CreditorAccount_Iban"].Width = 175;

                Dgv_Beneficiaires.Columns["Bic"].HeaderText = Msg.GetMessage(Langue, "BIC");
                Dgv_Beneficiaires.Columns["Name"].HeaderText = Msg.GetMessage(Langue, "NOM");
                Dgv_Beneficiaires.Columns["Adresse"].HeaderText = Msg.GetMessage(Langue, "ADRESSE");
                Dgv_Beneficiaires.Columns["Code_Pays"].HeaderText = Msg.GetMessage(Langue, "CODE_PAYS");
                
                Dgv_Beneficiaires.Columns["Amount"].HeaderText = Msg.GetMessage(Langue, "MONTANT");
                Dgv_Beneficiaires.Columns["Categorie_Paiement"].HeaderText =Msg.GetMessage(Langue, "CATEGORIE");
                Dgv_Beneficiaires.Columns["EndToEndIdentification"].HeaderText = Msg.GetMessage(Langue, "IDENTIFIANT");
                Dgv_Beneficiaires.Columns["EndToEndIdentification"].Width = 200;
                // These three columns tie a row to its payer and to its position and are not
                // edited.
                Dgv_Beneficiaires.Columns["No_Ligne"].Visible = false;
                Dgv_Beneficiaires.Columns["PaymentInformationIdentification_Donneurs_Ordres"].Visible = false;
                Dgv_Beneficiaires.Columns["No_Ligne_Donneur_Ordre"].Visible = false;

                // Amount is shown as currency. Dgv_Beneficiaires_CellValidating accepts a text
                // with "€" for that reason.
                Dgv_Beneficiaires.Columns["Amount"].DefaultCellStyle.Format = "c";
                Dgv_Beneficiaires.Columns["Selection_Benef"].Width = 30;


                //Couleurs des cellules modifiables

                Dgv_Beneficiaires.Columns["Amount"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                Dgv_Beneficiaires.Columns["Bic"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);
                Dgv_Beneficiaires.Columns["CreditorAccount_Iban"].DefaultCellStyle.BackColor = Color.FromArgb(252, 253, 223);


            }
        }

        // Evènement du chargement du

        private void Tools_Load(object sender, EventArgs e)
        {
            // Each tooltip appears after 1 s and stays 5 s, with 0.5 s between buttons. ShowAlways
            // shows it even when the form is not active.
            ouvrir_fichier.AutoPopDelay = 5000;
            ouvrir_fichier.InitialDelay = 1000;
            ouvrir_fichier.ReshowDelay = 500;
            ouvrir_fichier.ShowAlways = true;

            Rechercher_Dans_Tous_Beneficaires.AutoPopDelay = 5000;
            Rechercher_Dans_Tous_Beneficaires.InitialDelay = 1000;
            Rechercher_Dans_Tous_Beneficaires.ReshowDelay = 500;
            Rechercher_Dans_Tous_Beneficaires.ShowAlways = true;

            Rechercher_Dans_Donneurs_Ordres.AutoPopDelay = 5000;
            Rechercher_Dans_Donneurs_Ordres.InitialDelay = 1000;
            Rechercher_Dans_Donneurs_Ordres.ReshowDelay = 500;
            Rechercher_Dans_Donneurs_Ordres.ShowAlways = true;

            Transferer.AutoPopDelay = 5000;
            Transferer.InitialDelay = 1000;
            Transferer.ReshowDelay = 500;
            Transferer.ShowAlways = true;

            Effacer_Donneur_Ordre.AutoPopDelay = 5000;
            Effacer_Donneur_Ordre.InitialDelay = 1000;
            Effacer_Donneur_Ordre.ReshowDelay = 500;
            Effacer_Donneur_Ordre.ShowAlways = true;

            Rechercher_Dans_Beneficaires.AutoPopDelay = 5000;
            Rechercher_Dans_Beneficaires.InitialDelay = 1000;
            Rechercher_Dans_Beneficaires.ReshowDelay = 500;
            Rechercher_Dans_Beneficaires.ShowAlways = true;

            tip_Effacer_Beneficiaire.AutoPopDelay = 5000;
            tip_Effacer_Beneficiaire.InitialDelay = 1000;
            tip_Effacer_Beneficiaire.ReshowDelay = 500;
            tip_Effacer_Beneficiaire.ShowAlways = true;

           

            Tout_Selectionner.AutoPopDelay = 5000;
            Tout_Selectionner.InitialDelay = 1000;
            Tout_Selectionner.ReshowDelay = 500;
            Tout_Selectionner.ShowAlways = true;

            Tout_Deselectionner.AutoPopDelay = 5000;
            Tout_Deselectionner.InitialDelay = 1000;
            Tout_Deselectionner.ReshowDelay = 500;
            Tout_Deselectionner.ShowAlways = true;
            // Must run before a file is loaded: it creates Col_Priorite, which Charger_Fichier
            // writes into.
            Changer_Langue(Langue);
            // The delegate exists from here on; a drop before Load has no target.
            m_DelegateOpenFile = OpenFile;
            // Loads the path given to the constructor now that the grids and texts exist.
            if (Fichier_Passe_En_Argument != "")
            {
                Txt_Fichier_Xml.Text = Fichier_Passe_En_Argument;
                Traiter_Fichier_Selectionne();
            }
        }



        /// <summary>
        /// Opens the report form modally, owned by Parent, once a file has been chosen; without one
        /// it shows a localized notice.
        /// </summary>
        public void Afficher_Rapport()
        {
            if (Fichier_Xml!="")
            {
                Cursor.Current = Cursors.WaitCursor;
                Rapport_Lorralor_Sepa Form = new Rapport_Lorralor_Sepa();
                Form.ShowDialog(Parent);
                Cursor.Current = Cursors.Arrow;
            }
            else
            {
                MessageBox.Show(Msg.GetMessage(Langue, "NO_FICHIER_TRT_RAPPORT"),this.Text);
            }
           
        }


        /// <summary>
        /// Drop target. A name is accepted when ".XML", ".CSV" or ".DAT" occurs anywhere after its
        /// first character, not only at the end. Anything else clears the window as
        /// Selectionner_Fichier does, and load errors are shown in a message box.
        /// </summary>
        private void OpenFile(string sFile)
        {
            try
            {
                // The path is taken before the type check, so a rejected name is cleared again
                // below.
                Txt_Fichier_Xml.Text = sFile;
                Fichier_Xml = Txt_Fichier_Xml.Text;
                if (Fichier_Xml.ToUpper().IndexOf(".XML") > 0 || Fichier_Xml.ToUpper().IndexOf(".CSV") > 0 || Fichier_Xml.ToUpper().IndexOf(".DAT") > 0)
                {
                    // A .dat file is not converted; it goes straight to XDocument.Load.
                    Traiter_Fichier_Selectionne();
                }
                else
                {
                    MessageBox.Show(Msg.GetMessage(Langue,  "TYPE_FICHIER_INCORRECT"),
                                    Msg.GetMessage(Langue,  "ERREUR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Txt_Fichier_Xml.Text = "";
                    Fichier_Xml = "";
                    Divers.Vider_Grille(Dgv_Donneurs_Odres);
                    Divers.Vider_Grille(Dgv_En_Tete);
                    Divers.Vider_Grille(Dgv_Beneficiaires);
                    Xd_Fichier_Xml = new XDocument();
                    Initialiser_Boutons();
                }
           
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error loading from file");
            }
        }
        /// <summary>
        /// Builds the single-row header list. Counts and sums come from each GrpHdr, and name,
        /// identification and issuer from the first header's InitgPty. Single() throws when a
        /// header has no InitgPty or Othr, or more than one.
        /// </summary>
        private List<En_Tete> Lire_Ent_Tete()
        {

            List<En_Tete> Cl_En_Tete = new List<En_Tete>();
            Cl_En_Tete = (from c in Xd_Fichier_Xml.Descendants(NameSp + "GrpHdr")
                          select new En_Tete()
                          {
                              MessageIdentification = c.Element(NameSp + "MsgId").Value,
                              CreationDateTime = c.Element(NameSp + "CreDtTm").Value,
                              NumberOfTransactions = Convert.ToInt64(c.Element(NameSp + "NbOfTxs").Value),
                              CtrlSum = Convert.ToDouble(c.Element(NameSp + "CtrlSum").Value.Replace(".", ",")),
                          }).ToList();


            // The first header is found again by its MsgId to reach its initiating party.
            XElement Nom = (from person in Xd_Fichier_Xml.Descendants(NameSp + "GrpHdr") where person.Element(NameSp + "MsgId").Value.Equals(Cl_En_Tete[0].MessageIdentification) select person).Single().Descendants(NameSp + "InitgPty").Single();
            Cl_En_Tete[0].Name = Nom.Element(NameSp + "Nm").Value;
            XElement Iden = (from person in Nom.Descendants(NameSp + "Othr") select person).Single();
            Cl_En_Tete[0].Identification = Iden.Element(NameSp + "Id").Value;
            try
            {
                // Issr may be missing; Element then returns null and reading Value throws, so the
                // issuer shows as "".
                Cl_En_Tete[0].Emetteur = Iden.Element(NameSp + "Issr").Value;
            }
            catch
            {
                Cl_En_Tete[0].Emetteur = "";
            }
            return Cl_En_Tete;
        }

        /// <summary>
        /// Writes the initiating party name into the first header. The header list is built only to
        /// learn that header's MsgId.
        /// </summary>
        private void Modifier_Mandataire_En_Tete(string Valeur)
        {
            List<En_Tete> Cl_En_Tete = new List<En_Tete>();
            Cl_En_Tete = (from c in Xd_Fichier_Xml.Descendants(NameSp + "GrpHdr")
                          select new En_Tete()
                          {
                              MessageIdentification = c.Element(NameSp + "MsgId").Value,
                              CreationDateTime = c.Element(NameSp + "CreDtTm").Value,
                              NumberOfTransactions = Convert.ToInt64(c.Element(NameSp + "NbOfTxs").Value),
                              CtrlSum = Convert.ToDouble(c.Element(NameSp + "CtrlSum").Value.Replace(".", ",")),
                          }).ToList();


            XElement init = (from person in Xd_Fichier_Xml.Descendants(NameSp + "GrpHdr") where person.Element(NameSp + "MsgId").Value.Equals(Cl_En_Tete[0].MessageIdentification) select person).Single().Descendants(NameSp + "InitgPty").Single();


            init.Element(NameSp + "Nm").SetValue(Valeur);
        }

        /// <summary>
        /// Writes the enterprise number into InitgPty/Id/OrgId/Othr/Id of the first header.
        /// </summary>
        private void Modifier_No_Unique_Entrprise_En_Tete(string Valeur)
        {
            List<En_Tete> Cl_En_Tete = new List<En_Tete>();
            Cl_En_Tete = (from c in Xd_Fichier_Xml.Descendants(NameSp + "GrpHdr")
                          select new En_Tete()
                          {
                              MessageIdentification = c.Element(NameSp + "MsgId").Value,
                              CreationDateTime = c.Element(NameSp + "CreDtTm").Value,
                              NumberOfTransactions = Convert.ToInt64(c.Element(NameSp + "NbOfTxs").Value),
                              CtrlSum = Convert.ToDouble(c.Element(NameSp + "CtrlSum").Value.Replace(".", ",")),
                          }).ToList();

            XElement init = (from person in Xd_Fichier_Xml.Descendants(NameSp + "GrpHdr") where person.Element(NameSp + "MsgId").Value.Equals(Cl_En_Tete[0].MessageIdentification) select person).Single().Descendants(NameSp + "InitgPty").Single();
            XElement Id = (from person in init.Descendants(NameSp + "Othr") select person).Single();

            Id.Element(NameSp + "Id").SetValue(Valeur);
        }

        /// <summary>
        /// Sets the issuer of the first header. An empty value removes the Issr element. Otherwise
        /// the existing element is updated, or a new one is added when none exists.
        /// </summary>
        private void Modifier_Emetteur_En_Tete(string Valeur)
        {
            List<En_Tete> Cl_En_Tete = new List<En_Tete>();
            Cl_En_Tete = (from c in Xd_Fichier_Xml.Descendants(NameSp + "GrpHdr")
                          select new En_Tete()
                          {
                              MessageIdentification = c.Element(NameSp + "MsgId").Value,
                              CreationDateTime = c.Element(NameSp + "CreDtTm").Value,
                              NumberOfTransactions = Convert.ToInt64(c.Element(NameSp + "NbOfTxs").Value),
                              CtrlSum = Convert.ToDouble(c.Element(NameSp + "CtrlSum").Value.Replace(".", ",")),
                          }).ToList();

            XElement init = (from person in Xd_Fichier_Xml.Descendants(NameSp + "GrpHdr") where person.Element(NameSp + "MsgId").Value.Equals(Cl_En_Tete[0].MessageIdentification) select person).Single().Descendants(NameSp + "InitgPty").Single();
            XElement Id = (from person in init.Descendants(NameSp + "Othr") select person).Single();

            if (Valeur=="")
            {
                Id.Element(NameSp + "Issr").Remove();
            }
            else
            { 
                try
                {
                    // A missing Issr makes Element return null, and this call then throws into the
                    // catch below.
                    Id.Element(NameSp + "Issr").SetValue(Valeur);
                }
                catch
                {
                    // The new element takes the root's namespace, which for a single-namespace
                    // file is the same as NameSp.
                    XNamespace ns = Xd_Fichier_Xml.Root.Name.NamespaceName;
                    Id.Add(new XElement(ns + "Issr", Valeur));

                }
            }

        }


        /// <summary>
        /// Runs whenever the payer selection moves, and is also called by
        /// Effacer_Donneurs_Ordres_Selectionnes. It reloads the beneficiaries of the current payer,
        /// clears the results of an open beneficiary search, and enables the beneficiary buttons
        /// only when rows exist. Errors leave the grid empty.
        /// </summary>
        private void Dgv_Debiteur_SelectionChanged(object sender, EventArgs e)
        {
            // Cleared first, so a failed read leaves no rows from the previous payer.
            Divers.Vider_Grille(Dgv_Beneficiaires);
            Dgv_Beneficiaires.Refresh();
            if (Dgv_Donneurs_Odres.RowCount > 0)
            {
                Dernier_Donneur_Ordre_Selectionne = Dgv_Donneurs_Odres.CurrentRow.Index;
                try
                {
                    int i = Dgv_Donneurs_Odres.CurrentRow.Index;
                    string Id_Paiement = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();
                    Dernier_Donneur_Ordre_Selectionne = Dgv_Donneurs_Odres.CurrentRow.Index;
                    BindingSource Source_Beneficiares = new BindingSource();
                    Divers Objet = new Divers();
                    // The current row index is passed along with the payer's PmtInfId.
                    Source_Beneficiares.DataSource = Objet.Lire_Beneficiaires_Nouvelle_Version(Id_Paiement, Xd_Fichier_Xml, NameSp, Dernier_Donneur_Ordre_Selectionne);
                    Dgv_Beneficiaires.DataSource = Source_Beneficiares;
                    l_Val_Nbr_Beneficiaires.Text = Dgv_Beneficiaires.RowCount.ToString();


                    Search_Beneficiaires SB3 = new Search_Beneficiaires();
                    // Any open beneficiary search window has its results cleared, since they
                    // belonged to the previous payer.
                    foreach (Form F in Application.OpenForms)
                    {
                        if (F.Name=="Search_Beneficiaires")
                        {
                            Search_Beneficiaires SB=(Search_Beneficiaires)F;
                           
                            Divers.Vider_Grille(SB.Dgv_Resultat_Recherche);
                          }
                    }
                    Search_Donneurs_Ordres SDO = new Search_Donneurs_Ordres();
                    foreach (Form F in Application.OpenForms)
                    {
                        if (F.Name == "Search_Donneurs_Ordres")
                        {
                            Search_Beneficiaires SB = new Search_Beneficiaires();
                            Search_Donneurs_Ordres Souvm_Donneur_Ordre = (Search_Donneurs_Ordres)F;
                        }
                    }

                }
                catch
                {
                }
                // Column labels exist only once rows are bound, so they are applied here and not
                // in Modifier_Style_DataGrid.
                if (Dgv_Beneficiaires.Rows.Count >= 1)
                {

                    Libelle_Header_Beneficiaire();
                    Effacer_Beneficiaire.Enabled = true;
                    B_Rechercher_Dans_Beneficaires.Enabled = true;
                    B_Rechercher_Dans_Tous_Beneficaires.Enabled = true;
                }
                else
                {

                    Effacer_Beneficiaire.Enabled = false;
                    B_Rechercher_Dans_Beneficaires.Enabled = false;
                    B_Rechercher_Dans_Tous_Beneficaires.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Save button. It never overwrites: Sauver_Fichier derives a new name with a timestamp.
        /// </summary>
        private void b_Sauver_Click(object sender, EventArgs e)
        {
            Sauver_Fichier(Fichier_Xml, "Enregistrer");
        }

        /// <summary>
        /// Offers a save dialog with a suggested name. The name is the part before '#' if there is
        /// one, else before the extension, followed by "#yyyyMMdd_HHmmss.xml". Example: both
        /// "paie.xml" and "paie#old.xml" become "paie#" plus the timestamp. Names without .xml or
        /// .dat are proposed as they are.
        /// </summary>
        public void Enregistrer_Sous()
        {
            if (Fichier_Xml != "")
            {
                DialogResult result = DialogResult.None;
                SaveFileDialog Save_File_Dialog = new SaveFileDialog();
                Save_File_Dialog.Filter = (Msg.GetMessage(Langue, "FILTRE_FICHIER_SEPA_SAVE"));
                FileInfo info_fichier = new FileInfo(Txt_Fichier_Xml.Text);
                string Nom_Temp = "";
                string Nom_fichier_temp = info_fichier.Name;
                int inf = Nom_fichier_temp.ToUpper().IndexOf(".XML");
                if (inf < 0)
                {
                    inf = Nom_fichier_temp.ToUpper().IndexOf(".DAT");
                }
                if (inf > -1)
                {
                    // Ignores any earlier timestamp, so repeated saves do not pile up '#'
                    // suffixes.
                    int hi = Nom_fichier_temp.ToUpper().IndexOf("#");

                    if (hi > -1)
                    {
                        Nom_Temp = Nom_fichier_temp.Substring(0, hi);
                    }
                    else
                    {
                        Nom_Temp = Nom_fichier_temp.Substring(0, inf);
                    }

                    Nom_fichier_temp = Nom_Temp + "#" + System.DateTime.Now.Year.ToString("0000") +
                                       System.DateTime.Now.Month.ToString("00") +
                                       System.DateTime.Now.Day.ToString("00") + "_" +
                                       System.DateTime.Now.Hour.ToString("00") +
                                       System.DateTime.Now.Minute.ToString("00") +
                                       System.DateTime.Now.Second.ToString("00") + ".xml";
                }
                Save_File_Dialog.FileName = Nom_fichier_temp;
                result = Save_File_Dialog.ShowDialog();

                if (result.ToString() == "Cancel")
                {
                    return;
                }

                // "Enregistrer_Sous" makes Sauver_Fichier write the exact name chosen in the
                // dialog.
                Sauver_Fichier(Save_File_Dialog.FileName, "Enregistrer_Sous");
            }
        }

        /// <summary>
        /// Writes Xd_Fichier_Xml to disk and makes the written file the current one. With
        /// "Enregistrer" the target is the given name plus a timestamp, so nothing is overwritten.
        /// The document is saved to a temporary file first, then copied line by line without empty
        /// lines, and the temporary file is removed. Does nothing when no file is loaded.
        /// </summary>
        public void Sauver_Fichier(string Nom_Fichier, string Origine)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (Fichier_Xml != "")
            {
                string Nom_Deux = Nom_Fichier;
                String Nom_Trois = "";
                if (Origine == "Enregistrer")
                {


                    String Extension = Path.GetExtension(Nom_Fichier).ToUpper();

                    // Cuts the name at its extension, or at '#' when present. Example:
                    // "paie#x.xml" gives "paie" plus "#yyyyMMdd-HHmmss.xml"; this form uses '-'
                    // where Enregistrer_Sous uses '_'.
                    int inf = Nom_Fichier.ToUpper().IndexOf(Extension);

                    if (inf > -1)
                    {
                        int hi = Nom_Fichier.ToUpper().IndexOf("#");

                        if (hi > -1)
                        {
                            Nom_Trois = Nom_Fichier.Substring(0, hi);
                        }
                        else
                        {
                            Nom_Trois = Nom_Fichier.Substring(0, inf);
                        }

                        Nom_Deux = Nom_Trois + "#" + System.DateTime.Now.Year.ToString("0000") +
                                   System.DateTime.Now.Month.ToString("00") +
                                   System.DateTime.Now.Day.ToString("00") + "-" +
                                   System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") +
                                   System.DateTime.Now.Second.ToString("00") + Extension.ToLower();
                    }

                }
                else
                {
                    Nom_Deux = Nom_Fichier;
                }


                // Temporary name stamped to the second, in the TEMP folder.
                string Nom_Temp =
                "traitement" +
                                  System.DateTime.Now.Year.ToString("0000") +
                                  System.DateTime.Now.Month.ToString("00") +
                                  System.DateTime.Now.Day.ToString("00") + "-" +
                                  System.DateTime.Now.Hour.ToString("00") +
                                  System.DateTime.Now.Minute.ToString("00") +
                                  System.DateTime.Now.Second.ToString("00") + ".xml";

                string Nom_chemin_temporaire = Rep_Temporaire + "\\" + Nom_Temp;
                StreamWriter sw = new StreamWriter(Nom_chemin_temporaire);

                // OmitDuplicateNamespaces keeps repeated namespace declarations out of child
                // elements.
                Xd_Fichier_Xml.Save(sw, SaveOptions.OmitDuplicateNamespaces);
                sw.Close();

                StreamReader sRreader = new StreamReader(Nom_chemin_temporaire, Encoding.Default);
                try
                {
                    // The target is written in the system default code page.
                    StreamWriter Streamwriter1 = new StreamWriter(Nom_Deux, false, Encoding.Default);
                    string Nom_chemin_temporaire1 = "";
                    while (!sRreader.EndOfStream)
                    {

                        Nom_chemin_temporaire1 = sRreader.ReadLine();
                        // Lines that are exactly empty are dropped; lines holding spaces are kept.
                        if (Nom_chemin_temporaire1 != "")
                        {
                            Streamwriter1.WriteLine(Nom_chemin_temporaire1);
                        }
                    }
                    Streamwriter1.Close();
                }
                finally
                {
                    // A target that cannot be written leaves no temporary file behind either.
                    sRreader.Close();
                    File.Delete(Nom_chemin_temporaire);
                }
                // The document now points at the new file, so the next save derives its name from
                // it; the UNC prefix is shown as a drive letter as in Selectionner_Fichier.
                if (Variables_Globales.Mode_Asp)
                {
                    Txt_Fichier_Xml.Text = Nom_Deux.Replace(Variables_Globales.Drive_Unc, Variables_Globales.Lecteur + @":\");
                    Fichier_Xml = Nom_Deux;
                }
                else
                {
                    Txt_Fichier_Xml.Text = Nom_Deux;
                    Fichier_Xml = Nom_Deux;
                }
               
                MessageBox.Show(Msg.GetMessage(Langue, "FICHIER_SAUVE") + " : " + Txt_Fichier_Xml.Text, this.Text);
            }
            Cursor.Current = Cursors.Arrow;

        }


        private void Effacer_Paiement_Click(object sender, EventArgs e)
        {
            Effacer_Beneficiaires_Selectionnes();
        }

        /// <summary>
        /// After confirmation, removes every checked beneficiary from the document and from the
        /// bound list. Then, whether or not anything was removed, it recomputes the payer's and the
        /// header's totals and renumbers the rows. The delete button stays enabled only while two
        /// or more rows remain.
        /// </summary>
        public void Effacer_Beneficiaires_Selectionnes()
        {
            DialogResult result = DialogResult.None;

            string IdentifiantBenificiaire = "";

            result = MessageBox.Show(Msg.GetMessage(Langue,  "MSG_EFFACER_BENEFICIAIRES"),Msg.GetMessage(Langue, "SUPPRESSION"),MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            // Counted before the loop and decreased with each removal.
            int Nbr_Rows = Dgv_Beneficiaires.RowCount;
            if (result.ToString().ToUpper() == "OK")
            {
                for (int i = 0; i < Nbr_Rows; i++)
                {
                    // FormattedValue of the checkbox is "True" or "False"; an unchecked new cell
                    // formats as "False".
                    if (Boolean.Parse(Dgv_Beneficiaires.Rows[i].Cells["Selection_Benef"].FormattedValue.ToString()))
                    {
                        // The removal below matches this EndToEndId in every payment block, not
                        // only the current payer's.
                        IdentifiantBenificiaire = Dgv_Beneficiaires.Rows[i].Cells["EndToEndIdentification"].Value.ToString();

                        (from P in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf").Descendants(NameSp + "CdtTrfTxInf")
                         where P.Descendants(NameSp + "PmtId").ElementAt(0).Element(NameSp + "EndToEndId") != null && P.Descendants(NameSp + "PmtId").ElementAt(0).Element(NameSp + "EndToEndId").Value == IdentifiantBenificiaire
                         select P).Remove();



                        // La ligne est retirée de la liste liée : sous Mono, retirer la ligne de la
                        // grille ne la retire pas de la liste.
                        ((BindingSource)Dgv_Beneficiaires.DataSource).RemoveAt(i);


                        // RemoveAt shifts the next row into index i, so i is stepped back to test
                        // it. Example: with rows 0-3 and rows 1 and 2 checked, row 1 is removed,
                        // old row 2 moves to index 1 and is tested next.
                        Nbr_Rows--;
                        i--;
                    }

                }
            }

            // Order matters: the payer's new sum comes from the beneficiary grid, and
            // Calculer_En_Tete then adds up the payer grid that this call has just updated.
            Modifier_Donnees_Controle_Donneur_Ordre_Courant();

            Calculer_En_Tete(Xd_Fichier_Xml);

            Numeroter_Beneficiaires();


            if (Dgv_Beneficiaires.RowCount >= 1)
            {

                Effacer_Beneficiaire.Enabled = true;
                B_Rechercher_Dans_Beneficaires.Enabled = true;
                // With one row left, delete is disabled, so a payer keeps at least one
                // transaction.
                if (Dgv_Beneficiaires.RowCount == 1)
                {
                    Effacer_Beneficiaire.Enabled = false;

                }

            }
            else
            {

                Effacer_Beneficiaire.Enabled = false;
                B_Rechercher_Dans_Beneficaires.Enabled = false;
            }
        }

        /// <summary>
        /// Adds up the Amount cells of the displayed beneficiaries and writes the sum and the row
        /// count into the current payer's PmtInf and row. Example: 100.5 and 20 give CtrlSum 120.5
        /// and NbOfTxs 2.
        /// </summary>
        private void Modifier_Donnees_Controle_Donneur_Ordre_Courant()
        {


            int Nbr_Rows = Dgv_Beneficiaires.RowCount;
            int i;
            double Total = 0;
            for (i = 0; i < Nbr_Rows; i++)
            {
                Total = Total + Double.Parse(Dgv_Beneficiaires.Rows[i].Cells["Amount"].Value.ToString());
            }
            Modifier_Somme_Controle_Donneur_Ordre_Courant(Total);
            Modifier_Nbr_Transaction_Controle_Donneur_Ordre_Courant(Nbr_Rows);

            l_Val_Nbr_Beneficiaires.Text = Nbr_Rows.ToString();

        }

        /// <summary>
        /// Sets No_Ligne to 0, 1, 2… so it matches the row positions after a deletion.
        /// </summary>
        private void Numeroter_Beneficiaires()
        {
            int Nbr_Rows = Dgv_Beneficiaires.RowCount;
            int i = 0;
            for (i = 0; i < Nbr_Rows; i++)
            {
                Dgv_Beneficiaires.Rows[i].Cells["No_Ligne"].Value = i;

            }

        }

        /// <summary>
        /// Writes a header CtrlSum into the given document, which may be the export copy. The
        /// header is matched by the MsgId in the header grid's current row. The value is rounded to
        /// two decimals, and SetValue writes a double in XML form with '.', whatever the culture.
        /// </summary>
        private void Modifier_Somme_Controle_En_Tete(double Somme, XDocument Fichier_Xml_A_Modifier)
        {
            String Identifian_Message = Dgv_En_Tete.CurrentRow.Cells["MessageIdentification"].Value.ToString();
            (from Lire_En_Tete in Fichier_Xml_A_Modifier.Descendants(NameSp + "GrpHdr")
             where Lire_En_Tete.Element(NameSp + "MsgId").Value.Equals(Identifian_Message)
             select Lire_En_Tete).Single().Element(NameSp + "CtrlSum").SetValue(Math.Round(Somme, 2));

            // The grid cell is updated too, so the display matches the document it was last
            // written to.
            Dgv_En_Tete.CurrentRow.Cells["CtrlSum"].Value = Math.Round(Somme, 2);
        }

        /// <summary>
        /// Sets CtrlSum of the current payer's PmtInf, found by the PmtInfId in the payer grid, and
        /// of its row.
        /// </summary>
        private void Modifier_Somme_Controle_Donneur_Ordre_Courant(Double Somme)
        {
            String Identifiant_Donneur_Ordre = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();
            (from Lire_En_Tete in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
             where Lire_En_Tete.Element(NameSp + "PmtInfId").Value.Equals(Identifiant_Donneur_Ordre)
             select Lire_En_Tete).Single().Element(NameSp + "CtrlSum").SetValue(Math.Round(Somme, 2));

            Dgv_Donneurs_Odres.CurrentRow.Cells["CtrlSum"].Value = Math.Round(Somme, 2);
        }

        /// <summary>
        /// Sets NbOfTxs of the current payer's PmtInf and of its row.
        /// </summary>
        private void Modifier_Nbr_Transaction_Controle_Donneur_Ordre_Courant(Int64 Nbr_Transaction)
        {
            String Identifiant_Donneur_Ordre = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();
            (from Lire_En_Tete in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
             where Lire_En_Tete.Element(NameSp + "PmtInfId").Value.Equals(Identifiant_Donneur_Ordre)
             select Lire_En_Tete).Single().Element(NameSp + "NbOfTxs").SetValue(Nbr_Transaction);

            Dgv_Donneurs_Odres.CurrentRow.Cells["NumberOfTransactions"].Value = Nbr_Transaction;
        }

        /// <summary>
        /// Writes the payer IBAN only when the block has exactly one DbtrAcct; the first Id under
        /// it receives the value.
        /// </summary>
        private void Modifier_Iban_Donneur_Ordre(string Iban)
        {
            string Identifiant_Donneur_Ordre = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();
            List<XElement> No_iban = (from Lire_En_Tete in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
                                      where Lire_En_Tete.Element(NameSp + "PmtInfId").Value.Equals(Identifiant_Donneur_Ordre)
                                      select Lire_En_Tete).Single().Descendants(NameSp + "DbtrAcct").Select(Compte => Compte).ToList();
            if (No_iban.Count == 1)
            {
                No_iban.Descendants(NameSp + "Id").ElementAt(0).Element(NameSp + "IBAN").SetValue(Iban);
            }
        }

        /// <summary>
        /// Sets InstrPrty in the current payer's PmtTpInf when there is exactly one, and mirrors it
        /// into the hidden InstrPrty cell.
        /// </summary>
        private void Modifier_Priorite_Donneur_Ordre(string Priorite)
        {
            string Identifiant_Donneur_Ordre = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();
            List<XElement> No_iban = (from Lire_En_Tete in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
                                      where Lire_En_Tete.Element(NameSp + "PmtInfId").Value.Equals(Identifiant_Donneur_Ordre)
                                      select Lire_En_Tete).Single().Descendants(NameSp + "PmtTpInf").Select(Type_Paiement => Type_Paiement).ToList();
            if (No_iban.Count == 1)
            {
                No_iban.ElementAt(0).Element(NameSp + "InstrPrty").SetValue(Priorite);
                // Changer_Langue et le rapport lisent la priorité dans le donneur d'ordres.
                Dgv_Donneurs_Odres.CurrentRow.Cells["InstrPrty"].Value = Priorite;
            }
        }

        /// <summary>
        /// Writes the payer BIC when the block has exactly one DbtrAgt, into the first FinInstnId
        /// under it.
        /// </summary>
        private void Modifier_Bic_Donneur_Ordre(string Bic)
        {
            string Identifiant_Donneur_Ordre = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();
            List<XElement> No_Bic = (from Lire_En_Tete in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
                                     where Lire_En_Tete.Element(NameSp + "PmtInfId").Value.Equals(Identifiant_Donneur_Ordre)
                                     select Lire_En_Tete).Single().Descendants(NameSp + "DbtrAgt").Select(Agent => Agent).ToList();
            if (No_Bic.Count == 1)
            {
                No_Bic.Descendants(NameSp + "FinInstnId").ElementAt(0).Element(NameSp + "BIC").SetValue(Bic);
            }
        }

        /// <summary>
        /// Writes the execution date into ReqdExctnDt/Dt of the current payer's block.
        /// Dgv_Donneurs_Odres_CellValidating checks the format before this runs.
        /// </summary>
        private void Modifier_Date_Execution_Donneurs_Ordre(string Dt_Execution)
        {
            string Identifiant_Donneur_Ordre = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();

            (from Lire_En_Tete in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
             where Lire_En_Tete.Element(NameSp + "PmtInfId").Value.Equals(Identifiant_Donneur_Ordre)
             select Lire_En_Tete).Single().Element(NameSp + "ReqdExctnDt").Element(NameSp + "Dt").SetValue(Dt_Execution);
        }

        private void B_Effacer_Donneur_Ordre_Click(object sender, EventArgs e)
        {
            Effacer_Donneurs_Ordres_Selectionnes(false);
        }

        /// <summary>
        /// Removes every checked payer's PmtInf and grid row. With Sans_Avertissement true there is
        /// no confirmation, as the export needs. It then renumbers the rows, recomputes the header
        /// from the payers left, and reloads the beneficiary grid.
        /// </summary>
        public void Effacer_Donneurs_Ordres_Selectionnes(Boolean Sans_Avertissement)
        {
            DialogResult result = DialogResult.None;
            string Resp = "";
            int Nbr_Rows = Dgv_Donneurs_Odres.RowCount;
            if (Sans_Avertissement)
            {
                Resp = "OK";
            }
            else
            {
                result = MessageBox.Show(Msg.GetMessage(Langue,  "MSG_EFFACER_DONNEURS_ORDRES"),Msg.GetMessage(Langue,  "SUPPRESSION"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                Resp = result.ToString().ToUpper();
            }
            if (Resp == "OK")
            {
                // Same step-back pattern as for beneficiaries: after RemoveAt, index i holds the
                // next row.
                for (int i = 0; i < Nbr_Rows; i++)
                {
                    if (Boolean.Parse(Dgv_Donneurs_Odres.Rows[i].Cells["Selection"].FormattedValue.ToString()))
                    {
                        string Id_Paiement = Dgv_Donneurs_Odres.Rows[i].Cells["PaymentInformationIdentification"].Value.ToString();

                        (from P in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
                         where P.Element(NameSp + "PmtInfId") != null && P.Element(NameSp + "PmtInfId").Value == Id_Paiement
                         select P).Remove();
                        ((BindingSource)Dgv_Donneurs_Odres.DataSource).RemoveAt(i);

                        Nbr_Rows--;
                        i--;
                    }
                }

            }
            Numeroter_Donneurs_Ordres();

            // The header totals now cover only the remaining payers.
            Calculer_En_Tete(Xd_Fichier_Xml);
            // Sous Mono, la grille des bénéficiaires reste celle du donneur retiré (ou vide) : elle
            // est relue pour le donneur courant.
            Dgv_Debiteur_SelectionChanged(this, EventArgs.Empty);
            // As in Charger_Fichier, delete and export stay enabled only while two or more payers
            // remain.
            if (Dgv_Donneurs_Odres.RowCount > 1)
            {
                B_Effacer_Donneur_Ordre.Enabled = true;
                B_Rechercher_Dans_Beneficaires.Enabled = true;
                B_Transferer.Enabled = true;
            }
            else
            {
                B_Effacer_Donneur_Ordre.Enabled = false;
                B_Transferer.Enabled = false;
            }
        }

        /// <summary>
        /// Adds up CtrlSum and NumberOfTransactions over all payer rows and writes both into the
        /// given document's header. Example: payers of 100 (3 tx) and 50.25 (2 tx) give 150.25 and
        /// 5.
        /// </summary>
        private void Calculer_En_Tete(XDocument Fichier_Xml_A_Modifier)
        {
            int Nbr_Rows = Dgv_Donneurs_Odres.RowCount;
            int i;
            double Total = 0;
            Int64 NumberOfTransactions = 0;
            for (i = 0; i < Nbr_Rows; i++)
            {
                Total = Total + Double.Parse(Dgv_Donneurs_Odres.Rows[i].Cells["CtrlSum"].Value.ToString());
                NumberOfTransactions = NumberOfTransactions + Int64.Parse(Dgv_Donneurs_Odres.Rows[i].Cells["NumberOfTransactions"].Value.ToString());
            }
            Modifier_Somme_Controle_En_Tete(Total, Fichier_Xml_A_Modifier);
            Modifier_Nbr_Transaction_En_Tete(NumberOfTransactions, Fichier_Xml_A_Modifier);

            // The counter label follows the grid, which may have just lost rows.
            l_Val_Nbr_Donneurs_Ordres.Text = Nbr_Rows.ToString();

        }

        private void Modifier_Nbr_Transaction_En_Tete(Int64 NumberOfTransactions, XDocument Fichier_Xml_A_Modifier)
        {
            String Message_Identification_En_Tete = Dgv_En_Tete.CurrentRow.Cells["MessageIdentification"].Value.ToString();
            (from Lire_En_Tete in Fichier_Xml_A_Modifier.Descendants(NameSp + "GrpHdr")
             where Lire_En_Tete.Element(NameSp + "MsgId").Value.Equals(Message_Identification_En_Tete)
             select Lire_En_Tete).Single().Element(NameSp + "NbOfTxs").SetValue(NumberOfTransactions);

            Dgv_En_Tete.CurrentRow.Cells["NumberOfTransactions"].Value = NumberOfTransactions;
        }

        private void Numeroter_Donneurs_Ordres()
        {
            int Nbr_Rows = Dgv_Donneurs_Odres.RowCount;
            int i = 0;
            for (i = 0; i < Nbr_Rows; i++)
            {
                Dgv_Donneurs_Odres.Rows[i].Cells["No_Ligne"].Value = i;

            }

        }

        /// <summary>
        /// CellBeginEdit filter for beneficiaries: only IBAN, BIC, Amount and the checkbox can be
        /// edited.
        /// </summary>
        private void Edition_Beneficaire(object sender, DataGridViewCellCancelEventArgs e)
        {
            string Nom_Colonne = "";
            Nom_Colonne = Dgv_Beneficiaires.Columns[e.ColumnIndex].Name;
            if ((Nom_Colonne == "CreditorAccount_Iban") ||
                (Nom_Colonne == "Bic") ||
                (Nom_Colonne == "Amount") ||
                (Nom_Colonne == "Selection_Benef"))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// CellBeginEdit filter for payers: execution date, IBAN, BIC, the checkbox and the
        /// priority columns.
        /// </summary>
        private void Edition_Donneur_Ordre(object sender, DataGridViewCellCancelEventArgs e)
        {
            string Nom_colonne = "";
            Nom_colonne = Dgv_Donneurs_Odres.Columns[e.ColumnIndex].Name;
            if ((Nom_colonne == "RequestedExecutionDate") ||
                (Nom_colonne == "Iban") ||
                (Nom_colonne == "Bic") ||
                (Nom_colonne == "Selection") ||
                (Nom_colonne == "InstrPrty") ||
                (Nom_colonne == "Col_Priorite"))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs for every cell change, including values set by code. Column 0 is the checkbox. An
        /// Amount change is written into the XML, and the payer's and header's CtrlSum are moved by
        /// the difference. Example: payer 500, old 100, new 150 gives payer 550, and a header of
        /// 800 becomes 850.
        /// </summary>
        private void Dgv_Beneficiaires_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Divers Objet = new Divers();
            int Col = e.ColumnIndex;
            if (e.ColumnIndex == 0)
                return;
            string Nom_Colonne = "";
            Nom_Colonne = Dgv_Beneficiaires.Columns[Col].Name;
            int indx = Dgv_Beneficiaires.CurrentRow.Index;

            double Montant = 0;
            double Total = 0;
            if (Nom_Colonne == "Amount")
            {
                Montant = double.Parse(Dgv_Beneficiaires.CurrentRow.Cells[Col].Value.ToString());
                double Ancien_Montant = 0;
                // Returns the amount the XML held before, which is the base for the difference.
                Modifier_Montant_Beneficiaire(Montant, ref Ancien_Montant);
                Total = double.Parse(Dgv_Donneurs_Odres.CurrentRow.Cells["CtrlSum"].Value.ToString());
                Total = Total - Ancien_Montant + Montant;
                Modifier_Somme_Controle_Donneur_Ordre_Courant(Total);
                double TotalMessage = double.Parse(Dgv_En_Tete.CurrentRow.Cells["CtrlSum"].Value.ToString());
                TotalMessage = TotalMessage - Ancien_Montant + Montant;
                Modifier_Somme_Controle_En_Tete(TotalMessage, Xd_Fichier_Xml);
            }
        }

        /// <summary>
        /// Finds the current beneficiary's Amt inside the current payer's block, returns the old
        /// InstdAmt rounded to two decimals, and writes the new one with '.'. SetValue replaces
        /// only the text, so the Ccy attribute stays.
        /// </summary>
        private void Modifier_Montant_Beneficiaire(Double Nouveau_Montant, ref Double Ancien_Montant)
        {
            string Identifiant_Donneur_Ordre = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();
            string Identifiant_Beneficaire = Dgv_Beneficiaires.CurrentRow.Cells["EndToEndIdentification"].Value.ToString();


            // The first PmtInf with the payer's id, then the first transaction whose EndToEndId
            // matches.
            XElement Montant = (from Lire_En_Tete in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
                                where Lire_En_Tete.Element(NameSp + "PmtInfId").Value.Equals(Identifiant_Donneur_Ordre)
                                select Lire_En_Tete).ToList()[0].Descendants(NameSp + "CdtTrfTxInf")
                .Where<XElement>(c => c.Descendants(NameSp + "PmtId").ElementAt(0).Element(NameSp + "EndToEndId").Value == Identifiant_Beneficaire).ElementAt<XElement>(0).Descendants(NameSp + "Amt").Select(payement => payement).Single();
            Ancien_Montant = Math.Round(Double.Parse(Montant.Element(NameSp + "InstdAmt").Value.ToString().Replace(".", ",")), 2);
            Montant.Element(NameSp + "InstdAmt").SetValue(Nouveau_Montant.ToString().Replace(",", "."));

        }

        /// <summary>
        /// Writes the creditor IBAN into the transaction's Id element. A transaction without any Id
        /// descendant gets nothing: the cell is blanked and a warning is shown.
        /// </summary>
        private void Modifier_Iban_Beneficiaire(String Iban)
        {
            string Identifiant_Donneur_Ordre = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();
            string Identifiant_Beneficaire = Dgv_Beneficiaires.CurrentRow.Cells["EndToEndIdentification"].Value.ToString();


            IEnumerable<XElement> No_iban = (from Lire_En_Tete in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
                                             where Lire_En_Tete.Element(NameSp + "PmtInfId").Value.Equals(Identifiant_Donneur_Ordre)
                                             select Lire_En_Tete).ToList()[0].Descendants(NameSp + "CdtTrfTxInf")
                .Where<XElement>(c => c.Descendants(NameSp + "PmtId").ElementAt(0).Element(NameSp + "EndToEndId").Value == Identifiant_Beneficaire);
            if (No_iban.ElementAt(0).Descendants(NameSp + "Id").Count() > 0)

                No_iban.ElementAt(0).Descendants(NameSp + "Id").Single().Element(NameSp + "IBAN").SetValue(Iban);

            else
            {
                Dgv_Beneficiaires.CurrentRow.Cells["CreditorAccount_Iban"].Value = "";
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_NO_IBAN_DEFAULT"), "IBAN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Writes the creditor BIC into the transaction's FinInstnId; when there is none, the cell
        /// is blanked and a warning is shown.
        /// </summary>
        private void Modifier_Bic_Beneficiaire(String Bic)
        {
            string Identifiant_Donneur_Ordre = Dgv_Donneurs_Odres.CurrentRow.Cells["PaymentInformationIdentification"].Value.ToString();
            string Identifiant_Beneficaire = Dgv_Beneficiaires.CurrentRow.Cells["EndToEndIdentification"].Value.ToString();
            IEnumerable<XElement> No_Bic = (from Lire_En_Tete in Xd_Fichier_Xml.Descendants(NameSp + "PmtInf")
                                            where Lire_En_Tete.Element(NameSp + "PmtInfId").Value.Equals(Identifiant_Donneur_Ordre)
                                            select Lire_En_Tete).ToList()[0].Descendants(NameSp + "CdtTrfTxInf")
                .Where(c => c.Descendants(NameSp + "PmtId").ElementAt(0).Element(NameSp + "EndToEndId").Value == Identifiant_Beneficaire);
            if (No_Bic.ElementAt(0).Descendants(NameSp + "FinInstnId").Count() > 0)
            {
                No_Bic.ElementAt(0).Descendants(NameSp + "FinInstnId").Single().Element(NameSp + "BIC").SetValue(Bic);
            }
            else
            {
                Dgv_Beneficiaires.CurrentRow.Cells["Bic"].Value = "";
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_NO_BIC_DEFAULT"), "BIC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }


        /// <summary>
        /// Validates a beneficiary cell before it is committed and writes IBAN and BIC into the XML
        /// straight away. Amount only gets its text normalized here, since the XML update is done
        /// in CellValueChanged. Setting e.Cancel keeps the user in the cell. The constructor also
        /// routes grid DataError events through this method.
        /// </summary>
        private void Dgv_Beneficiaires_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            Divers Objet = new Divers();
            int Col = e.ColumnIndex;
            if (Col == 0)
            {
                return;
            }

            string New_Valeur = e.FormattedValue.ToString();
            string Old_Valeur = Dgv_Beneficiaires.CurrentRow.Cells[Col].Value.ToString();
            // Leaving a cell unchanged triggers no check and no write.
            if (New_Valeur != Old_Valeur)
            {
                string Nom_Colonne = "";
                Nom_Colonne = Dgv_Beneficiaires.Columns[Col].Name;
                int indx = Dgv_Beneficiaires.CurrentRow.Index;
                if (Nom_Colonne == "CreditorAccount_Iban")
                {
                    // Divers.Verifier_IBan decides validity; accepted IBANs are stored in upper
                    // case.
                    if (!Objet.Verifier_IBan(New_Valeur))
                    {
                        MessageBox.Show(Msg.GetMessage(Langue,  "MSG_NO_IBAN_KO"), Msg.GetMessage(Langue,  "IBAN_KO"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        return;
                    }

                    Modifier_Iban_Beneficiaire(New_Valeur.ToUpper());
                    return;
                }

                if (Nom_Colonne == "Bic")
                {
                    Modifier_Bic_Beneficiaire(New_Valeur);
                    return;
                }

                if (Nom_Colonne == "Amount")
                {
                    try
                    {
                        // A text with "€" or "FB" is taken as already formatted and skips the
                        // number check.
                        if (New_Valeur.IndexOf("€") == -1 && New_Valeur.ToUpper().IndexOf("FB") == -1)
                        {
                            var Test = decimal.Parse(New_Valeur.Trim());
                            // A '.' after the first character is turned into ',' for fr-BE and
                            // stored as a double, which raises CellValueChanged.
                            if (New_Valeur.IndexOf(".") > 0)
                            {
                                New_Valeur = New_Valeur.Replace(".", ",");
                                Dgv_Beneficiaires.CurrentRow.Cells["Amount"].Value = double.Parse(New_Valeur);
                            }
                        }
                    }
                    catch
                    {
                        MessageBox.Show(Msg.GetMessage(Langue,"MSG_DONNEE_INVALIDE"),Msg.GetMessage(Langue,  "DONNEE_INVALIDE"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                    }

                    return;
                }
            }

        }

        /// <summary>
        /// True only when all four columns are equal on every payer row; each check runs only if
        /// the previous one passed.
        /// </summary>
        private bool MontrerBouton()
        {
            bool resultat = true;

            resultat = Colonnes_Egale_Dgv_Donneurs_Odres("Bic");
            if (resultat)
            {

                resultat = Colonnes_Egale_Dgv_Donneurs_Odres("No_Employeur");
                if (resultat)
                {
                    resultat = Colonnes_Egale_Dgv_Donneurs_Odres("Iban");
                    if (resultat)
                    {
                        resultat = Colonnes_Egale_Dgv_Donneurs_Odres("RequestedExecutionDate");
                    }
                }
            }

            return resultat;

        }

        /// <summary>
        /// Compares each row with the previous one, starting from row 0, so the first comparison is
        /// always equal. Any difference makes the result false.
        /// </summary>
        private bool Colonnes_Egale_Dgv_Donneurs_Odres(string Nom_Colonne)
        {
            long Nbr_Row = Dgv_Donneurs_Odres.RowCount;
            bool egalite = true;
            string Valeur_prec = Dgv_Donneurs_Odres[Nom_Colonne, 0].Value.ToString();
            for (int i = 0; i < Nbr_Row; i++)
            {
                String Valeur_Courant = Dgv_Donneurs_Odres[Nom_Colonne, i].Value.ToString();
                if (Valeur_prec != Valeur_Courant)
                {
                    egalite = false;
                }
                Valeur_prec = Valeur_Courant;
            }

            return egalite;

        }

        /// <summary>
        /// Validates a payer cell before commit. IBAN is checked and stored in upper case, BIC is
        /// stored as typed, and the execution date must be yyyy-MM-dd and a real date. Cells whose
        /// current value is null are not checked.
        /// </summary>
        private void Dgv_Donneurs_Odres_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string New_Valeur = e.FormattedValue.ToString();
            if (Dgv_Donneurs_Odres.CurrentRow.Cells[e.ColumnIndex].Value != null)
            {
                String Old_Valeur = Dgv_Donneurs_Odres.CurrentRow.Cells[e.ColumnIndex].Value.ToString();

                if (New_Valeur != Old_Valeur)
                {
                    Divers Objet = new Divers();
                    string Nom_Colonne = "";
                    Nom_Colonne = Dgv_Donneurs_Odres.Columns[e.ColumnIndex].Name;
                    int indx = Dgv_Donneurs_Odres.CurrentRow.Index;
                    if (Nom_Colonne == "Iban")
                    {
                        if (!Objet.Verifier_IBan(New_Valeur))
                        {
                            MessageBox.Show(Msg.GetMessage(Langue,  "MSG_NO_IBAN_KO"), Msg.GetMessage(Langue,  "IBAN_KO"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                            return;
                        }

                        Modifier_Iban_Donneur_Ordre(New_Valeur.ToUpper());
                        return;
                    }
                    if (Nom_Colonne == "Bic")
                    {
                        Modifier_Bic_Donneur_Ordre(New_Valeur);
                        return;
                    }
                    if (Nom_Colonne == "RequestedExecutionDate")
                    {
                        bool bon_format = true;
                        try
                        {
                            // Shape first: ten characters with '-' at positions 4 and 7.
                            if (New_Valeur.Length != 10)
                            {
                                bon_format = false;
                            }
                            else
                            {
                                if ((New_Valeur.Substring(4, 1) != "-") || (New_Valeur.Substring(7, 1) != "-"))
                                {
                                    bon_format = false;
                                }
                                else
                                {

                                    // Non-numeric parts throw here and end up in the catch as a
                                    // bad format.
                                    int annee = int.Parse(New_Valeur.Substring(0, 4));
                                    int mois = int.Parse(New_Valeur.Substring(5, 2));
                                    int jour = int.Parse(New_Valeur.Substring(8, 2));
                                    if (mois > 12)
                                    {
                                        bon_format = false;
                                    }
                                    // Parsing "d/M/yyyy" under fr-BE rejects days a month does not
                                    // have; the result itself is not used.
                                    DateTime test =
                                        DateTime.Parse(jour.ToString() + "/" + mois.ToString() + "/" +
                                                       annee.ToString());
                                }
                            }

                        }
                        catch
                        {
                            bon_format = false;
                        }
                        if (bon_format)
                        {
                            Modifier_Date_Execution_Donneurs_Ordre(New_Valeur);
                        }
                        else
                        {
                            MessageBox.Show(Msg.GetMessage(Langue,  "MSG_DT_EXECUTION_FORMAT_KO"), Msg.GetMessage(Langue,  "DT_KO"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Every header click sorts that column descending; there is no toggle to ascending.
        /// </summary>
        private void Dgv_Beneficiaires_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Dgv_Beneficiaires.Sort(Dgv_Beneficiaires.Columns[e.ColumnIndex], ListSortDirection.Descending);
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            Quitter_Fenetre();
        }

        /// <summary>
        /// Offers to save on exit. OK saves under a new timestamped name, Cancel skips the save,
        /// and the window closes either way.
        /// </summary>
        public void Quitter_Fenetre()
        {
            DialogResult result = DialogResult.None;
            result = MessageBox.Show(Msg.GetMessage(Langue, "MSG_SAVE"), "Lorralor Sepa", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result.ToString().ToUpper() == "OK")
            {
                Sauver_Fichier(Fichier_Xml, "Enregistrer");
            }
            Close();

        }

        private void B_Rechercher_Dans_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            Chercher_Dans_Donneurs_Ordres();
        }

        /// <summary>
        /// Opens the payer search window only when no open form has that name, so there is a single
        /// instance. It is modeless and owned by Parent.
        /// </summary>
        private void Chercher_Dans_Donneurs_Ordres()
        {
            bool trouve = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "Search_Donneurs_Ordres")
                {
                    trouve = true;
                }
            }

            if (!trouve)
            {
                Search_Donneurs_Ordres SB = new Search_Donneurs_Ordres();
                SB.Show(Parent);
            }
        }

        private void B_Rechercher_Dans_Tous_Beneficaires_Click(object sender, EventArgs e)
        {
            Chercher_Dans_Tous_Beneficiaires();
        }

        /// <summary>
        /// Same single-instance rule for the search across all beneficiaries.
        /// </summary>
        private void Chercher_Dans_Tous_Beneficiaires()
        {
            bool trouve = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "Search_All_Beneficiaires")
                {
                    trouve = true;
                }
            }

            if (!trouve)
            {
                Search_All_Beneficiaires SB = new Search_All_Beneficiaires();
                SB.Show(Parent);
            }
        }

        /// <summary>
        /// Empties the grids and disables the actions; the document is dropped by setting it to
        /// null.
        /// </summary>
        private void F_Fermer_Click(object sender, EventArgs e)
        {
            Txt_Fichier_Xml.Text = "";
            Divers.Vider_Grille(Dgv_En_Tete);
            Divers.Vider_Grille(Dgv_Beneficiaires);
            Divers.Vider_Grille(Dgv_Donneurs_Odres);
            b_Sauver.Enabled = false;
            B_Rechercher_Dans_Tous_Beneficaires.Enabled = false;
            B_Rechercher_Dans_Donneurs_Ordres.Enabled = false;
            B_Rechercher_Dans_Beneficaires.Enabled = false;
            B_Effacer_Donneur_Ordre.Enabled = false;

            
            Effacer_Beneficiaire.Enabled = false;
            B_Transferer.Enabled = false;
            Xd_Fichier_Xml = null;
        }

        private void F_Sauver_Click(object sender, EventArgs e)
        {

        }
        private void F_Ouvrir_Click(object sender, EventArgs e)
        {
            Selectionner_Fichier();
        }
        private void F_Quitter_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void A_R_Tous_Beneficiaires_Click(object sender, EventArgs e)
        {
            Chercher_Dans_Tous_Beneficiaires();
        }

        private void A_R_Tous_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            Chercher_Dans_Donneurs_Ordres();
        }

        private void B_Rechercher_Dans_Beneficaires_Click(object sender, EventArgs e)
        {
            Chercher_Dans_Beneficiaires();
        }

        /// <summary>
        /// Same single-instance rule for the search in the current payer's beneficiaries.
        /// </summary>
        private void Chercher_Dans_Beneficiaires()
        {
            bool trouve = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "Search_Beneficiaires")
                {
                    trouve = true;
                }
            }

            if (!trouve)
            {
                Search_Beneficiaires SB = new Search_Beneficiaires();
                SB.Show(Parent);
            }
        }

        private void A_R_Beneificiaires_Ordre_Courant_Click(object sender, EventArgs e)
        {
            Chercher_Dans_Beneficiaires();
        }

        private void A_E_Donneur_Ordre_Courant_Click(object sender, EventArgs e)
        {
            Effacer_Donneurs_Ordres_Selectionnes(false);
        }

        private void A_E_Beneficiaire_Courant_Click(object sender, EventArgs e)
        {
            Effacer_Beneficiaires_Selectionnes();
        }

        /// <summary>
        /// Language menu: stores the code, then relabels everything through Changer_Langue.
        /// </summary>
        private void O_L_Francais_Click(object sender, EventArgs e)
        {
            Langue = "FR";
            Changer_Langue(Langue);
        }

        private void O_L_Neerlandais_Click(object sender, EventArgs e)
        {
            Langue = "NL";
            Changer_Langue(Langue);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Recuperer_Name_Space();
        }

        private string Recuperer_Name_Space()
        {
            string Name_Space = "";
            using (XmlReader reader = XmlReader.Create(Fichier_Xml))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.NamespaceURI != "" && reader.NamespaceURI.Substring(0, 17) == "http://www.w3.org" && reader.Name == "xmlns")
                            {
                                Name_Space = reader.Value;
                            }
                        }
                    }
                }
            }
            return Name_Space;
        }

        /// <summary>
        /// Keeps every header column read-only except name, identification and issuer, which the
        /// header validator writes back.
        /// </summary>
        private void Dgv_En_Tete_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string Nom_Col = (Dgv_En_Tete.Columns[e.ColumnIndex].Name);
            if ((Nom_Col == "Name") || (Nom_Col == "Identification") || (Nom_Col == "Emetteur"))
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Sets each beneficiary's Amount to 100, 101, 102… Each row is made current first, because
        /// CellValueChanged and Modifier_Montant_Beneficiaire locate the transaction through
        /// CurrentRow.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            int Nbr_Ligne = Dgv_Beneficiaires.RowCount;
            int i = 0;
            int Valeur = 100;
            for (i = 0; i < Nbr_Ligne; i++)
            {
                Dgv_Beneficiaires.FirstDisplayedScrollingRowIndex = i;
                Dgv_Beneficiaires.CurrentCell = Dgv_Beneficiaires.Rows[i].Cells["Amount"];
                Dgv_Beneficiaires.Rows[i].Selected = true;
                Dgv_Beneficiaires.Rows[i].Cells["Amount"].Value = Valeur;
                Valeur++;
            }
        }

        private void Gb_Donneurs_Ordres_Enter(object sender, EventArgs e)
        {

        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void B_Transferer_Click(object sender, EventArgs e)
        {
            Exporter_Donneur_Ordres();
        }

        /// <summary>
        /// Writes the checked payers to a new file and then removes them from the open document.
        /// The suggested name is the first checked payer's employer number, '_' and the current
        /// file name. The copy keeps only the checked blocks and gets header totals for them alone.
        /// </summary>
        public void Exporter_Donneur_Ordres()
        {
            DialogResult result = DialogResult.None;
            SaveFileDialog Save_File_Dialog = new SaveFileDialog();
            Save_File_Dialog.Filter = (Msg.GetMessage(Langue, "FILTRE_FICHIER_SEPA_SAVE"));

            int Nbr_Ligne = Dgv_Donneurs_Odres.RowCount;
            int i;
            Boolean NoEmployeurTrouve = false;
            long NoEmployeur = 0;
            for (i = 0; i < Nbr_Ligne; i++)
            {
                if (Boolean.Parse(Dgv_Donneurs_Odres.Rows[i].Cells["Selection"].FormattedValue.ToString()))
                {
                    if (NoEmployeurTrouve == false)
                    {
                        NoEmployeurTrouve = true;
                        // Only the first checked row's employer number is used for the name.
                        NoEmployeur = long.Parse(Dgv_Donneurs_Odres.Rows[i].Cells["No_Employeur"].Value.ToString());
                    }
                }
            }
            string Nom_Sauvegarde = "";

            try
            {

                FileInfo info_fichier = new FileInfo(Fichier_Xml);
                Nom_Sauvegarde = NoEmployeur.ToString() + "_" + info_fichier.Name;
            }
            catch
            {
                Nom_Sauvegarde = "";
            }
            Save_File_Dialog.FileName = Nom_Sauvegarde;
            result = Save_File_Dialog.ShowDialog();
            if (result.ToString() == "Cancel")
            {
                return;
            }
            try
            {
                // The XDocument copy constructor makes a deep copy, so removals here do not touch
                // Xd_Fichier_Xml.
                XDocument Fichier_Xml_A_Exporter = new XDocument(Xd_Fichier_Xml);
                Int64 Nbr_Total_Transaction = 0;
                Double Montant_Total = 0;
                for (i = 0; i < Nbr_Ligne; i++)
                {

                    if (!(Boolean.Parse(Dgv_Donneurs_Odres.Rows[i].Cells["Selection"].FormattedValue.ToString())))
                    {
                        string Id_Paiement = Dgv_Donneurs_Odres.Rows[i].Cells["PaymentInformationIdentification"].Value.ToString();

                        (from P in Fichier_Xml_A_Exporter.Descendants(NameSp + "PmtInf")
                         where P.Element(NameSp + "PmtInfId") != null && P.Element(NameSp + "PmtInfId").Value == Id_Paiement
                         select P).Remove();

                    }
                    else
                    {
                        // Totals of the kept blocks, taken from the grid rows. Example: checked
                        // payers with 3 and 2 transactions totalling 100 and 50 give 5 and 150.
                        Nbr_Total_Transaction = Nbr_Total_Transaction +
                                                Int64.Parse(
                                                    Dgv_Donneurs_Odres.Rows[i].Cells["NumberOfTransactions"].Value
                                                        .ToString());
                        Montant_Total = Montant_Total +
                                        Double.Parse(
                                            Dgv_Donneurs_Odres.Rows[i].Cells["CtrlSum"].Value.ToString());
                    }


                }

                // These calls also write the exported totals into the header grid's cells; the
                // deletion below recomputes them from the remaining payers.
                Modifier_Nbr_Transaction_En_Tete(Nbr_Total_Transaction, Fichier_Xml_A_Exporter);
                Modifier_Somme_Controle_En_Tete(Montant_Total, Fichier_Xml_A_Exporter);

                // StreamWriter with no encoding argument writes UTF-8.
                TextWriter sw = new StreamWriter(Save_File_Dialog.FileName);
                Fichier_Xml_A_Exporter.Save(sw);
                sw.Close();

                // Once written, the selected payers are removed from the working document without
                // a prompt. Export therefore moves them out of the open file instead of copying
                // them. This happens after the totals above were taken from the grid rows that
                // this call deletes.
                Effacer_Donneurs_Ordres_Selectionnes(true);

                MessageBox.Show(Msg.GetMessage(Langue,  "EXPORT_OK") + Save_File_Dialog.FileName);
            }
            catch
            {
                // The header grid, which took the exported totals, shows the open file's again.
                Calculer_En_Tete(Xd_Fichier_Xml);
                MessageBox.Show(Msg.GetMessage(Langue, "EXPORT_ERREUR"), Msg.GetMessage(Langue,  "ERREUR"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Msg.GetMessage(Langue,  "");
            }
        }

        /// <summary>
        /// Checks every payer row; a boolean value keeps the checkbox's FormattedValue "True" for
        /// the delete and export loops.
        /// </summary>
        private void B_Sel_All_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            int Nbr_Rows = Dgv_Donneurs_Odres.RowCount;
            for (int i = 0; i < Nbr_Rows; i++)
            {
                // Un booléen : Mono ne dessine pas cochée une case qui tient la chaîne "true".
                Dgv_Donneurs_Odres.Rows[i].Cells["Selection"].Value = true;
            }
        }

        private void B_Desel_All_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            int Nbr_Rows = Dgv_Donneurs_Odres.RowCount;
            for (int i = 0; i < Nbr_Rows; i++)
            {
                Dgv_Donneurs_Odres.Rows[i].Cells["Selection"].Value = false;
            }
        }

        /// <summary>
        /// Checks every beneficiary row for Effacer_Beneficiaires_Selectionnes.
        /// </summary>
        private void B_Sel_All_Beneficiaires_Click(object sender, EventArgs e)
        {
            int Nbr_Rows = Dgv_Beneficiaires.RowCount;
            for (int i = 0; i < Nbr_Rows; i++)
            {
                Dgv_Beneficiaires.Rows[i].Cells["Selection_Benef"].Value = true;
            }
        }

        private void B_Desel_All_Beneficiaires_Click(object sender, EventArgs e)
        {
            int Nbr_Rows = Dgv_Beneficiaires.RowCount;
            for (int i = 0; i < Nbr_Rows; i++)
            {
                Dgv_Beneficiaires.Rows[i].Cells["Selection_Benef"].Value = false;
            }
        }

        /// <summary>
        /// Only the first dropped file is opened. The call is posted with BeginInvoke, so OpenFile
        /// runs after this handler has returned, and errors in reading the drop data are ignored.
        /// </summary>
        private void Txt_Fichier_Xml_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                Array aData = (Array)e.Data.GetData(DataFormats.FileDrop);

                if (aData != null)
                {
                    string sFile = aData.GetValue(0).ToString();
                    this.BeginInvoke(this.m_DelegateOpenFile, new Object[] { sFile });
                    this.Activate();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Accepts only file drops and shows them as a copy.
        /// </summary>
        private void Tools_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void Tools_DragLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Form-level twin of the text box's drop handler, so a drop anywhere on the window opens
        /// the file.
        /// </summary>
        private void Tools_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                Array aData = (Array)e.Data.GetData(DataFormats.FileDrop);

                if (aData != null)
                {
                    string sFile = aData.GetValue(0).ToString();
                    this.BeginInvoke(this.m_DelegateOpenFile, new Object[] { sFile });
                    this.Activate();
                }
            }
            catch (Exception)
            {
            }
        }

        private void button1_Click_2(object sender, EventArgs e)
        {
            ToolTip Rechercher_Dans_Tous_Beneficaires = new ToolTip();
            Rechercher_Dans_Tous_Beneficaires.AutoPopDelay = 5000;
            Rechercher_Dans_Tous_Beneficaires.InitialDelay = 1000;
            Rechercher_Dans_Tous_Beneficaires.ReshowDelay = 500;
            Rechercher_Dans_Tous_Beneficaires.ShowAlways = true;

            Rechercher_Dans_Tous_Beneficaires.SetToolTip(this.B_Rechercher_Dans_Tous_Beneficaires, null);
        }

        private void Gb_Fichier_Xml_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks header edits before commit and writes them to the first GrpHdr. The name may be
        /// up to 70 characters, and the enterprise number must be non-empty and up to 70. The
        /// issuer may be up to 35, and an empty issuer removes the element.
        /// </summary>
        private void Dgv_En_Tete_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string New_Valeur = e.FormattedValue.ToString();
            if (New_Valeur != null)
            {
                String Old_Valeur = "";
                // A null cell counts as "", so typing into an empty cell counts as a change.
                if (Dgv_En_Tete.CurrentRow.Cells[e.ColumnIndex].Value != null)
                {
                    Old_Valeur = Dgv_En_Tete.CurrentRow.Cells[e.ColumnIndex].Value.ToString();
                }

                if (New_Valeur != Old_Valeur)
                {
                    Divers Objet = new Divers();
                    string Nom_Colonne = "";
                    Nom_Colonne = Dgv_En_Tete.Columns[e.ColumnIndex].Name;
                    int indx = Dgv_En_Tete.CurrentRow.Index;
                    if (Nom_Colonne == "Name")
                    {
                        if (New_Valeur.Length > 70)
                        {
                            MessageBox.Show(Msg.GetMessage(Langue, "MSG_MANDATAIRE_TOO_LONG"),
                                Msg.GetMessage(Langue, "MANDATAIRE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                            return;
                        }

                        Modifier_Mandataire_En_Tete(New_Valeur);
                        return;
                    }
                    if (Nom_Colonne == "Identification")
                    {
                        if (New_Valeur.Trim() == "")
                        {
                            MessageBox.Show(Msg.GetMessage(Langue, "MSG_NO_UNIQUE_ENTREPRISE"),
                                Msg.GetMessage(Langue, "NO_UNIQUE_ENTREPRISE"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            e.Cancel = true;
                            return;
                        }

                        if (New_Valeur.Length > 70)
                        {
                            MessageBox.Show(Msg.GetMessage(Langue, "MSG_NO_UNIQUE_ENTREPRISE_TOO_LONG"),
                                Msg.GetMessage(Langue, "NO_UNIQUE_ENTREPRISE"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            e.Cancel = true;
                            return;
                        }

                        Modifier_No_Unique_Entrprise_En_Tete(New_Valeur);
                        return;
                    }

                    if (Nom_Colonne == "Emetteur")
                    {
                        if (New_Valeur.Length > 35)
                        {
                            MessageBox.Show(Msg.GetMessage(Langue, "MSG_EMETTEUR_TOO_LONG"),
                                Msg.GetMessage(Langue, "EMETTEUR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                            return;
                        }

                        Modifier_Emetteur_En_Tete(New_Valeur);
                    }
                }
            }
        }

        /// <summary>
        /// Column 1 is Col_Priorite, inserted at that index by AddComboBoxColumn. The grid reuses
        /// its editing control, so the handler is removed before being added, which keeps exactly
        /// one subscription.
        /// </summary>
        private void Dgv_Donneurs_Odres_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if ((Dgv_Donneurs_Odres.CurrentCell.ColumnIndex == 1) && (e.Control is ComboBox))
            {
                ComboBox combo = e.Control as ComboBox;
                combo.SelectedIndexChanged -= LastColumnComboSelectionChanged;
                combo.SelectedIndexChanged += LastColumnComboSelectionChanged;
            }
        }

        /// <summary>
        /// Writes the priority as soon as an item is picked, without waiting for the cell to be
        /// validated. Values other than HIGH and NORM are ignored.
        /// </summary>
        private void LastColumnComboSelectionChanged(Object sender, EventArgs e)
        {
            if (((ComboBox)sender).SelectedValue != null)
            {
                var txt = ((ComboBox)sender).SelectedValue.ToString();
                if (txt == "NORM" || txt == "HIGH")
                {
                    Modifier_Priorite_Donneur_Ordre(txt);
                
                }

            }
        }

        private void Dgv_Donneurs_Odres_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Opens the multi-payer report modally; its button is visible only while MontrerBouton
        /// holds.
        /// </summary>
        private void B_Selection_Specifique(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Rapport_Selection_Multiple Rp = new Rapport_Selection_Multiple();
            Rp.ShowDialog(Parent);
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Recomputes after each payer edit whether the four compared columns still match on every
        /// row.
        /// </summary>
        private void Dgv_Donneurs_Odres_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            Boolean Col_Eg_Donneurs_Ordres = MontrerBouton();
            B_Rapport_Specifique.Visible = Col_Eg_Donneurs_Ordres;
        }

        /// <summary>
        /// Releases the components container, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. Each grid gets its checkbox column here,
        /// before binding adds the data columns, so that checkbox is column 0, which the
        /// beneficiary handlers skip. The save and quit buttons are created hidden, and the path
        /// box is read-only but accepts drops.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tools));
            this.Gb_Fichier_Xml = new System.Windows.Forms.GroupBox();
            this.l_NameSpace = new System.Windows.Forms.Label();
            this.l_Titre_NameSpace = new System.Windows.Forms.Label();
            this.Txt_Fichier_Xml = new System.Windows.Forms.TextBox();
            this.b_ouvrir_fichier = new System.Windows.Forms.Button();
            this.Dgv_Beneficiaires = new System.Windows.Forms.DataGridView();
            this.Selection_Benef = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Dgv_Donneurs_Odres = new System.Windows.Forms.DataGridView();
            this.Selection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Gb_Header = new System.Windows.Forms.GroupBox();
            this.Dgv_En_Tete = new System.Windows.Forms.DataGridView();
            this.Gb_Donneurs_Ordres = new System.Windows.Forms.GroupBox();
            this.B_Rapport_Specifique = new System.Windows.Forms.Button();
            this.B_Desel_All_Donneurs_Ordres = new System.Windows.Forms.Button();
            this.B_Sel_All_Donneurs_Ordres = new System.Windows.Forms.Button();
            this.B_Transferer = new System.Windows.Forms.Button();
            this.l_Val_Nbr_Donneurs_Ordres = new System.Windows.Forms.Label();
            this.l_Nbr_Donneurs_Ordres = new System.Windows.Forms.Label();
            this.B_Rechercher_Dans_Donneurs_Ordres = new System.Windows.Forms.Button();
            this.B_Effacer_Donneur_Ordre = new System.Windows.Forms.Button();
            this.Gb_Beneficiaires = new System.Windows.Forms.GroupBox();
            this.B_Desel_All_Beneficiaires = new System.Windows.Forms.Button();
            this.l_Val_Nbr_Beneficiaires = new System.Windows.Forms.Label();
            this.B_Sel_All_Beneficiaires = new System.Windows.Forms.Button();
            this.B_Rechercher_Dans_Beneficaires = new System.Windows.Forms.Button();
            this.l_Nbr_Beneficiaires = new System.Windows.Forms.Label();
            this.Effacer_Beneficiaire = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.B_Rechercher_Dans_Tous_Beneficaires = new System.Windows.Forms.Button();
            this.b_Quitter = new System.Windows.Forms.Button();
            this.b_Sauver = new System.Windows.Forms.Button();
            this.clValeurComboboxBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.donneursOrdresBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.donneursOrdresBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.donneesControlesLorralorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Gb_Fichier_Xml.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_Beneficiaires)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_Donneurs_Odres)).BeginInit();
            this.Gb_Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_En_Tete)).BeginInit();
            this.Gb_Donneurs_Ordres.SuspendLayout();
            this.Gb_Beneficiaires.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clValeurComboboxBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.donneursOrdresBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.donneursOrdresBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.donneesControlesLorralorBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // Gb_Fichier_Xml
            // 
            this.Gb_Fichier_Xml.Controls.Add(this.l_NameSpace);
            this.Gb_Fichier_Xml.Controls.Add(this.l_Titre_NameSpace);
            this.Gb_Fichier_Xml.Controls.Add(this.Txt_Fichier_Xml);
            this.Gb_Fichier_Xml.Controls.Add(this.b_ouvrir_fichier);
            this.Gb_Fichier_Xml.Location = new System.Drawing.Point(1, 8);
            this.Gb_Fichier_Xml.Name = "Gb_Fichier_Xml";
            this.Gb_Fichier_Xml.Size = new System.Drawing.Size(580, 68);
            this.Gb_Fichier_Xml.TabIndex = 25;
            this.Gb_Fichier_Xml.TabStop = false;
            this.Gb_Fichier_Xml.Text = "Fichier xml en cours de traitement";
            this.Gb_Fichier_Xml.Enter += new System.EventHandler(this.Gb_Fichier_Xml_Enter);
            // 
            // l_NameSpace
            // 
            this.l_NameSpace.AutoSize = true;
            this.l_NameSpace.Location = new System.Drawing.Point(118, 42);
            this.l_NameSpace.Name = "l_NameSpace";
            this.l_NameSpace.Size = new System.Drawing.Size(0, 13);
            this.l_NameSpace.TabIndex = 19;
            // 
            // l_Titre_NameSpace
            // 
            this.l_Titre_NameSpace.AutoSize = true;
            this.l_Titre_NameSpace.Location = new System.Drawing.Point(35, 42);
            this.l_Titre_NameSpace.Name = "l_Titre_NameSpace";
            this.l_Titre_NameSpace.Size = new System.Drawing.Size(72, 13);
            this.l_Titre_NameSpace.TabIndex = 18;
            this.l_Titre_NameSpace.Text = "NameSpace :";
            // 
            // Txt_Fichier_Xml
            // 
            this.Txt_Fichier_Xml.AllowDrop = true;
            this.Txt_Fichier_Xml.BackColor = System.Drawing.Color.White;
            this.Txt_Fichier_Xml.Location = new System.Drawing.Point(5, 17);
            this.Txt_Fichier_Xml.Name = "Txt_Fichier_Xml";
            this.Txt_Fichier_Xml.ReadOnly = true;
            this.Txt_Fichier_Xml.Size = new System.Drawing.Size(497, 20);
            this.Txt_Fichier_Xml.TabIndex = 17;
            this.Txt_Fichier_Xml.DragDrop += new System.Windows.Forms.DragEventHandler(this.Txt_Fichier_Xml_DragDrop);
            // 
            // b_ouvrir_fichier
            // 
            this.b_ouvrir_fichier.Image = global::Tools.Properties.Resources.Pb_open;
            this.b_ouvrir_fichier.Location = new System.Drawing.Point(508, 13);
            this.b_ouvrir_fichier.Name = "b_ouvrir_fichier";
            this.b_ouvrir_fichier.Size = new System.Drawing.Size(36, 26);
            this.b_ouvrir_fichier.TabIndex = 16;
            this.b_ouvrir_fichier.UseVisualStyleBackColor = true;
            this.b_ouvrir_fichier.Click += new System.EventHandler(this.b_ouvrir_fichier_Click);
            // 
            // Dgv_Beneficiaires
            // 
            this.Dgv_Beneficiaires.AllowUserToAddRows = false;
            this.Dgv_Beneficiaires.AllowUserToResizeColumns = false;
            this.Dgv_Beneficiaires.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.GreenYellow;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Dgv_Beneficiaires.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.Dgv_Beneficiaires.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Dgv_Beneficiaires.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selection_Benef});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Dgv_Beneficiaires.DefaultCellStyle = dataGridViewCellStyle2;
            this.Dgv_Beneficiaires.Location = new System.Drawing.Point(12, 15);
            this.Dgv_Beneficiaires.Name = "Dgv_Beneficiaires";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Dgv_Beneficiaires.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.Dgv_Beneficiaires.Size = new System.Drawing.Size(906, 186);
            this.Dgv_Beneficiaires.TabIndex = 21;
            this.Dgv_Beneficiaires.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.Edition_Beneficaire);
            this.Dgv_Beneficiaires.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.Dgv_Beneficiaires_CellValidating);
            this.Dgv_Beneficiaires.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dgv_Beneficiaires_CellValueChanged);
            // 
            // Selection_Benef
            // 
            this.Selection_Benef.HeaderText = "Sel.";
            this.Selection_Benef.Name = "Selection_Benef";
            // 
            // Dgv_Donneurs_Odres
            // 
            this.Dgv_Donneurs_Odres.AllowUserToAddRows = false;
            this.Dgv_Donneurs_Odres.AllowUserToResizeColumns = false;
            this.Dgv_Donneurs_Odres.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.GreenYellow;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Dgv_Donneurs_Odres.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.Dgv_Donneurs_Odres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Dgv_Donneurs_Odres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selection});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Dgv_Donneurs_Odres.DefaultCellStyle = dataGridViewCellStyle5;
            this.Dgv_Donneurs_Odres.Location = new System.Drawing.Point(12, 19);
            this.Dgv_Donneurs_Odres.Name = "Dgv_Donneurs_Odres";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Dgv_Donneurs_Odres.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.Dgv_Donneurs_Odres.Size = new System.Drawing.Size(906, 129);
            this.Dgv_Donneurs_Odres.TabIndex = 20;
            this.Dgv_Donneurs_Odres.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.Edition_Donneur_Ordre);
            this.Dgv_Donneurs_Odres.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dgv_Donneurs_Odres_CellContentClick);
            this.Dgv_Donneurs_Odres.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dgv_Donneurs_Odres_CellValidated);
            this.Dgv_Donneurs_Odres.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.Dgv_Donneurs_Odres_CellValidating);
            this.Dgv_Donneurs_Odres.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.Dgv_Donneurs_Odres_EditingControlShowing);
            this.Dgv_Donneurs_Odres.SelectionChanged += new System.EventHandler(this.Dgv_Debiteur_SelectionChanged);
            // 
            // Selection
            // 
            this.Selection.HeaderText = "Sel.";
            this.Selection.Name = "Selection";
            // 
            // Gb_Header
            // 
            this.Gb_Header.Controls.Add(this.Dgv_En_Tete);
            this.Gb_Header.Location = new System.Drawing.Point(4, 82);
            this.Gb_Header.Name = "Gb_Header";
            this.Gb_Header.Size = new System.Drawing.Size(958, 82);
            this.Gb_Header.TabIndex = 22;
            this.Gb_Header.TabStop = false;
            this.Gb_Header.Text = "En-tête";
            // 
            // Dgv_En_Tete
            // 
            this.Dgv_En_Tete.AllowUserToAddRows = false;
            this.Dgv_En_Tete.AllowUserToResizeColumns = false;
            this.Dgv_En_Tete.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.GreenYellow;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Dgv_En_Tete.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.Dgv_En_Tete.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Dgv_En_Tete.DefaultCellStyle = dataGridViewCellStyle8;
            this.Dgv_En_Tete.Location = new System.Drawing.Point(12, 17);
            this.Dgv_En_Tete.Name = "Dgv_En_Tete";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Dgv_En_Tete.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.Dgv_En_Tete.Size = new System.Drawing.Size(906, 58);
            this.Dgv_En_Tete.TabIndex = 7;
            this.Dgv_En_Tete.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.Dgv_En_Tete_CellBeginEdit);
            this.Dgv_En_Tete.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.Dgv_En_Tete_CellValidating);
            // 
            // Gb_Donneurs_Ordres
            // 
            this.Gb_Donneurs_Ordres.Controls.Add(this.B_Rapport_Specifique);
            this.Gb_Donneurs_Ordres.Controls.Add(this.B_Desel_All_Donneurs_Ordres);
            this.Gb_Donneurs_Ordres.Controls.Add(this.B_Sel_All_Donneurs_Ordres);
            this.Gb_Donneurs_Ordres.Controls.Add(this.B_Transferer);
            this.Gb_Donneurs_Ordres.Controls.Add(this.l_Val_Nbr_Donneurs_Ordres);
            this.Gb_Donneurs_Ordres.Controls.Add(this.l_Nbr_Donneurs_Ordres);
            this.Gb_Donneurs_Ordres.Controls.Add(this.B_Rechercher_Dans_Donneurs_Ordres);
            this.Gb_Donneurs_Ordres.Controls.Add(this.B_Effacer_Donneur_Ordre);
            this.Gb_Donneurs_Ordres.Controls.Add(this.Dgv_Donneurs_Odres);
            this.Gb_Donneurs_Ordres.Location = new System.Drawing.Point(4, 164);
            this.Gb_Donneurs_Ordres.Name = "Gb_Donneurs_Ordres";
            this.Gb_Donneurs_Ordres.Size = new System.Drawing.Size(961, 183);
            this.Gb_Donneurs_Ordres.TabIndex = 23;
            this.Gb_Donneurs_Ordres.TabStop = false;
            this.Gb_Donneurs_Ordres.Text = "Donneurs ordres";
            this.Gb_Donneurs_Ordres.Enter += new System.EventHandler(this.Gb_Donneurs_Ordres_Enter);
            // 
            // B_Rapport_Specifique
            // 
            this.B_Rapport_Specifique.Enabled = false;
            this.B_Rapport_Specifique.Image = global::Tools.Properties.Resources.imprimer_2_16x16;
            this.B_Rapport_Specifique.Location = new System.Drawing.Point(921, 122);
            this.B_Rapport_Specifique.Name = "B_Rapport_Specifique";
            this.B_Rapport_Specifique.Size = new System.Drawing.Size(36, 26);
            this.B_Rapport_Specifique.TabIndex = 29;
            this.B_Rapport_Specifique.UseVisualStyleBackColor = true;
            this.B_Rapport_Specifique.Visible = false;
            this.B_Rapport_Specifique.Click += new System.EventHandler(this.B_Selection_Specifique);
            // 
            // B_Desel_All_Donneurs_Ordres
            // 
            this.B_Desel_All_Donneurs_Ordres.Image = global::Tools.Properties.Resources._unchecked;
            this.B_Desel_All_Donneurs_Ordres.Location = new System.Drawing.Point(54, 154);
            this.B_Desel_All_Donneurs_Ordres.Name = "B_Desel_All_Donneurs_Ordres";
            this.B_Desel_All_Donneurs_Ordres.Size = new System.Drawing.Size(36, 26);
            this.B_Desel_All_Donneurs_Ordres.TabIndex = 28;
            this.B_Desel_All_Donneurs_Ordres.UseVisualStyleBackColor = true;
            this.B_Desel_All_Donneurs_Ordres.Click += new System.EventHandler(this.B_Desel_All_Donneurs_Ordres_Click);
            // 
            // B_Sel_All_Donneurs_Ordres
            // 
            this.B_Sel_All_Donneurs_Ordres.Image = global::Tools.Properties.Resources._checked;
            this.B_Sel_All_Donneurs_Ordres.Location = new System.Drawing.Point(12, 153);
            this.B_Sel_All_Donneurs_Ordres.Name = "B_Sel_All_Donneurs_Ordres";
            this.B_Sel_All_Donneurs_Ordres.Size = new System.Drawing.Size(36, 26);
            this.B_Sel_All_Donneurs_Ordres.TabIndex = 27;
            this.B_Sel_All_Donneurs_Ordres.UseVisualStyleBackColor = true;
            this.B_Sel_All_Donneurs_Ordres.Click += new System.EventHandler(this.B_Sel_All_Donneurs_Ordres_Click);
            // 
            // B_Transferer
            // 
            this.B_Transferer.Enabled = false;
            this.B_Transferer.Image = global::Tools.Properties.Resources.transfert1_16_16;
            this.B_Transferer.Location = new System.Drawing.Point(921, 54);
            this.B_Transferer.Name = "B_Transferer";
            this.B_Transferer.Size = new System.Drawing.Size(36, 26);
            this.B_Transferer.TabIndex = 26;
            this.B_Transferer.UseVisualStyleBackColor = true;
            this.B_Transferer.Click += new System.EventHandler(this.B_Transferer_Click);
            // 
            // l_Val_Nbr_Donneurs_Ordres
            // 
            this.l_Val_Nbr_Donneurs_Ordres.AutoSize = true;
            this.l_Val_Nbr_Donneurs_Ordres.ForeColor = System.Drawing.Color.SaddleBrown;
            this.l_Val_Nbr_Donneurs_Ordres.Location = new System.Drawing.Point(815, 151);
            this.l_Val_Nbr_Donneurs_Ordres.Name = "l_Val_Nbr_Donneurs_Ordres";
            this.l_Val_Nbr_Donneurs_Ordres.Size = new System.Drawing.Size(25, 13);
            this.l_Val_Nbr_Donneurs_Ordres.TabIndex = 25;
            this.l_Val_Nbr_Donneurs_Ordres.Text = "      ";
            this.l_Val_Nbr_Donneurs_Ordres.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // l_Nbr_Donneurs_Ordres
            // 
            this.l_Nbr_Donneurs_Ordres.AutoSize = true;
            this.l_Nbr_Donneurs_Ordres.ForeColor = System.Drawing.Color.SaddleBrown;
            this.l_Nbr_Donneurs_Ordres.Location = new System.Drawing.Point(640, 151);
            this.l_Nbr_Donneurs_Ordres.Name = "l_Nbr_Donneurs_Ordres";
            this.l_Nbr_Donneurs_Ordres.Size = new System.Drawing.Size(103, 13);
            this.l_Nbr_Donneurs_Ordres.TabIndex = 24;
            this.l_Nbr_Donneurs_Ordres.Text = "Nbr donneurs ordres";
            // 
            // B_Rechercher_Dans_Donneurs_Ordres
            // 
            this.B_Rechercher_Dans_Donneurs_Ordres.Enabled = false;
            this.B_Rechercher_Dans_Donneurs_Ordres.Image = global::Tools.Properties.Resources.Pb_retrieve;
            this.B_Rechercher_Dans_Donneurs_Ordres.Location = new System.Drawing.Point(921, 19);
            this.B_Rechercher_Dans_Donneurs_Ordres.Name = "B_Rechercher_Dans_Donneurs_Ordres";
            this.B_Rechercher_Dans_Donneurs_Ordres.Size = new System.Drawing.Size(36, 26);
            this.B_Rechercher_Dans_Donneurs_Ordres.TabIndex = 23;
            this.B_Rechercher_Dans_Donneurs_Ordres.UseVisualStyleBackColor = true;
            this.B_Rechercher_Dans_Donneurs_Ordres.Click += new System.EventHandler(this.B_Rechercher_Dans_Donneurs_Ordres_Click);
            // 
            // B_Effacer_Donneur_Ordre
            // 
            this.B_Effacer_Donneur_Ordre.Enabled = false;
            this.B_Effacer_Donneur_Ordre.Image = global::Tools.Properties.Resources.Pb_Effacer;
            this.B_Effacer_Donneur_Ordre.Location = new System.Drawing.Point(921, 88);
            this.B_Effacer_Donneur_Ordre.Name = "B_Effacer_Donneur_Ordre";
            this.B_Effacer_Donneur_Ordre.Size = new System.Drawing.Size(36, 26);
            this.B_Effacer_Donneur_Ordre.TabIndex = 2;
            this.B_Effacer_Donneur_Ordre.UseVisualStyleBackColor = true;
            this.B_Effacer_Donneur_Ordre.Click += new System.EventHandler(this.B_Effacer_Donneur_Ordre_Click);
            // 
            // Gb_Beneficiaires
            // 
            this.Gb_Beneficiaires.Controls.Add(this.B_Desel_All_Beneficiaires);
            this.Gb_Beneficiaires.Controls.Add(this.l_Val_Nbr_Beneficiaires);
            this.Gb_Beneficiaires.Controls.Add(this.B_Sel_All_Beneficiaires);
            this.Gb_Beneficiaires.Controls.Add(this.B_Rechercher_Dans_Beneficaires);
            this.Gb_Beneficiaires.Controls.Add(this.l_Nbr_Beneficiaires);
            this.Gb_Beneficiaires.Controls.Add(this.Effacer_Beneficiaire);
            this.Gb_Beneficiaires.Controls.Add(this.Dgv_Beneficiaires);
            this.Gb_Beneficiaires.Location = new System.Drawing.Point(4, 353);
            this.Gb_Beneficiaires.Name = "Gb_Beneficiaires";
            this.Gb_Beneficiaires.Size = new System.Drawing.Size(961, 237);
            this.Gb_Beneficiaires.TabIndex = 24;
            this.Gb_Beneficiaires.TabStop = false;
            this.Gb_Beneficiaires.Text = "Bénéficaires";
            // 
            // B_Desel_All_Beneficiaires
            // 
            this.B_Desel_All_Beneficiaires.Image = global::Tools.Properties.Resources._unchecked;
            this.B_Desel_All_Beneficiaires.Location = new System.Drawing.Point(54, 207);
            this.B_Desel_All_Beneficiaires.Name = "B_Desel_All_Beneficiaires";
            this.B_Desel_All_Beneficiaires.Size = new System.Drawing.Size(36, 26);
            this.B_Desel_All_Beneficiaires.TabIndex = 30;
            this.B_Desel_All_Beneficiaires.UseVisualStyleBackColor = true;
            this.B_Desel_All_Beneficiaires.Click += new System.EventHandler(this.B_Desel_All_Beneficiaires_Click);
            // 
            // l_Val_Nbr_Beneficiaires
            // 
            this.l_Val_Nbr_Beneficiaires.AutoSize = true;
            this.l_Val_Nbr_Beneficiaires.ForeColor = System.Drawing.Color.SaddleBrown;
            this.l_Val_Nbr_Beneficiaires.Location = new System.Drawing.Point(815, 204);
            this.l_Val_Nbr_Beneficiaires.Name = "l_Val_Nbr_Beneficiaires";
            this.l_Val_Nbr_Beneficiaires.Size = new System.Drawing.Size(28, 13);
            this.l_Val_Nbr_Beneficiaires.TabIndex = 27;
            this.l_Val_Nbr_Beneficiaires.Text = "       ";
            this.l_Val_Nbr_Beneficiaires.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // B_Sel_All_Beneficiaires
            // 
            this.B_Sel_All_Beneficiaires.Image = global::Tools.Properties.Resources._checked;
            this.B_Sel_All_Beneficiaires.Location = new System.Drawing.Point(12, 207);
            this.B_Sel_All_Beneficiaires.Name = "B_Sel_All_Beneficiaires";
            this.B_Sel_All_Beneficiaires.Size = new System.Drawing.Size(36, 26);
            this.B_Sel_All_Beneficiaires.TabIndex = 29;
            this.B_Sel_All_Beneficiaires.UseVisualStyleBackColor = true;
            this.B_Sel_All_Beneficiaires.Click += new System.EventHandler(this.B_Sel_All_Beneficiaires_Click);
            // 
            // B_Rechercher_Dans_Beneficaires
            // 
            this.B_Rechercher_Dans_Beneficaires.Enabled = false;
            this.B_Rechercher_Dans_Beneficaires.Image = global::Tools.Properties.Resources.Pb_retrieve;
            this.B_Rechercher_Dans_Beneficaires.Location = new System.Drawing.Point(922, 15);
            this.B_Rechercher_Dans_Beneficaires.Name = "B_Rechercher_Dans_Beneficaires";
            this.B_Rechercher_Dans_Beneficaires.Size = new System.Drawing.Size(36, 26);
            this.B_Rechercher_Dans_Beneficaires.TabIndex = 22;
            this.B_Rechercher_Dans_Beneficaires.UseVisualStyleBackColor = true;
            this.B_Rechercher_Dans_Beneficaires.Click += new System.EventHandler(this.B_Rechercher_Dans_Beneficaires_Click);
            // 
            // l_Nbr_Beneficiaires
            // 
            this.l_Nbr_Beneficiaires.AutoSize = true;
            this.l_Nbr_Beneficiaires.ForeColor = System.Drawing.Color.SaddleBrown;
            this.l_Nbr_Beneficiaires.Location = new System.Drawing.Point(640, 204);
            this.l_Nbr_Beneficiaires.Name = "l_Nbr_Beneficiaires";
            this.l_Nbr_Beneficiaires.Size = new System.Drawing.Size(86, 13);
            this.l_Nbr_Beneficiaires.TabIndex = 26;
            this.l_Nbr_Beneficiaires.Text = "Nbr bénéficiaires";
            // 
            // Effacer_Beneficiaire
            // 
            this.Effacer_Beneficiaire.Enabled = false;
            this.Effacer_Beneficiaire.Image = global::Tools.Properties.Resources.Pb_Effacer;
            this.Effacer_Beneficiaire.Location = new System.Drawing.Point(922, 175);
            this.Effacer_Beneficiaire.Name = "Effacer_Beneficiaire";
            this.Effacer_Beneficiaire.Size = new System.Drawing.Size(36, 26);
            this.Effacer_Beneficiaire.TabIndex = 1;
            this.Effacer_Beneficiaire.UseVisualStyleBackColor = true;
            this.Effacer_Beneficiaire.Click += new System.EventHandler(this.Effacer_Paiement_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // B_Rechercher_Dans_Tous_Beneficaires
            // 
            this.B_Rechercher_Dans_Tous_Beneficaires.AccessibleDescription = "";
            this.B_Rechercher_Dans_Tous_Beneficaires.Enabled = false;
            this.B_Rechercher_Dans_Tous_Beneficaires.Image = global::Tools.Properties.Resources.Pb_retrieve;
            this.B_Rechercher_Dans_Tous_Beneficaires.Location = new System.Drawing.Point(925, 50);
            this.B_Rechercher_Dans_Tous_Beneficaires.Name = "B_Rechercher_Dans_Tous_Beneficaires";
            this.B_Rechercher_Dans_Tous_Beneficaires.Size = new System.Drawing.Size(36, 26);
            this.B_Rechercher_Dans_Tous_Beneficaires.TabIndex = 24;
            this.B_Rechercher_Dans_Tous_Beneficaires.UseVisualStyleBackColor = true;
            this.B_Rechercher_Dans_Tous_Beneficaires.Click += new System.EventHandler(this.B_Rechercher_Dans_Tous_Beneficaires_Click);
            // 
            // b_Quitter
            // 
            this.b_Quitter.Image = global::Tools.Properties.Resources.Pb_close;
            this.b_Quitter.Location = new System.Drawing.Point(811, 8);
            this.b_Quitter.Name = "b_Quitter";
            this.b_Quitter.Size = new System.Drawing.Size(36, 26);
            this.b_Quitter.TabIndex = 27;
            this.b_Quitter.UseVisualStyleBackColor = true;
            this.b_Quitter.Visible = false;
            this.b_Quitter.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // b_Sauver
            // 
            this.b_Sauver.Enabled = false;
            this.b_Sauver.Image = global::Tools.Properties.Resources.Pb_save;
            this.b_Sauver.Location = new System.Drawing.Point(853, 8);
            this.b_Sauver.Name = "b_Sauver";
            this.b_Sauver.Size = new System.Drawing.Size(36, 26);
            this.b_Sauver.TabIndex = 26;
            this.b_Sauver.UseVisualStyleBackColor = true;
            this.b_Sauver.Visible = false;
            this.b_Sauver.Click += new System.EventHandler(this.b_Sauver_Click);
            // 
            // Tools
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(970, 595);
            this.Controls.Add(this.B_Rechercher_Dans_Tous_Beneficaires);
            this.Controls.Add(this.b_Quitter);
            this.Controls.Add(this.b_Sauver);
            this.Controls.Add(this.Gb_Fichier_Xml);
            this.Controls.Add(this.Gb_Header);
            this.Controls.Add(this.Gb_Donneurs_Ordres);
            this.Controls.Add(this.Gb_Beneficiaires);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Tools";
            this.Text = "Lorralor Sepa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Tools_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Tools_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Tools_DragEnter);
            this.DragLeave += new System.EventHandler(this.Tools_DragLeave);
            this.Gb_Fichier_Xml.ResumeLayout(false);
            this.Gb_Fichier_Xml.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_Beneficiaires)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_Donneurs_Odres)).EndInit();
            this.Gb_Header.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_En_Tete)).EndInit();
            this.Gb_Donneurs_Ordres.ResumeLayout(false);
            this.Gb_Donneurs_Ordres.PerformLayout();
            this.Gb_Beneficiaires.ResumeLayout(false);
            this.Gb_Beneficiaires.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clValeurComboboxBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.donneursOrdresBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.donneursOrdresBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.donneesControlesLorralorBindingSource)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
