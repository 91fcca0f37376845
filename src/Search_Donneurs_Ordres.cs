/*
 * Filters the Donneurs_Ordres records already loaded in the main "Tools" window and can move that
 * window's grid to a chosen result. On construction it finds the open form named "Tools" and takes
 * its language, which every Msg.GetMessage call then uses for captions and messages. Picking a
 * criterion refills the operator combo, and picking an operator shows or hides the second bound
 * box. The search button reads the main grid's data source, runs the Rechercher_Par_* method
 * chosen by the criterion's value, and binds the returned list to the result grid. The go-to
 * button maps the selected result back to the main grid through its hidden No_Ligne column and
 * closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ListItem = System.Web.UI.WebControls.ListItem;

namespace Tools
{
    /// <summary>
    /// The dialog keeps no data between searches: each click on the search button reads the main
    /// grid again, so changes made there are seen by the next search.
    /// </summary>
    public class Search_Donneurs_Ordres : Form
    {
        /// <summary>
        /// Designer container; Dispose frees it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button B_Chercher;
        /// <summary>
        /// Public; bound to the list returned by the last search, with columns generated from the
        /// Donneurs_Ordres properties, whose names Charger_En_Tete and B_Aller_Vers_Click look up.
        /// </summary>
        public DataGridView Dgv_Resultat_Recherche;
        private Button B_Aller_Vers;
        /// <summary>
        /// Upper bound for the "compris_entre" operator; hidden for every other operator, and it
        /// keeps its text while hidden.
        /// </summary>
        private TextBox Txt_Critere_2;
        private GroupBox Gb_Resultat;
        /// <summary>
        /// Word shown between the two bound boxes, made visible and hidden together with
        /// Txt_Critere_2.
        /// </summary>
        private Label l_et;
        /// <summary>
        /// Single value, or lower bound for "compris_entre"; a blank box counts as 0 for employer
        /// numbers and as the empty string for the text criteria.
        /// </summary>
        private TextBox Txt_Critere_1;
        private GroupBox Gb_Criteres_Recherche;
        /// <summary>
        /// Operator list whose items are rebuilt whenever the criterion changes; each item's Value
        /// is the key tested by the Rechercher_* switches.
        /// </summary>
        private ComboBox Cb_Comparaison;
        /// <summary>
        /// Criterion list; each item's Value selects both the operator set in
        /// Cb_Criteres_SelectedIndexChanged and the search method in B_Chercher_Click, so a new
        /// criterion needs a case in both switches.
        /// </summary>
        private ComboBox Cb_Criteres;
        private Button B_Quitter;
        /// <summary>
        /// Receives the result grid's row count after each search.
        /// </summary>
        private Label l_Val_Nbr_Donneurs_Ordres;
        private Label l_Nbr_Donneurs_Ordres;

        /// <summary>
        /// Main window whose Dgv_Donneurs_Odres grid is both the data source of every search and
        /// the target of the go-to button; the instance created here is replaced in the constructor
        /// when an open form named "Tools" is found.
        /// </summary>
        private Tools Frm_Tools = new Tools("", "");
        /// <summary>
        /// Records read from the main grid at each search; every Rechercher_* method filters this
        /// list with FindAll and leaves it unchanged.
        /// </summary>
        private List<Donneurs_Ordres> Lst_Donneurs_Ordres = new List<Donneurs_Ordres>();
        /// <summary>
        /// Rebuilt at each search around the main grid's data source, and used only to reach the
        /// list underneath it.
        /// </summary>
        private BindingSource Binding_S = new BindingSource();
        /// <summary>
        /// Source of all localized texts, looked up by key together with Langue.
        /// </summary>
        private Message Msg = new Message();
        /// <summary>
        /// Language code passed with every message key; stays empty when no form named "Tools" is
        /// open.
        /// </summary>
        private string Langue = "";

        /// <summary>
        /// Langue is set here, before Load builds every caption and tooltip from it.
        /// </summary>
        public Search_Donneurs_Ordres()
        {
            InitializeComponent();

            // The loop does not stop at the first match, so if several open forms are named
            // "Tools" the last one wins; with none, Frm_Tools and Langue keep their field values.
            foreach (Form Fm in Application.OpenForms)
            {
                if (Fm.Name == "Tools")
                {
                    Frm_Tools = (Tools)Fm;
                    Langue = Frm_Tools.Langue;
                }
            }

            CenterToScreen();
        }

        /// <summary>
        /// Initialiser_Control_Ecran runs first. Its SelectedIndex assignment raises the criterion
        /// change handler, which fills the operator combo before the form is shown.
        /// </summary>
        private void Search_Donneurs_Ordres_Load(object sender, EventArgs e)
        {
            Initialiser_Control_Ecran();

            // The tooltip stays 5000 ms, appears after 1000 ms of hovering and after 500 ms when
            // moving between controls; ShowAlways shows it even when the dialog is not the active
            // window.
            ToolTip ToolTip = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true
            };

            ToolTip.SetToolTip(this.B_Chercher, Msg.GetMessage(Langue, "RECHERCHER"));

            ToolTip.SetToolTip(this.B_Aller_Vers, Msg.GetMessage(Langue, "ALLER_VERS"));
        }

        /// <summary>
        /// Sets the localized captions, fills the criterion combo and restyles the result grid; the
        /// colors set here override the cell styles assigned in InitializeComponent.
        /// </summary>
        private void Initialiser_Control_Ecran()
        {
            this.Text = Msg.GetMessage(Langue, "RECH_DONNEURS_ORDRES");
            this.Gb_Criteres_Recherche.Text = Msg.GetMessage(Langue, "CRITERE_RECHERCHE");
            this.Gb_Resultat.Text = Msg.GetMessage(Langue, "DONNER_ORDRE_TROUVE");
            this.l_et.Text = Msg.GetMessage(Langue, "ET");
            
            // Combo Critères (la sélection remplit aussi la combo Comparaison)
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "NO_EMPLOYEUR"), "NO_EMPLOYEUR"));
            // Each item pairs a localized caption with a fixed value; those values are the case
            // labels tested in B_Chercher_Click and Cb_Criteres_SelectedIndexChanged, so changing
            // one means changing all three places.
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "DATE_EXECUTION"), "dt_execution"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "IBAN"), "no_iban"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "BIC"), "no_bic"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "NOM"), "nom"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "NO_UNIQUE_ENTREPRISE"), "no_unique_entreprise"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "CODE_PAYS"), "code_pays"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "IDENTIFIANT"), "identifiant"));
            // Setting the index raises Cb_Criteres_SelectedIndexChanged; with the first item,
            // NO_EMPLOYEUR, the operator combo gets the set that ends with "compris_entre".
            Cb_Criteres.SelectedIndex = 0;

            // Paramètres Datagrid
            Dgv_Resultat_Recherche.EnableHeadersVisualStyles = false;
            // These header colors only take effect because EnableHeadersVisualStyles was turned
            // off just before; with visual styles on, the system theme draws the headers.
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(93, 123, 157);
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
            Dgv_Resultat_Recherche.BackgroundColor = System.Drawing.Color.LightGray;
            Dgv_Resultat_Recherche.BorderStyle = BorderStyle.Fixed3D;
            // Selected cells get their own background and text color, so the row that the go-to
            // button will use stands out.
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(252, 253, 223);
            Dgv_Resultat_Recherche.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(36, 97, 191);
            Dgv_Resultat_Recherche.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);

            l_Nbr_Donneurs_Ordres.Text = Msg.GetMessage(Langue, "NBR_DONNEURS_ORDRES");
        }

        /// <summary>
        /// Operator set for employer number, execution date, IBAN and company number: five
        /// comparisons plus the two-bound range. Clearing first keeps the list from growing each
        /// time the criterion changes. Selecting index 0 raises
        /// Cb_Comparaison_SelectedIndexChanged, which hides the second bound because "=" comes
        /// first.
        /// </summary>
        private void Remplir_Comparaison_Sans_Contient()
        {
            this.Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "COMPRIS_ENTRE"), "compris_entre"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        /// <summary>
        /// Operator set for BIC, name, country code and identifier: the same five comparisons plus
        /// the substring test "contient" and no range, so Txt_Critere_2 stays hidden for these
        /// criteria.
        /// </summary>
        private void Remplir_Comparaison_Sans_Compris_Entre()
        {
            this.Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "CONTIENT"), "contient"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        /// <summary>
        /// Only the value "compris_entre" shows the second box and its label; every other operator
        /// hides both. The handler needs a selected item, because it indexes Items with
        /// SelectedIndex.
        /// </summary>
        private void Cb_Comparaison_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem Item_Change = new ListItem();
            Item_Change = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];

            if (Item_Change.Value == "compris_entre")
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

        /// <summary>
        /// The names are those of the columns generated from the Donneurs_Ordres properties when
        /// the list is bound. A name with no matching column makes its Columns lookup return null,
        /// so each name here must exist as a bound column. The method runs only after a search that
        /// found at least one record.
        /// </summary>
        private void Charger_En_Tete()
        {
            Dgv_Resultat_Recherche.Columns["RequestedExecutionDate"].HeaderText = Msg.GetMessage(Langue, "DT_EXECUTION_DEMANDEE");
            Dgv_Resultat_Recherche.Columns["Iban"].HeaderText = Msg.GetMessage(Langue, "IBAN");
            Dgv_Resultat_Recherche.Columns["Bic"].HeaderText = Msg.GetMessage(Langue, "BIC");
            Dgv_Resultat_Recherche.Columns["Name"].HeaderText = Msg.GetMessage(Langue, "NOM");
            Dgv_Resultat_Recherche.Columns["No_Unique_Entreprise"].HeaderText = Msg.GetMessage(Langue, "NO_UNIQUE_ENTREPRISE");
            Dgv_Resultat_Recherche.Columns["Adresse"].HeaderText = Msg.GetMessage(Langue, "ADRESSE");
            Dgv_Resultat_Recherche.Columns["Code_Pays"].HeaderText = Msg.GetMessage(Langue, "CODE_PAYS");
            Dgv_Resultat_Recherche.Columns["NumberOfTransactions"].HeaderText = Msg.GetMessage(Langue, "NBR_TRANSACTIONS");
            Dgv_Resultat_Recherche.Columns["CtrlSum"].HeaderText = Msg.GetMessage(Langue, "SOMME_CONTROLE");
            Dgv_Resultat_Recherche.Columns["PaymentInformationIdentification"].HeaderText = Msg.GetMessage(Langue, "IDENTIFIANT");
            // No_Ligne stays in the grid but hidden, because B_Aller_Vers_Click reads it from the
            // selected row.
            Dgv_Resultat_Recherche.Columns["No_Ligne"].Visible = false;
        }

        /// <summary>
        /// The main grid must be bound to a BindingSource whose DataSource is a
        /// List&lt;Donneurs_Ordres&gt;; the new BindingSource only wraps that object so the cast
        /// below can unwrap it. Example: criterion "nom" with operator "contient" calls
        /// Rechercher_Par_Name("contient") and binds the list it returns.
        /// </summary>
        private void B_Chercher_Click(object sender, EventArgs e)
        {
            Binding_S = new BindingSource();
            Binding_S.DataSource = Frm_Tools.Dgv_Donneurs_Odres.DataSource;
            // The cast throws when the main grid is bound to anything other than a BindingSource,
            // and "as" yields null when the inner source is not a List<Donneurs_Ordres>.
            Lst_Donneurs_Ordres = ((BindingSource)Binding_S.DataSource).DataSource as List<Donneurs_Ordres>;
            // Both combos are set to index 0 whenever they are filled, and as drop-down lists the
            // user can change their selection but not clear it.
            ListItem Critere = (ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];
            ListItem Operateur_Comparaison = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            List<Donneurs_Ordres> Dsb = new List<Donneurs_Ordres>();

            // The case labels are the item values added in Initialiser_Control_Ecran; a value with
            // no case leaves Dsb as the empty list created above.
            switch (Critere.Value)
            {
                case "NO_EMPLOYEUR":
                    Dsb = Rechercher_Par_No_Employeur(Operateur_Comparaison.Value);
                    break;
                case "no_iban":
                    Dsb = Rechercher_Par_Iban(Operateur_Comparaison.Value);
                    break;
                case "no_bic":
                    Dsb = Rechercher_Par_Bic(Operateur_Comparaison.Value);
                    break;
                case "nom":
                    Dsb = Rechercher_Par_Name(Operateur_Comparaison.Value);
                    break;
                case "adresse":
                    Dsb = Rechercher_Par_Adresse(Operateur_Comparaison.Value);
                    break;
                case "code_pays":
                    Dsb = Rechercher_Par_Code_Pays(Operateur_Comparaison.Value);
                    break;
                case "no_unique_entreprise":
                    Dsb = Rechercher_Par_No_Unique_Entreprise(Operateur_Comparaison.Value);
                    break;
                case "dt_execution":
                    Dsb = Rechercher_Par_Date_Execution(Operateur_Comparaison.Value);
                    break;
                case "identifiant":
                    Dsb = Rechercher_Par_Identifiant(Operateur_Comparaison.Value);
                    break;
            }

            // Dsb is a new list built by FindAll, so binding it leaves the membership of the main
            // grid's list as it was.
            Dgv_Resultat_Recherche.DataSource = Dsb;
            l_Val_Nbr_Donneurs_Ordres.Text = Dgv_Resultat_Recherche.RowCount.ToString();

            // Headers are renamed only when rows exist, and the go-to button is enabled only then,
            // so it is never active after an empty result.
            if (Dsb.Count > 0)
            {
                Charger_En_Tete();
                B_Aller_Vers.Enabled = true;
            }
            else B_Aller_Vers.Enabled = false;
        }

        /// <summary>
        /// Parses the bounds as long and filters in numeric order, so "0100" and "100" both mean
        /// 100. Example: "compris_entre" with 100 and 200 keeps employer numbers from 100 to 200,
        /// both ends included; the bounds are not swapped, so 200 and 100 keeps none.
        /// </summary>
        private List<Donneurs_Ordres> Rechercher_Par_No_Employeur(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres> Lst_Resultat_Recherche = new List<Donneurs_Ordres>();
            long Critere_1 = 0;
            long Critere_2 = 0;

            // A blank box leaves its bound at 0. Non-numeric input, or a number outside the long
            // range, shows the message and ends the search with no result.
            try
            {
                if (this.Txt_Critere_1.Text != "")
                {
                    Critere_1 = Int64.Parse(this.Txt_Critere_1.Text);
                }
                // The second box is parsed only for the range operator, so text left in it while
                // it is hidden cannot trigger the error message.
                if (Operateur_Comparaison == "compris_entre" && this.Txt_Critere_2.Text != "")
                {
                    Critere_2 = Int64.Parse(this.Txt_Critere_2.Text);
                }
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "NO_EMPLOYEUR_KO"));
                return Lst_Resultat_Recherche;
            }

            // There is no "contient" case, and this criterion's operator set does not offer it;
            // any operator without a case returns the empty list.
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Employeur == Critere_1);
                    break;

                case ">":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Employeur > Critere_1);
                    break;

                case ">=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Employeur >= Critere_1);
                    break;

                case "<":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Employeur < Critere_1);
                    break;

                case "<=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Employeur <= Critere_1);
                    break;

                case "compris_entre":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Employeur >= Critere_1 && d.No_Employeur <= Critere_2);
                    break;
            }

            return Lst_Resultat_Recherche;
        }

        /// <summary>
        /// Both sides are upper-cased, so the search ignores letter case. The order used by the
        /// comparisons and the range is that of String.CompareTo, a culture-aware text order rather
        /// than a numeric one. Each record's Iban must be non-null, because ToUpper is called on
        /// it.
        /// </summary>
        private List<Donneurs_Ordres> Rechercher_Par_Iban(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres> Lst_Resultat_Recherche = new List<Donneurs_Ordres>();
            string Critere_1 = "";
            string Critere_2 = "";

            // Both boxes are read whatever the operator, but Critere_2 is used only by
            // "compris_entre".
            if (this.Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (this.Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Iban.ToUpper() == Critere_1);
                    break;

                case ">":
                    // Example: "AB12".CompareTo("AB1") is positive, so ">" with "ab1" keeps a
                    // value starting with "AB12", since the box text is upper-cased first.
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Iban.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Iban.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Iban.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Iban.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Iban.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Iban.ToUpper().CompareTo(Critere_1) >= 0 && d.Iban.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst_Resultat_Recherche;
        }

        /// <summary>
        /// Same upper-cased text comparisons as Rechercher_Par_Iban, applied to Bic; each record's
        /// Bic must be non-null.
        /// </summary>
        private List<Donneurs_Ordres> Rechercher_Par_Bic(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres> Lst_Resultat_Recherche = new List<Donneurs_Ordres>();
            string Critere_1 = "";
            string Critere_2 = "";

            if (this.Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (this.Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Bic.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":                    
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    // IndexOf with an empty string returns 0, so "contient" with a blank box keeps
                    // every record; with "ab" it keeps any BIC that holds "AB" in any letter case.
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Bic.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) >= 0 && d.Bic.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst_Resultat_Recherche;
        }

        /// <summary>
        /// Same pattern applied to Name. Example for "=": "abc" becomes "ABC" and matches a stored
        /// "Abc", but not "Abc " with a trailing space, since no trimming is done.
        /// </summary>
        private List<Donneurs_Ordres> Rechercher_Par_Name(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres> Lst_Resultat_Recherche = new List<Donneurs_Ordres>();
            string Critere_1 = "";
            string Critere_2 = "";

            if (this.Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (this.Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Name.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Name.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) >= 0 && d.Name.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst_Resultat_Recherche;
        }

        /// <summary>
        /// Same upper-cased text comparisons applied to Adresse; each record's Adresse must be
        /// non-null.
        /// </summary>
        private List<Donneurs_Ordres> Rechercher_Par_Adresse(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres> Lst_Resultat_Recherche = new List<Donneurs_Ordres>();
            string Critere_1 = "";
            string Critere_2 = "";

            if (this.Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (this.Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adresse.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adresse.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) >= 0 && d.Adresse.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst_Resultat_Recherche;
        }

        /// <summary>
        /// Same pattern applied to Code_Pays. Example: "&gt;=" with "m" becomes "M" and keeps codes
        /// such as "M", "MA" or "N", which sort at or after "M" in text order.
        /// </summary>
        private List<Donneurs_Ordres> Rechercher_Par_Code_Pays(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres> Lst_Resultat_Recherche = new List<Donneurs_Ordres>();
            string Critere_1 = "";
            string Critere_2 = "";

            if (this.Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (this.Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Pays.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Pays.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Pays.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Pays.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Pays.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Pays.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Pays.ToUpper().CompareTo(Critere_1) >= 0 && d.Code_Pays.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst_Resultat_Recherche;
        }

        /// <summary>
        /// Comparisons are textual, not numeric: "10".CompareTo("9") is negative, so "&lt;" with 9
        /// keeps a company number "10". Numbers of unequal length only sort as numbers when they
        /// are padded to the same width.
        /// </summary>
        private List<Donneurs_Ordres> Rechercher_Par_No_Unique_Entreprise(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres> Lst_Resultat_Recherche = new List<Donneurs_Ordres>();
            string Critere_1 = "";
            string Critere_2 = "";

            if (this.Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (this.Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Unique_Entreprise.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Unique_Entreprise.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Unique_Entreprise.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Unique_Entreprise.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Unique_Entreprise.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Unique_Entreprise.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Unique_Entreprise.ToUpper().CompareTo(Critere_1) >= 0 && d.No_Unique_Entreprise.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst_Resultat_Recherche;
        }

        /// <summary>
        /// Unlike the other searches, this one compares RequestedExecutionDate with the raw box
        /// text, with no upper-casing and no parsing. Ranges follow text order, which matches date
        /// order only when the stored text sorts the same way as the dates. A blank first box under
        /// "=" keeps only records whose date text is empty.
        /// </summary>
        private List<Donneurs_Ordres> Rechercher_Par_Date_Execution(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres> Lst_Resultat_Recherche = new List<Donneurs_Ordres>();

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.RequestedExecutionDate == Txt_Critere_1.Text);
                    break;

                case ">":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.RequestedExecutionDate.CompareTo(Txt_Critere_1.Text) > 0);
                    break;

                case ">=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.RequestedExecutionDate.CompareTo(Txt_Critere_1.Text) >= 0);
                    break;

                case "<":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.RequestedExecutionDate.CompareTo(Txt_Critere_1.Text) < 0);
                    break;

                case "<=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.RequestedExecutionDate.CompareTo(Txt_Critere_1.Text) <= 0);
                    break;

                case "contient":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.RequestedExecutionDate.IndexOf(Txt_Critere_1.Text) >= 0);
                    break;

                case "compris_entre":
                    // Both bounds are read straight from the boxes. A blank second box makes the
                    // upper bound the empty string, which sorts before any non-empty text, so only
                    // records with an empty date can pass.
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.RequestedExecutionDate.CompareTo(Txt_Critere_1.Text) >= 0 && d.RequestedExecutionDate.CompareTo(Txt_Critere_2.Text) <= 0);
                    break;
            }
            return Lst_Resultat_Recherche;
        }

        /// <summary>
        /// Same upper-cased pattern applied to PaymentInformationIdentification. There is no
        /// "compris_entre" case, in line with the operator set this criterion receives; any
        /// operator without a case returns the empty list.
        /// </summary>
        private List<Donneurs_Ordres> Rechercher_Par_Identifiant(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres> Lst_Resultat_Recherche = new List<Donneurs_Ordres>();
            string Critere_1 = "";
            string Critere_2 = "";

            if (this.Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (this.Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.PaymentInformationIdentification.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.PaymentInformationIdentification.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.PaymentInformationIdentification.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.PaymentInformationIdentification.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.PaymentInformationIdentification.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    Lst_Resultat_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.PaymentInformationIdentification.ToUpper().IndexOf(Critere_1) >= 0);
                    break;
            }
            return Lst_Resultat_Recherche;
        }

        /// <summary>
        /// Cancelling every edit keeps the result grid read-only, so the bound records cannot be
        /// changed from this dialog.
        /// </summary>
        private void Dgv_Resultat_Recherche_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Selects the whole row of the clicked cell, so the row that B_Aller_Vers_Click will use
        /// is highlighted.
        /// </summary>
        private void Dgv_Resultat_Recherche_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.Dgv_Resultat_Recherche.CurrentRow != null)
                this.Dgv_Resultat_Recherche.CurrentRow.Selected = true;
        }

        /// <summary>
        /// No_Ligne is taken as the record's row index in the main grid, so it must match that
        /// grid's row order; a value outside its rows makes the Rows indexer throw. Example:
        /// No_Ligne 42 scrolls row 42 to the top, makes its first cell current and selects the row,
        /// then the dialog closes.
        /// </summary>
        private void B_Aller_Vers_Click(object sender, EventArgs e)
        {
            int numero_ligne = Int32.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells["No_Ligne"].Value.ToString());
            Frm_Tools.Dgv_Donneurs_Odres.FirstDisplayedScrollingRowIndex = numero_ligne;
            Frm_Tools.Dgv_Donneurs_Odres.CurrentCell = Frm_Tools.Dgv_Donneurs_Odres.Rows[numero_ligne].Cells[0];
            Frm_Tools.Dgv_Donneurs_Odres.Rows[numero_ligne].Selected = true;
            Frm_Tools.Dgv_Donneurs_Odres.Refresh();
            this.Close();
        }

        /// <summary>
        /// Closes the dialog without touching the main grid.
        /// </summary>
        private void B_Quitter_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Maps each criterion value to an operator set: employer number, execution date, IBAN and
        /// company number get the range, while BIC, name, address, country code and identifier get
        /// "contient". Each refill resets the operator to "=" and so hides the second box.
        /// </summary>
        private void Cb_Criteres_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem Critere = (ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];
            switch (Critere.Value)
            {
                case "NO_EMPLOYEUR":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "dt_execution":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "no_iban":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "no_bic":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "nom":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "no_unique_entreprise":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "adresse":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "code_pays":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "identifiant":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
            }

        }

        /// <summary>
        /// Designer disposal: frees the component container when disposing, then lets the base form
        /// release its controls.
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
        /// Builds the controls, their layout and the event wiring. Txt_Critere_2 and its label
        /// start hidden and the go-to button starts disabled, which is the state the search and
        /// selection handlers expect. The texts assigned here are overwritten by localized ones in
        /// Initialiser_Control_Ecran.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.Dgv_Resultat_Recherche = new DataGridView();
            this.Txt_Critere_2 = new TextBox();
            this.Gb_Resultat = new GroupBox();
            this.l_Val_Nbr_Donneurs_Ordres = new Label();
            this.l_Nbr_Donneurs_Ordres = new Label();
            this.B_Aller_Vers = new Button();
            this.l_et = new Label();
            this.Txt_Critere_1 = new TextBox();
            this.Gb_Criteres_Recherche = new GroupBox();
            this.B_Chercher = new Button();
            this.Cb_Comparaison = new ComboBox();
            this.Cb_Criteres = new ComboBox();
            this.B_Quitter = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_Resultat_Recherche)).BeginInit();
            this.Gb_Resultat.SuspendLayout();
            this.Gb_Criteres_Recherche.SuspendLayout();
            this.SuspendLayout();
            // 
            // Dgv_Resultat_Recherche
            // 
            this.Dgv_Resultat_Recherche.AllowUserToDeleteRows = false;
            this.Dgv_Resultat_Recherche.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.Dgv_Resultat_Recherche.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.Dgv_Resultat_Recherche.DefaultCellStyle = dataGridViewCellStyle2;
            this.Dgv_Resultat_Recherche.Location = new Point(13, 22);
            this.Dgv_Resultat_Recherche.Name = "Dgv_Resultat_Recherche";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.Dgv_Resultat_Recherche.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.Dgv_Resultat_Recherche.Size = new Size(758, 186);
            this.Dgv_Resultat_Recherche.TabIndex = 1;
            this.Dgv_Resultat_Recherche.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.Dgv_Resultat_Recherche_CellBeginEdit);
            this.Dgv_Resultat_Recherche.CellClick += new DataGridViewCellEventHandler(this.Dgv_Resultat_Recherche_CellClick);
            // 
            // Txt_Critere_2
            // 
            this.Txt_Critere_2.Location = new Point(471, 31);
            this.Txt_Critere_2.Name = "Txt_Critere_2";
            this.Txt_Critere_2.Size = new Size(142, 20);
            this.Txt_Critere_2.TabIndex = 4;
            this.Txt_Critere_2.Visible = false;
            // 
            // Gb_Resultat
            // 
            this.Gb_Resultat.Controls.Add(this.l_Val_Nbr_Donneurs_Ordres);
            this.Gb_Resultat.Controls.Add(this.l_Nbr_Donneurs_Ordres);
            this.Gb_Resultat.Controls.Add(this.B_Aller_Vers);
            this.Gb_Resultat.Controls.Add(this.Dgv_Resultat_Recherche);
            this.Gb_Resultat.Location = new Point(16, 101);
            this.Gb_Resultat.Name = "Gb_Resultat";
            this.Gb_Resultat.Size = new Size(837, 240);
            this.Gb_Resultat.TabIndex = 6;
            this.Gb_Resultat.TabStop = false;
            this.Gb_Resultat.Text = "Résultat";
            // 
            // l_Val_Nbr_Donneurs_Ordres
            // 
            this.l_Val_Nbr_Donneurs_Ordres.AutoSize = true;
            this.l_Val_Nbr_Donneurs_Ordres.ForeColor = Color.SaddleBrown;
            this.l_Val_Nbr_Donneurs_Ordres.Location = new Point(671, 221);
            this.l_Val_Nbr_Donneurs_Ordres.Name = "l_Val_Nbr_Donneurs_Ordres";
            this.l_Val_Nbr_Donneurs_Ordres.Size = new Size(25, 13);
            this.l_Val_Nbr_Donneurs_Ordres.TabIndex = 27;
            this.l_Val_Nbr_Donneurs_Ordres.Text = "      ";
            this.l_Val_Nbr_Donneurs_Ordres.TextAlign = ContentAlignment.BottomRight;
            // 
            // l_Nbr_Donneurs_Ordres
            // 
            this.l_Nbr_Donneurs_Ordres.AutoSize = true;
            this.l_Nbr_Donneurs_Ordres.ForeColor = Color.SaddleBrown;
            this.l_Nbr_Donneurs_Ordres.Location = new Point(496, 221);
            this.l_Nbr_Donneurs_Ordres.Name = "l_Nbr_Donneurs_Ordres";
            this.l_Nbr_Donneurs_Ordres.Size = new Size(103, 13);
            this.l_Nbr_Donneurs_Ordres.TabIndex = 26;
            this.l_Nbr_Donneurs_Ordres.Text = "Nbr donneurs ordres";
            // 
            // B_Aller_Vers
            // 
            this.B_Aller_Vers.Enabled = false;
            this.B_Aller_Vers.Image = global::Tools.Properties.Resources.crayon_16_16;
            this.B_Aller_Vers.Location = new Point(795, 182);
            this.B_Aller_Vers.Name = "B_Aller_Vers";
            this.B_Aller_Vers.Size = new Size(36, 26);
            this.B_Aller_Vers.TabIndex = 2;
            this.B_Aller_Vers.UseVisualStyleBackColor = true;
            this.B_Aller_Vers.Click += new EventHandler(this.B_Aller_Vers_Click);
            // 
            // l_et
            // 
            this.l_et.AutoSize = true;
            this.l_et.Location = new Point(430, 38);
            this.l_et.Name = "l_et";
            this.l_et.Size = new Size(19, 13);
            this.l_et.TabIndex = 3;
            this.l_et.Text = "et ";
            this.l_et.Visible = false;
            // 
            // Txt_Critere_1
            // 
            this.Txt_Critere_1.Location = new Point(263, 30);
            this.Txt_Critere_1.Name = "Txt_Critere_1";
            this.Txt_Critere_1.Size = new Size(142, 20);
            this.Txt_Critere_1.TabIndex = 2;
            // 
            // Gb_Criteres_Recherche
            // 
            this.Gb_Criteres_Recherche.Controls.Add(this.B_Chercher);
            this.Gb_Criteres_Recherche.Controls.Add(this.Txt_Critere_2);
            this.Gb_Criteres_Recherche.Controls.Add(this.l_et);
            this.Gb_Criteres_Recherche.Controls.Add(this.Txt_Critere_1);
            this.Gb_Criteres_Recherche.Controls.Add(this.Cb_Comparaison);
            this.Gb_Criteres_Recherche.Controls.Add(this.Cb_Criteres);
            this.Gb_Criteres_Recherche.Location = new Point(16, 14);
            this.Gb_Criteres_Recherche.Name = "Gb_Criteres_Recherche";
            this.Gb_Criteres_Recherche.Size = new Size(733, 81);
            this.Gb_Criteres_Recherche.TabIndex = 5;
            this.Gb_Criteres_Recherche.TabStop = false;
            this.Gb_Criteres_Recherche.Text = "Critères de recherche ";
            // 
            // B_Chercher
            // 
            this.B_Chercher.Image = global::Tools.Properties.Resources.Pb_retrieve;
            this.B_Chercher.Location = new Point(637, 27);
            this.B_Chercher.Name = "B_Chercher";
            this.B_Chercher.Size = new Size(36, 26);
            this.B_Chercher.TabIndex = 5;
            this.B_Chercher.UseVisualStyleBackColor = true;
            this.B_Chercher.Click += new EventHandler(this.B_Chercher_Click);
            // 
            // Cb_Comparaison
            // 
            this.Cb_Comparaison.BackColor = SystemColors.Window;
            this.Cb_Comparaison.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cb_Comparaison.FormattingEnabled = true;
            this.Cb_Comparaison.Location = new Point(152, 30);
            this.Cb_Comparaison.Name = "Cb_Comparaison";
            this.Cb_Comparaison.Size = new Size(96, 21);
            this.Cb_Comparaison.TabIndex = 1;
            this.Cb_Comparaison.SelectedIndexChanged += new EventHandler(this.Cb_Comparaison_SelectedIndexChanged);
            // 
            // Cb_Criteres
            // 
            this.Cb_Criteres.BackColor = SystemColors.Window;
            this.Cb_Criteres.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cb_Criteres.FormattingEnabled = true;
            this.Cb_Criteres.Location = new Point(13, 30);
            this.Cb_Criteres.Name = "Cb_Criteres";
            this.Cb_Criteres.Size = new Size(121, 21);
            this.Cb_Criteres.TabIndex = 0;
            this.Cb_Criteres.SelectedIndexChanged += new EventHandler(this.Cb_Criteres_SelectedIndexChanged);
            // 
            // B_Quitter
            // 
            this.B_Quitter.Image = global::Tools.Properties.Resources.Pb_close;
            this.B_Quitter.Location = new Point(811, 69);
            this.B_Quitter.Name = "B_Quitter";
            this.B_Quitter.Size = new Size(36, 26);
            this.B_Quitter.TabIndex = 7;
            this.B_Quitter.UseVisualStyleBackColor = true;
            this.B_Quitter.Click += new EventHandler(this.B_Quitter_Click);
            // 
            // Search_Donneurs_Ordres
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(863, 342);
            this.Controls.Add(this.Gb_Resultat);
            this.Controls.Add(this.Gb_Criteres_Recherche);
            this.Controls.Add(this.B_Quitter);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Search_Donneurs_Ordres";
            this.Text = "Donneurs Ordres";
            this.Load += new EventHandler(this.Search_Donneurs_Ordres_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_Resultat_Recherche)).EndInit();
            this.Gb_Resultat.ResumeLayout(false);
            this.Gb_Resultat.PerformLayout();
            this.Gb_Criteres_Recherche.ResumeLayout(false);
            this.Gb_Criteres_Recherche.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
