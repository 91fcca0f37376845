/*
 * A search dialog that filters, in memory, the beneficiaries of every order giver held by the open
 * main form and can jump back to the chosen one in that form's grids. On load it puts the
 * controls' texts into the main form's language, then builds one flat list by reading each order
 * giver's beneficiaries from the main form's XML document. The criterion box drives the comparison
 * box: choosing a criterion refills the operators, and choosing the range operator shows the
 * second value box. A search click picks one Rechercher_Par_ method from the criterion key; that
 * method filters the stored list with FindAll, and the click binds the result to the grid. The
 * go-to button then uses line numbers stored on the selected result to select the matching rows in
 * the main form before closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace Tools
{
    public partial class Search_All_Beneficiaires_Lorralor : Form
    {
        /// <summary>
        /// Replaced in the constructor by the open main form. Loading reads its order-giver grid,
        /// XML document, namespace and language, and the go-to button drives its two grids.
        /// </summary>
        Frm_Lorralor Frm_Lorralor = new Frm_Lorralor("", "");
        /// <summary>
        /// Filled once on load; every search filters this list, and no search rebuilds it.
        /// </summary>
        List<Beneficiaires_Lorralor> Lst_Tous_Les_Beneficiaires = new List<Beneficiaires_Lorralor>();
        /// <summary>
        /// Used only while loading, to reach the main grid's data source.
        /// </summary>
        BindingSource Binding_S = new BindingSource();
        Message Msg = new Message();
        /// <summary>
        /// Language code passed to every Msg.GetMessage call; it stays empty when no main form is
        /// open.
        /// </summary>
        string Langue = "";

        /// <summary>
        /// Search window over the beneficiaries of every order giver loaded in the open Frm_Lorralor.
        /// The chosen result is located in that form's grids.
        /// </summary>
        public Search_All_Beneficiaires_Lorralor()
        {
            InitializeComponent();
            // The open form named "Frm_Lorralor" supplies the data and the language. If several match,
            // the last one wins; if none is open, the instance from the field initialiser stays.
            foreach (Form Ecran in Application.OpenForms)
            {
                if (Ecran.Name == "Frm_Lorralor")
                {
                    // A form whose Name is Frm_Lorralor but whose type is different makes this
                    // cast throw.
                    Frm_Lorralor = (Frm_Lorralor)Ecran;
                    Langue = Frm_Lorralor.Langue;
                }
            }
            // Runs after InitializeComponent, so the centring uses the designer's client size.
            CenterToScreen();
        }

        private void Search_All_Beneficiaires_Lorralor_Load(object sender, EventArgs e)
        {
            // Texts come first. Setting the criterion index in that method also fills the
            // comparison list through its change handler, so both combo boxes hold items before
            // any search click.
            Initialiser_Control_Ecran();

            // Read once here; the search handlers only filter this snapshot.
            Lst_Tous_Les_Beneficiaires = Chercher_Toutes_Donnees();

            // Delays are in milliseconds: a tip appears after 1 s, stays 5 s, and waits 0.5 s
            // between tips. ShowAlways lets tips appear even when the form is not active.
            ToolTip AideContextuelle = new ToolTip()
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true
            };

            // The two image buttons carry no text, so these tips are their only labels.
            AideContextuelle.SetToolTip(B_Chercher, Msg.GetMessage(Langue, "RECHERCHER"));
            AideContextuelle.SetToolTip(B_Aller_Vers, Msg.GetMessage(Langue, "ALLER_VERS"));
        }

        /// <summary>
        /// Concatenates the beneficiaries of each order giver in the order of the main grid's list.
        /// For example, three givers with 2, 0 and 4 beneficiaries give a list of 6, with the first
        /// giver's two at the start. With no giver the loop does not run and the result is empty.
        /// </summary>
        private List<Beneficiaires_Lorralor> Chercher_Toutes_Donnees()
        {
            Binding_S = new BindingSource();
            // The main grid's own DataSource is wrapped. The outer BindingSource's DataSource is
            // therefore that object, which the next lines unwrap.
            Binding_S.DataSource = Frm_Lorralor.Dgv_Donneurs_Odres.DataSource;

            List<Donneurs_Ordres_Lorralor> Lst_Tous_Donneurs_Ordres = new List<Donneurs_Ordres_Lorralor>();
            // The main grid's DataSource must be a BindingSource wrapping a
            // List<Donneurs_Ordres_Lorralor>. Any other source type makes the cast throw. Any other
            // list type leaves null here, and Count then throws.
            Lst_Tous_Donneurs_Ordres = ((BindingSource)Binding_S.DataSource).DataSource as List<Donneurs_Ordres_Lorralor>;
            int Debut = 0;
            int Fin = Lst_Tous_Donneurs_Ordres.Count;

            Divers Mes_Divers = new Divers();

            List<Beneficiaires_Lorralor> Lst_Tous_Beneficiaires = new List<Beneficiaires_Lorralor>();

            for (Debut = 0; Debut < Fin; Debut++)
            {
                List<Beneficiaires_Lorralor> Temp = new List<Beneficiaires_Lorralor>();

                // Each call gets the XML document and namespace held by the main form, the giver's
                // id and its position Debut in the list. AddRange appends the returned list as is,
                // without merging or removing duplicates.
                Temp = Mes_Divers.Lire_Beneficiaires_Lorralor(Frm_Lorralor.Xd_Fichier_Xml,
                    Frm_Lorralor.NameSp,
                    Lst_Tous_Donneurs_Ordres[Debut].Id_Donneur_Ordres,
                    Debut,
                    Langue);

                Lst_Tous_Beneficiaires.AddRange(Temp);
            }
            return Lst_Tous_Beneficiaires;
        }

        private void Initialiser_Control_Ecran()
        {
            // Every caption comes from Msg in the chosen language and overwrites the designer's
            // caption.
            Text = Msg.GetMessage(Langue, "BENEFICIAIRES");
            Gb_Criteres_Recherche.Text = Msg.GetMessage(Langue, "CRITERE_RECHERCHE");
            Gb_Resultat.Text = Msg.GetMessage(Langue, "BENEF_TROUVE");
            l_et.Text = Msg.GetMessage(Langue, "ET");

            // Each item pairs a translated caption with a fixed key. B_Chercher_Click and
            // Cb_Criteres_SelectedIndexChanged switch on these keys, so a key changed here must
            // also change in both switches.
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "COMPTE"), "no_cpte"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "NOM"), "nom"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "MONTANT"), "montant"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "DEBUT_COM_ORDINAIRE"), "deb_com_ordi"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "PREMIERE_SUITE_COM"), "1ere_suite_com"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "CD_NATURE"), "cd_nature"));
            // Raises Cb_Criteres_SelectedIndexChanged. For the account key, that handler fills the
            // comparison list with the range variant.
            Cb_Criteres.SelectedIndex = 0;

            // With header visual styles left on, the header back and fore colours set next would
            // not be drawn.
            Dgv_Resultat_Recherche.EnableHeadersVisualStyles = false;
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Dgv_Resultat_Recherche.BackgroundColor = Color.LightGray;
            Dgv_Resultat_Recherche.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // Selected cells get a pale background with blue text, overriding the designer's
            // highlight colours.
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_Resultat_Recherche.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
            Dgv_Resultat_Recherche.DefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);

            l_Nbr_Beneficiaires.Text = Msg.GetMessage(Langue, "NBR_BENEF");
        }

        /// <summary>
        /// Operators for the numeric criteria: five comparisons plus the range. Clearing first
        /// keeps the other variant's items out. After Clear the index is -1, so setting it to 0
        /// raises the change event, which hides the second box because "=" is not a range.
        /// </summary>
        private void Remplir_Comparaison_Sans_Contient()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "COMPRIS_ENTRE"), "compris_entre"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        /// <summary>
        /// Operators for the text criteria. "contient" takes the place of the range, so the second
        /// box is never shown for these criteria.
        /// </summary>
        private void Remplir_Comparaison_Sans_Compris_Entre()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "CONTIENT"), "contient"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        private void Dgv_Resultat_Recherche_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancelling every edit keeps the results read-only while cells can still be clicked
            // and selected.
            e.Cancel = true;
        }

        private void Cb_Comparaison_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem Element_Selectionne = new ListItem();
            // Both fill methods add only ListItem entries, which this cast relies on.
            Element_Selectionne = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            // The second box and the "et" label appear only for a range. A hidden box keeps its
            // text; the account and amount searches read it only for a range.
            if (Element_Selectionne.Value == "compris_entre")
            {
                Txt_Critere_2.Visible = true;
                l_et.Visible = true;
            }
            else
            {
                Txt_Critere_2.Visible = false;
                l_et.Visible = false;
            }
        }

        private void Cb_Criteres_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The key is the fixed value from Initialiser_Control_Ecran, not the translated
            // caption, so the switch works in any language.
            string Element_Selectionne = ((ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex]).Value;

            switch (Element_Selectionne)
            {
                // Account number and amount are the numeric criteria and get the range operator;
                // the other four are text and get "contient".
                case "no_cpte":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "nom":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "montant":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "deb_com_ordi":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "1ere_suite_com":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "cd_nature":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                default:
                    break;
            }
        }

        private void Dgv_Resultat_Recherche_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Selecting the whole current row makes the highlight match CurrentRow, which is the
            // row B_Aller_Vers_Click reads.
            if (Dgv_Resultat_Recherche.CurrentRow != null)
                Dgv_Resultat_Recherche.CurrentRow.Selected = true;
        }

        private void B_Aller_Vers_Click(object sender, EventArgs e)
        {
            // The result row's No_Ligne_Donneur_Ordre value is used as a row index in the main
            // form's order-giver grid. It must be a whole number below that grid's row count, or
            // Parse or Rows[] throws.
            int Debut = int.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells["No_Ligne_Donneur_Ordre"].Value.ToString());
            // Scrolling to the row, making its first cell current and selecting it bring the order
            // giver into view before the beneficiary is located.
            Frm_Lorralor.Dgv_Donneurs_Odres.FirstDisplayedScrollingRowIndex = Debut;
            Frm_Lorralor.Dgv_Donneurs_Odres.CurrentCell = Frm_Lorralor.Dgv_Donneurs_Odres.Rows[Debut].Cells[0];
            Frm_Lorralor.Dgv_Donneurs_Odres.Rows[Debut].Selected = true;
            Frm_Lorralor.Dgv_Donneurs_Odres.Refresh();

            // Same three steps on the beneficiaries grid with No_Ligne. This index is applied to
            // whatever rows the main beneficiaries grid holds after the order giver was selected.
            int Fin = int.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells["No_Ligne"].Value.ToString());
            Frm_Lorralor.Dgv_Beneficiaires.FirstDisplayedScrollingRowIndex = Fin;
            Frm_Lorralor.Dgv_Beneficiaires.CurrentCell = Frm_Lorralor.Dgv_Beneficiaires.Rows[Fin].Cells[0];
            Frm_Lorralor.Dgv_Beneficiaires.Rows[Fin].Selected = true;
            Frm_Lorralor.Dgv_Beneficiaires.Refresh();

            // Closing leaves the user on the rows just selected in the main form.
            Close();
        }

        /// <summary>
        /// The columns come from binding the Beneficiaires_Lorralor properties, so this must run after
        /// DataSource is set. A renamed property makes the column lookup by name throw.
        /// </summary>
        private void Charger_En_Tete()
        {
            // Hides bound properties that are not meant for display. The No_Ligne and
            // No_Ligne_Donneur_Ordre columns read by B_Aller_Vers_Click are not hidden here, so
            // they stay visible.
            Dgv_Resultat_Recherche.Columns["Id_Donneur_Ordres"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Identifiant"].Visible = false;
            Dgv_Resultat_Recherche.Columns["No_Sequence"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Blanc"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Blanc_Type2"].Visible = false;

            Dgv_Resultat_Recherche.Columns["No_Compte_Beneficiaire"].HeaderText = Msg.GetMessage(Langue, "COMPTE");
            // Custom numeric format with literal hyphens. A numeric value of 123456789012 shows as
            // 123-4567890-12, and 5 shows as 000-0000000-05; a non-numeric value is shown
            // unformatted.
            Dgv_Resultat_Recherche.Columns["No_Compte_Beneficiaire"].DefaultCellStyle.Format = "000-0000000-00";
            Dgv_Resultat_Recherche.Columns["Nom_Beneficiaire"].HeaderText = Msg.GetMessage(Langue, "NOM");
            Dgv_Resultat_Recherche.Columns["Montant"].HeaderText = Msg.GetMessage(Langue, "MONTANT");
            // "c" formats the amount as currency in the current culture.
            Dgv_Resultat_Recherche.Columns["Montant"].DefaultCellStyle.Format = "c";
            Dgv_Resultat_Recherche.Columns["Debut_Commission_Ordinaire"].HeaderText = Msg.GetMessage(Langue, "DEBUT_COM_ORDINAIRE");
            Dgv_Resultat_Recherche.Columns["Premiere_Suite_Communication"].HeaderText = Msg.GetMessage(Langue, "PREMIERE_SUITE_COM");
            Dgv_Resultat_Recherche.Columns["Code_Langue"].HeaderText = Msg.GetMessage(Langue, "CD_LANGUE");
            Dgv_Resultat_Recherche.Columns["Code_Nature"].HeaderText = Msg.GetMessage(Langue, "CD_NATURE");
            Dgv_Resultat_Recherche.Columns["No_Reference"].HeaderText = Msg.GetMessage(Langue, "REFERENCE");
            Dgv_Resultat_Recherche.Columns["Adresse_Beneficiaire"].HeaderText = Msg.GetMessage(Langue, "ADRESSE");
            Dgv_Resultat_Recherche.Columns["Code_Postal_Beneficiaire"].HeaderText = Msg.GetMessage(Langue, "CODE_POSTAL");
            Dgv_Resultat_Recherche.Columns["Localite_Beneficiaire"].HeaderText = Msg.GetMessage(Langue, "LOCALITE");
            Dgv_Resultat_Recherche.Columns["Communication_Suite"].HeaderText = Msg.GetMessage(Langue, "COMMUNICATION_2EME_SUITE");
            Dgv_Resultat_Recherche.Columns["Code_Frais"].HeaderText = Msg.GetMessage(Langue, "CD_FRAIS");
            Dgv_Resultat_Recherche.Columns["Code_Civilite_Beneficiaire"].HeaderText = Msg.GetMessage(Langue, "CD_CIVIL");
        }

        /// <summary>
        /// Filters on the account number compared as a whole number. Bad input shows a message and
        /// returns an empty list.
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_No_Cpte(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor> Resultat = new List<Beneficiaires_Lorralor>();
            // An empty box leaves its bound at 0. So "=" with an empty box finds only account 0,
            // and an empty upper bound with a positive lower bound gives a range that matches
            // nothing.
            Int64 Critere_1 = 0;
            Int64 Critere_2 = 0;
            try
            {
                if (Txt_Critere_1.Text != "")
                {
                    // Int64.Parse with default styles accepts surrounding spaces and a leading
                    // sign but no separators. "123" gives 123, while "123-45" throws and lands in
                    // the catch.
                    Critere_1 = Int64.Parse(Txt_Critere_1.Text);
                }
                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "")
                {
                    Critere_2 = Int64.Parse(Txt_Critere_2.Text);
                }
            }
            catch
            {
                // Any parse failure, including a number above Int64.MaxValue, shows the message
                // and returns the empty list. B_Chercher_Click then binds that list and shows a
                // count of 0.
                MessageBox.Show(Msg.GetMessage(Langue, "NO_CPT_KO"));
                return Resultat;
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.No_Compte_Beneficiaire == Critere_1;
                    });
                    break;
                case ">":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.No_Compte_Beneficiaire > Critere_1;
                    });
                    break;
                case ">=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.No_Compte_Beneficiaire >= Critere_1;
                    });
                    break;
                case "<":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.No_Compte_Beneficiaire < Critere_1;
                    });
                    break;
                case "<=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.No_Compte_Beneficiaire <= Critere_1;
                    });
                    break;
                case "compris_entre":
                    // Both bounds are inclusive: 100 and 200 keep 100, 150 and 200. With the
                    // bounds swapped (200 then 100), nothing matches.
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return (bene.No_Compte_Beneficiaire >= Critere_1 &&
                                bene.No_Compte_Beneficiaire <= Critere_2);
                    });
                    break;
                // Any key outside the six handled here returns the empty list unchanged.
                default:
                    break;
            }
            return Resultat;
        }

        /// <summary>
        /// Filters on Nom_Beneficiaire as text, with the criterion and the stored name both
        /// uppercased.
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_Name(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor> Resultat = new List<Beneficiaires_Lorralor>();
            string Critere_1 = "";

            if (Txt_Critere_1.Text != "")
            {
                // Uppercasing both sides makes every comparison case-insensitive: "dupont" typed
                // matches a stored "Dupont". An empty box leaves the criterion "", so "=" then
                // finds only empty names.
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (Txt_Critere_2.Text != "")
            {
                Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        // A beneficiary with a null name would make ToUpper throw inside FindAll
                        // and abort the whole search.
                        return bene.Nom_Beneficiaire.ToUpper() == Critere_1;
                    });
                    break;
                case ">":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        // CompareTo orders by the current culture's rules. With criterion "M", the
                        // names "MARTIN" and "NOEL" pass while "DUPONT" does not.
                        return bene.Nom_Beneficiaire.ToUpper().CompareTo(Critere_1) > 0;
                    });
                    break;
                case ">=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Nom_Beneficiaire.ToUpper().CompareTo(Critere_1) >= 0;
                    });
                    break;
                case "<":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Nom_Beneficiaire.ToUpper().CompareTo(Critere_1) < 0;
                    });
                    break;
                case "<=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Nom_Beneficiaire.ToUpper().CompareTo(Critere_1) <= 0;
                    });
                    break;
                case "contient":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        // An empty criterion is found at index 0 in every name, so "contient" with
                        // an empty box returns every beneficiary. "PON" is found at index 2 of
                        // "DUPONT", which is a match.
                        return bene.Nom_Beneficiaire.ToUpper().IndexOf(Critere_1) >= 0;
                    });
                    break;
                default:
                    break;
            }
            return Resultat;
        }

        /// <summary>
        /// Validates both boxes, then filters on Montant as a decimal. Bad input shows a message
        /// and returns an empty list.
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_Montant(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor> Resultat = new List<Beneficiaires_Lorralor>();

            try
            {
                // Empty boxes are written back as "0" in the controls themselves, the hidden
                // second box included, so the user sees the 0 after searching.
                if (Txt_Critere_1.Text.Trim() == "")
                {
                    Txt_Critere_1.Text = "0";
                }
                if (Txt_Critere_2.Text.Trim() == "")
                {
                    Txt_Critere_2.Text = "0";
                }
                // Dots become commas before parsing, so "12.50" is read as "12,50" in the current
                // culture. The Double result is not kept; this parse only checks the text before
                // the predicates parse it again.
                Double.Parse(Txt_Critere_1.Text.Replace(".", ","));
                if (Operateur_Comparaison == "compris_entre")
                    Double.Parse(Txt_Critere_2.Text.Replace(".", ","));
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"));
                return Resultat;
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        // The criterion text is parsed as Decimal inside the predicate, so it is
                        // parsed again for each beneficiary. Decimals compare by value, so 12,5
                        // equals a stored 12.50.
                        return bene.Montant == Decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case ">":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Montant > Decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case ">=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Montant >= Decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case "<":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Montant < Decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case "<=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Montant <= Decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case "compris_entre":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        // Inclusive on both ends: with 10 and 20, amounts 10, 15 and 20 match and
                        // 20.01 does not.
                        return (bene.Montant >= Decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")) &&
                                 bene.Montant <= Decimal.Parse(Txt_Critere_2.Text.Replace(".", ",")));
                    });
                    break;
                default:
                    break;
            }

            return Resultat;
        }

        /// <summary>
        /// Filters on Debut_Commission_Ordinaire with the same uppercase text rules as the name
        /// search. For example, "&lt;=" with "B" keeps "A1" and "B" but not "B1", which sorts after
        /// "B".
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_Deb_Com_Ordi(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor> Resultat = new List<Beneficiaires_Lorralor>();
            string Critere_1 = "";
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (Txt_Critere_2.Text != "")
            {
                Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Debut_Commission_Ordinaire.ToUpper() == Critere_1;
                    });
                    break;
                case ">":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Debut_Commission_Ordinaire.ToUpper().CompareTo(Critere_1) > 0;
                    });
                    break;
                case ">=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Debut_Commission_Ordinaire.ToUpper().CompareTo(Critere_1) >= 0;
                    });
                    break;
                case "<":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Debut_Commission_Ordinaire.ToUpper().CompareTo(Critere_1) < 0;
                    });
                    break;
                case "<=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Debut_Commission_Ordinaire.ToUpper().CompareTo(Critere_1) <= 0;
                    });
                    break;
                case "contient":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Debut_Commission_Ordinaire.ToUpper().IndexOf(Critere_1) >= 0;
                    });
                    break;
                default:
                    break;
            }
            return Resultat;
        }

        /// <summary>
        /// Filters on Premiere_Suite_Communication as uppercase text. A text criterion receives
        /// "contient" instead of a range, so only the six operators in this switch reach it from
        /// the form.
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_1ere_Suite_Com(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor> Resultat = new List<Beneficiaires_Lorralor>();
            string Critere_1 = "";
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (Txt_Critere_2.Text != "")
            {
                Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Premiere_Suite_Communication.ToUpper() == Critere_1;
                    });
                    break;
                case ">":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Premiere_Suite_Communication.ToUpper().CompareTo(Critere_1) > 0;
                    });
                    break;
                case ">=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Premiere_Suite_Communication.ToUpper().CompareTo(Critere_1) >= 0;
                    });
                    break;
                case "<":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Premiere_Suite_Communication.ToUpper().CompareTo(Critere_1) < 0;
                    });
                    break;
                case "<=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Premiere_Suite_Communication.ToUpper().CompareTo(Critere_1) <= 0;
                    });
                    break;
                case "contient":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Premiere_Suite_Communication.ToUpper().IndexOf(Critere_1) >= 0;
                    });
                    break;
                default:
                    break;
            }
            return Resultat;
        }

        /// <summary>
        /// Code_Nature is compared as text, so order follows characters, not numeric value. With
        /// criterion "9", "&gt;" excludes "10" because "10" sorts before "9".
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_Code_Nature(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor> Resultat = new List<Beneficiaires_Lorralor>();
            string Critere_1 = "";
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (Txt_Critere_2.Text != "")
            {
                Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Code_Nature.ToUpper() == Critere_1;
                    });
                    break;
                case ">":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Code_Nature.ToUpper().CompareTo(Critere_1) > 0;
                    });
                    break;
                case ">=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Code_Nature.ToUpper().CompareTo(Critere_1) >= 0;
                    });
                    break;
                case "<":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Code_Nature.ToUpper().CompareTo(Critere_1) < 0;
                    });
                    break;
                case "<=":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Code_Nature.ToUpper().CompareTo(Critere_1) <= 0;
                    });
                    break;
                case "contient":
                    Resultat = Lst_Tous_Les_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor bene)
                    {
                        return bene.Code_Nature.ToUpper().IndexOf(Critere_1) >= 0;
                    });
                    break;
                default:
                    break;
            }
            return Resultat;
        }

        private void B_Chercher_Click(object sender, EventArgs e)
        {
            // Both combo boxes are filled with ListItem entries and given index 0 on load, so
            // these casts and indexes hold.
            ListItem Element_Critere_Selectionne = (ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];
            ListItem Element_Comparaison_Selectionne = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            List<Beneficiaires_Lorralor> Resultat = new List<Beneficiaires_Lorralor>();

            switch (Element_Critere_Selectionne.Value)
            {
                case "no_cpte":
                    Resultat = Rechercher_Par_No_Cpte(Element_Comparaison_Selectionne.Value);
                    break;
                case "nom":
                    Resultat = Rechercher_Par_Name(Element_Comparaison_Selectionne.Value);
                    break;
                case "montant":
                    Resultat = Rechercher_Par_Montant(Element_Comparaison_Selectionne.Value);
                    break;
                case "deb_com_ordi":
                    Resultat = Rechercher_Par_Deb_Com_Ordi(Element_Comparaison_Selectionne.Value);
                    break;
                case "1ere_suite_com":
                    Resultat = Rechercher_Par_1ere_Suite_Com(Element_Comparaison_Selectionne.Value);
                    break;
                case "cd_nature":
                    Resultat = Rechercher_Par_Code_Nature(Element_Comparaison_Selectionne.Value);
                    break;
                default:
                    break;
            }

            // Binding a new list replaces the previous result, and the grid rebuilds its columns
            // from the Beneficiaires_Lorralor properties.
            Dgv_Resultat_Recherche.DataSource = Resultat;

            // The count label shows the grid's row count read right after binding.
            l_Val_Nbr_Beneficiaires.Text = Dgv_Resultat_Recherche.RowCount.ToString();


            // Column headers are set only when rows exist. With no match the go-to button is
            // disabled, so it cannot read from an empty grid.
            if (Resultat.Count > 0)
            {
                Charger_En_Tete();
                B_Aller_Vers.Enabled = true;
            }
            else
            {
                B_Aller_Vers.Enabled = false;
            }
        }

        private void B_Quitter_Click(object sender, EventArgs e)
        {
            // Closes without touching the main form's grids.
            Close();
        }
    }
}
