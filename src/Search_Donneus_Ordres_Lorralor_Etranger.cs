/*
 * Filters the Donneurs_Ordres_Lorralor_Etranger list shown in the open Frm_Lorralor_Etranger form
 * by one criterion and one comparison operator, shows the matches in its own grid, and can move
 * the main grid to a chosen match. On load, Initialiser_Control_Ecran fills the criterion list,
 * and choosing a criterion refills the operator list, which in turn shows or hides the second
 * value box used for a range. B_Chercher_Click takes the main grid's list and passes the chosen
 * operator to one Rechercher_Par_ method, which reads the text boxes and returns a new filtered
 * list. It then binds that list and lays out its columns through Charger_En_Tete.
 * B_Aller_Vers_Click uses the hidden No_Ligne of the selected result as a row index in the main
 * grid and closes the dialog, while every translated text comes from Msg keyed by Langue, taken
 * from the main form in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Tools
{
    public partial class Search_Donneus_Ordres_Lorralor_Etranger : Form
    {
        /// <summary>
        /// The dialog takes the open main form and its language from Application.OpenForms. If no
        /// form named "Frm_Lorralor_Etranger" is open, Frm_Lorralor keeps the instance built by its field
        /// initializer and Langue stays "". If several are open, the last one in the enumeration
        /// wins.
        /// </summary>
        public Search_Donneus_Ordres_Lorralor_Etranger()
        {
            InitializeComponent();
            // This runs before Load, so Langue is already set when Initialiser_Control_Ecran and
            // the tooltips look up their messages.
            foreach (Form Frm in Application.OpenForms)
            {
                // The match is made on the form's Name property, not on its type.
                if (Frm.Name == "Frm_Lorralor_Etranger")
                {
                    Frm_Lorralor = (Frm_Lorralor_Etranger)Frm;
                    Langue = Frm_Lorralor.Langue;
                }
            }
            CenterToScreen();
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this instance exists before the
        /// loop can replace it with the open main form, whose grid B_Chercher_Click reads and
        /// B_Aller_Vers_Click moves.
        /// </summary>
        private Frm_Lorralor_Etranger Frm_Lorralor = new Frm_Lorralor_Etranger("", "");
        /// <summary>
        /// Holds the main form's own list after each search. The Rechercher_Par_ methods only read
        /// it, because FindAll builds a new list for each result.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor_Etranger> Lst_Donneurs_Ordres = new List<Donneurs_Ordres_Lorralor_Etranger>() { };
        /// <summary>
        /// Replaced on every search and used only to unwrap the main grid's data source.
        /// </summary>
        private BindingSource Binding_S = new BindingSource();
        /// <summary>
        /// Looks up display texts by language and key for titles, labels, headers, tooltips and
        /// error messages.
        /// </summary>
        private Message Msg = new Message();
        /// <summary>
        /// Stays empty until the constructor finds the main form, and is passed with every key to
        /// Msg.GetMessage.
        /// </summary>
        private string Langue = "";

        private void Search_Donneus_Ordres_Lorralor_Etranger_Load(object sender, EventArgs e)
        {
            // The screen texts and lists are set up before the tooltips. Filling the criterion
            // list selects its first entry, which also fills the operator list.
            Initialiser_Control_Ecran();

            // Delays are in milliseconds, so the tip appears after 1 s, stays 5 s and reappears
            // after 0.5 s when moving between controls. ShowAlways shows it even while the dialog
            // is inactive.
            ToolTip Infobulle_recherche = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true
            };
            Infobulle_recherche.SetToolTip(this.B_Chercher, Msg.GetMessage(Langue, "RECHERCHER"));
            Infobulle_recherche.SetToolTip(this.B_Aller_Vers, Msg.GetMessage(Langue, "ALLER_VERS"));
        }

        private void Initialiser_Control_Ecran()
        {
            this.Text = Msg.GetMessage(Langue, "RECH_DONNEURS_ORDRES");
            Gb_Criteres_Recherche.Text = Msg.GetMessage(Langue, "CRITERE_RECHERCHE");
            Gb_Resultat.Text = Msg.GetMessage(Langue, "DONNER_ORDRE_TROUVE");
            l_et.Text = Msg.GetMessage(Langue, "ET");

            // Each ListItem pairs a translated display text with a fixed key as Value.
            // Cb_Criteres_SelectedIndexChanged and B_Chercher_Click switch on that Value, so the
            // keys must match their case labels exactly.
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "DT_CREATION"), "DT_CREATION"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "CD_PROTOCOLAIRE"), "CD_PROTOCOLAIRE"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "CD_APPLICATION"), "CD_APPLICATION"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "NUM_REF_FICHIER"), "NUM_REF_FICHIER"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "NUM_IDENT_REMETTANT"), "NUM_IDENT_REMETTANT"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "NUM_IDENT_DONNEUR_ORDRE"), "NUM_IDENT_DONNEUR_ORDRE"));
            // Setting the index raises Cb_Criteres_SelectedIndexChanged, which fills
            // Cb_Comparaison for the date criterion. This line must therefore follow the Add
            // calls, and it leaves both lists with a selection before the user can search.
            Cb_Criteres.SelectedIndex = 0;

            // The header colours set below take effect only with EnableHeadersVisualStyles turned
            // off; otherwise the system theme draws the headers.
            Dgv_Resultat_Recherche.EnableHeadersVisualStyles = false;
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Dgv_Resultat_Recherche.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // These selection colours replace the Highlight colours set in the designer style.
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);

            l_Nbr_Donneurs_Ordres.Text = Msg.GetMessage(Langue, "NBR_DONNEURS_ORDRES");
        }

        /// <summary>
        /// Fills the operators used by the date and numeric criteria: the five comparisons plus the
        /// range, whose Value "compris_entre" is what the search methods and
        /// Cb_Comparaison_SelectedIndexChanged test. Clearing first stops the list from growing on
        /// each criterion change, and index 0 makes "=" the default.
        /// </summary>
        private void Remplir_Comparaison_Sans_Contient()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("=", "="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "COMPRIS_ENTRE"), "compris_entre"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        /// <summary>
        /// Works like Remplir_Comparaison_Sans_Contient, but the sixth entry is "contient", the
        /// only extra operator Rechercher_Par_Num_Reference_Fichier handles. Because
        /// "compris_entre" is absent, the second box stays hidden for this criterion.
        /// </summary>
        private void Remplir_Comparaison_Sans_Compris_Entre()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("=", "="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "CONTIENT"), "contient"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        private void Dgv_Resultat_Recherche_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancelling every edit start keeps the result cells read-only while still allowing
            // row selection and column reordering.
            e.Cancel = true;
        }

        private void Dgv_Resultat_Recherche_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Selects the whole current row after a click, so the highlighted row is the one
            // B_Aller_Vers_Click reads through CurrentRow. The null check covers clicks made while
            // no current row exists.
            if (Dgv_Resultat_Recherche.CurrentRow != null)
                Dgv_Resultat_Recherche.CurrentRow.Selected = true;
        }

        private void Cb_Comparaison_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.ListItem Lst = new ListItem();
            // The ListItem's Value, not its displayed text, decides the layout. Only
            // "compris_entre" shows the second box and the "et" label placed between the two
            // boxes.
            Lst = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            if (Lst.Value == "compris_entre")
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

        private void B_Aller_Vers_Click(object sender, EventArgs e)
        {
            // No_Ligne is hidden by Charger_En_Tete but still read here. Its value is used
            // directly as a row index of the main grid, so it must equal the entry's row position
            // there. For example, a No_Ligne of 12 scrolls the main grid so row 12 is shown first,
            // makes its first cell current and selects it. The button is enabled only after a
            // search with at least one match.
            int Index = int.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells["No_Ligne"].Value.ToString());
            Frm_Lorralor.Dgv_Donneurs_Odres.FirstDisplayedScrollingRowIndex = Index;
            Frm_Lorralor.Dgv_Donneurs_Odres.CurrentCell = Frm_Lorralor.Dgv_Donneurs_Odres.Rows[Index].Cells[0];
            Frm_Lorralor.Dgv_Donneurs_Odres.Rows[Index].Selected = true;
            Frm_Lorralor.Dgv_Donneurs_Odres.Refresh();
            // Closing comes after the move, so the main form keeps the new current cell and
            // selection.
            Close();
        }

        private void B_Quitter_Click(object sender, EventArgs e)
        {
            // Closes without touching the main grid's position or selection.
            Close();
        }

        /// <summary>
        /// Column names are the property names of Donneurs_Ordres_Lorralor_Etranger, as generated by
        /// binding. A renamed property makes its lookup here return null.
        /// </summary>
        private void Charger_En_Tete()
        {
            // The column layout is applied only when rows exist, and B_Chercher_Click also calls
            // this only for a non-empty result.
            if (Dgv_Resultat_Recherche.RowCount > 0)
            {
                // The technical columns are hidden, but No_Ligne stays in each row so
                // B_Aller_Vers_Click can still read it.
                Dgv_Resultat_Recherche.Columns["Id_Donneur_Ordres"].Visible = false;
                Dgv_Resultat_Recherche.Columns["Blanc"].Visible = false;
                Dgv_Resultat_Recherche.Columns["Blanc2"].Visible = false;
                Dgv_Resultat_Recherche.Columns["Blanc3"].Visible = false;
                Dgv_Resultat_Recherche.Columns["No_Ligne"].Visible = false;

                Dgv_Resultat_Recherche.Columns["Date_Creation"].HeaderText = Msg.GetMessage(Langue, "DT_CREATION");
                // The format affects display only, showing day, month and four-digit year
                // separated by slashes.
                Dgv_Resultat_Recherche.Columns["Date_Creation"].DefaultCellStyle.Format = "dd/MM/yyyy";
                // Widths are in pixels and keep the short code columns narrow; columns without a
                // width keep the grid's default.
                Dgv_Resultat_Recherche.Columns["Date_Creation"].Width = 75;

                Dgv_Resultat_Recherche.Columns["Num_Code_Protocolaire"].HeaderText = Msg.GetMessage(Langue, "CD_PROTOCOLAIRE");
                Dgv_Resultat_Recherche.Columns["Num_Code_Protocolaire"].Width = 40;

                Dgv_Resultat_Recherche.Columns["Code_Application"].HeaderText = Msg.GetMessage(Langue, "CD_APPLICATION");
                Dgv_Resultat_Recherche.Columns["Code_Application"].Width = 50;

                Dgv_Resultat_Recherche.Columns["Num_Reference_Fichier"].HeaderText = Msg.GetMessage(Langue, "NUM_REF_FICHIER");

                Dgv_Resultat_Recherche.Columns["Num_Identification_Remettant"].HeaderText = Msg.GetMessage(Langue, "NUM_IDENT_REMETTANT");

                Dgv_Resultat_Recherche.Columns["Num_Identification_Donneur_Ordres"].HeaderText = Msg.GetMessage(Langue, "NUM_IDENT_DONNEUR_ORDRE");

                Dgv_Resultat_Recherche.Columns["Duplication"].HeaderText = Msg.GetMessage(Langue, "DBL");
                Dgv_Resultat_Recherche.Columns["Duplication"].Width = 30;

                Dgv_Resultat_Recherche.Columns["Code_Version"].HeaderText = Msg.GetMessage(Langue, "CD_VERSION");
                Dgv_Resultat_Recherche.Columns["Code_Version"].Width = 40;

                Dgv_Resultat_Recherche.Columns["Zone_Reservee_Bilaterale"].HeaderText = Msg.GetMessage(Langue, "REL_BILATERAL");
                Dgv_Resultat_Recherche.Columns["Zone_Reservee_Bilaterale"].Width = 40;

                Dgv_Resultat_Recherche.Columns["Code_Globalisation"].HeaderText = Msg.GetMessage(Langue, "CD_GLOBALI");
                Dgv_Resultat_Recherche.Columns["Code_Globalisation"].Width = 40;

                Dgv_Resultat_Recherche.Columns["Sous_Code_Version"].HeaderText = Msg.GetMessage(Langue, "SS_CD_VERSION");
                Dgv_Resultat_Recherche.Columns["Sous_Code_Version"].Width = 40;
            }
        }

        /// <summary>
        /// Date, code and identifier criteria, all numbers, get the range operator, while the
        /// reference criterion gets "contient" instead. Each search method switches on the
        /// operator values that these lists provide.
        /// </summary>
        private void Cb_Criteres_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value is the fixed key, not the translated text. A key with no case leaves
            // Cb_Comparaison as it was.
            var Lst = ((ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex]).Value;
            switch (Lst)
            {
                case "DT_CREATION":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "CD_PROTOCOLAIRE":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "CD_APPLICATION":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "NUM_REF_FICHIER":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "NUM_IDENT_REMETTANT":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "NUM_IDENT_DONNEUR_ORDRE":
                    Remplir_Comparaison_Sans_Contient();
                    break;
            }
        }

        private void B_Chercher_Click(object sender, EventArgs e)
        {
            // A fresh BindingSource is created on each click, so every search reads the main
            // grid's data source as it stands at that moment.
            Binding_S = new BindingSource();
            Binding_S.DataSource = Frm_Lorralor.Dgv_Donneurs_Odres.DataSource;
            // This requires the main grid's DataSource to be a BindingSource. Binding_S.DataSource
            // hands that same BindingSource back, and "as" yields null unless its inner source is
            // a List<Donneurs_Ordres_Lorralor_Etranger>.
            Lst_Donneurs_Ordres = (((BindingSource)Binding_S.DataSource).DataSource as List<Donneurs_Ordres_Lorralor_Etranger>);

            // Both lists need a selection here; each fill sets SelectedIndex to 0, so one is
            // always present after load.
            var Lst_Critere = ((ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex]);
            var Lst_Comparaison = ((ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex]);

            // Stays empty if the criterion key matches no case, which yields a count of zero and a
            // disabled button.
            var Temp_Lst_Resultat = new List<Donneurs_Ordres_Lorralor_Etranger>() { };

            switch (Lst_Critere.Value)
            {
                case "DT_CREATION":
                    Temp_Lst_Resultat = Rechercher_Par_Dt_Creation(Lst_Comparaison.Value);
                    break;
                case "CD_PROTOCOLAIRE":
                    Temp_Lst_Resultat = Rechercher_Par_Num_Code_Protocolaire(Lst_Comparaison.Value);
                    break;
                case "CD_APPLICATION":
                    Temp_Lst_Resultat = Rechercher_Par_Num_Code_Application(Lst_Comparaison.Value);
                    break;
                case "NUM_REF_FICHIER":
                    Temp_Lst_Resultat = Rechercher_Par_Num_Reference_Fichier(Lst_Comparaison.Value);
                    break;
                case "NUM_IDENT_REMETTANT":
                    Temp_Lst_Resultat = Rechercher_Par_Num_Identif_Remettant(Lst_Comparaison.Value);
                    break;
                case "NUM_IDENT_DONNEUR_ORDRE":
                    Temp_Lst_Resultat = Rechercher_Par_Num_Identif_Donneur_Ordres(Lst_Comparaison.Value);
                    break;
            }

            // Binding a List<T> auto-generates one column per public property, which
            // Charger_En_Tete then hides or renames.
            Dgv_Resultat_Recherche.DataSource = Temp_Lst_Resultat;
            // The count shown comes from the grid's rows, while the button state below depends on
            // the list's count.
            l_Val_Nbr_Donneurs_Ordres.Text = Dgv_Resultat_Recherche.RowCount.ToString();
            if (Temp_Lst_Resultat.Count > 0)
            {
                Charger_En_Tete();
                // B_Aller_Vers stays disabled after an empty search, so its handler only runs when
                // a result row can be current.
                B_Aller_Vers.Enabled = true;
            }
            else
                B_Aller_Vers.Enabled = false;
        }

        private List<Donneurs_Ordres_Lorralor_Etranger> Rechercher_Par_Dt_Creation(string Operateur_Comparaison)
        {
            var Lst_Resultat = new List<Donneurs_Ordres_Lorralor_Etranger>();
            // Empty boxes leave DateTime.MinValue as the bound. With "=" and an empty first box,
            // only entries dated DateTime.MinValue match. For a range with an empty second box,
            // the test becomes ">= first and <= DateTime.MinValue", which matches nothing unless
            // both bounds are DateTime.MinValue.
            DateTime Critere_1 = DateTime.MinValue;
            DateTime Critere_2 = DateTime.MinValue;
            try
            {
                if (Txt_Critere_1.Text != "")
                {
                    // DateTime.Parse reads the text in the current culture's date order, and a
                    // date typed without a time parses to midnight.
                    Critere_1 = DateTime.Parse(Txt_Critere_1.Text);
                }
                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "")
                {
                    // The second box is read only for a range, so any text left in it while hidden
                    // is ignored.
                    Critere_2 = DateTime.Parse(Txt_Critere_2.Text);
                }
            }
            catch
            {
                // A parse failure shows the message and ends the search with no result.
                MessageBox.Show(Msg.GetMessage(Langue, "DT_KO"));
                return Lst_Resultat;
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    // "=" compares the full DateTime, so a stored value with a time of day other
                    // than midnight never equals a date typed without a time.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation == Critere_1);
                    break;
                case ">":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation > Critere_1);
                    break;
                case ">=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation >= Critere_1);
                    break;
                case "<":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation < Critere_1);
                    break;
                case "<=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation <= Critere_1);
                    break;
                case "compris_entre":
                    // Both bounds are inclusive, and a first bound later than the second yields an
                    // empty list.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => (d.Date_Creation >= Critere_1 && d.Date_Creation <= Critere_2));
                    break;
            }

            return Lst_Resultat;
        }

        private List<Donneurs_Ordres_Lorralor_Etranger> Rechercher_Par_Num_Code_Protocolaire(string Operateur_Comparaison)
        {
            var Lst_Resultat = new List<Donneurs_Ordres_Lorralor_Etranger>();
            try
            {
                // An empty box is written back into the text box as "0", so the user sees 0
                // afterwards and the next search starts from it. Txt_Critere_2 is checked only for
                // a range; hidden, it keeps any text it had.
                if (Txt_Critere_1.Text.Trim() == "")
                    Txt_Critere_1.Text = "0";
                if (Txt_Critere_2.Text.Trim() == "")
                    Txt_Critere_2.Text = "0";

                // The double.Parse results are discarded. These calls only check the text, sending
                // bad input to the catch before the switch, which has no try of its own. Each dot
                // becomes a comma first, so "12.5" is parsed as "12,5".
                double.Parse(Txt_Critere_1.Text.Replace(".", ","));
                if (Operateur_Comparaison == "compris_entre")
                    double.Parse(Txt_Critere_2.Text.Replace(".", ","));
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"));
                return Lst_Resultat;
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    // decimal.Parse runs inside the predicate once per list entry, on the same
                    // comma-converted text that passed the check above.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Code_Protocolaire == decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Code_Protocolaire > decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Code_Protocolaire >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Code_Protocolaire < decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Code_Protocolaire <= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "compris_entre":
                    // The range is inclusive. For example, "10" in the first box and an empty
                    // second box turns the second into "0", so the test is ">= 10 and <= 0" and
                    // nothing matches.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Code_Protocolaire >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")) && d.Num_Code_Protocolaire <= decimal.Parse(Txt_Critere_2.Text.Replace(".", ",")));
                    break;
            }

            return Lst_Resultat;
        }

        /// <summary>
        /// Uses the same checks and defaults as Rechercher_Par_Num_Code_Protocolaire, applied to
        /// Code_Application. An empty first box becomes "0", so "=" then keeps entries whose code
        /// is 0.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor_Etranger> Rechercher_Par_Num_Code_Application(string Operateur_Comparaison)
        {
            var Lst_Resultat = new List<Donneurs_Ordres_Lorralor_Etranger>();
            try
            {
                if (Txt_Critere_1.Text.Trim() == "")
                    Txt_Critere_1.Text = "0";
                if (Txt_Critere_2.Text.Trim() == "")
                    Txt_Critere_2.Text = "0";

                double.Parse(Txt_Critere_1.Text.Replace(".", ","));
                if (Operateur_Comparaison == "compris_entre")
                    double.Parse(Txt_Critere_2.Text.Replace(".", ","));
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"));
                return Lst_Resultat;
            }

            // An operator value with no case leaves the empty list created at the start.
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Code_Application == decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Code_Application > decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Code_Application >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Code_Application < decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Code_Application <= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "compris_entre":
                    // Both bounds are inclusive, and each is re-parsed for every entry.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Code_Application >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")) && d.Code_Application <= decimal.Parse(Txt_Critere_2.Text.Replace(".", ",")));
                    break;
            }

            return Lst_Resultat;
        }

        private List<Donneurs_Ordres_Lorralor_Etranger> Rechercher_Par_Num_Reference_Fichier(string Operateur_Comparaison)
        {
            var Lst_Resultat = new List<Donneurs_Ordres_Lorralor_Etranger>();
            string Critere_1 = "";
            string Critere_2 = "";
            // Upper-casing both the box and each stored reference makes the comparisons below
            // ignore letter case. No parsing is done, so this criterion never shows an error
            // message.
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            if (Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    // With an empty first box, "=" keeps only entries whose reference is empty.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Reference_Fichier.ToUpper() == Critere_1);
                    break;
                case ">":
                    // CompareTo orders strings with current-culture rules, not by number. "9"
                    // sorts after "10" because "9" comes after "1" at the first character.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Reference_Fichier.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Reference_Fichier.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Reference_Fichier.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Reference_Fichier.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    // IndexOf returns 0 for an empty search string, so "contient" with an empty
                    // first box keeps every entry.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Reference_Fichier.ToUpper().IndexOf(Critere_1) >= 0);
                    break;
            }

            return Lst_Resultat;
        }

        /// <summary>
        /// Uses the same checks and defaults as the other numeric searches, here on
        /// Num_Identification_Remettant.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor_Etranger> Rechercher_Par_Num_Identif_Remettant(string Operateur_Comparaison)
        {
             var Lst_Resultat = new List<Donneurs_Ordres_Lorralor_Etranger>();
            try
            {
                if (Txt_Critere_1.Text.Trim() == "")
                    Txt_Critere_1.Text = "0";
                if (Txt_Critere_2.Text.Trim() == "")
                    Txt_Critere_2.Text = "0";

                double.Parse(Txt_Critere_1.Text.Replace(".", ","));
                if (Operateur_Comparaison == "compris_entre")
                    double.Parse(Txt_Critere_2.Text.Replace(".", ","));
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"));
                return Lst_Resultat;
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Remettant == decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Remettant > decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Remettant >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Remettant < decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Remettant <= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "compris_entre":
                    // A range that keeps a single identifier needs the same value in both boxes,
                    // since both bounds are inclusive.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Remettant >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")) && d.Num_Identification_Remettant <= decimal.Parse(Txt_Critere_2.Text.Replace(".", ",")));
                    break;
            }

            return Lst_Resultat;
        }

        /// <summary>
        /// Uses the same checks and defaults as the other numeric searches, here on
        /// Num_Identification_Donneur_Ordres.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor_Etranger> Rechercher_Par_Num_Identif_Donneur_Ordres(string Operateur_Comparaison)
        {
            var Lst_Resultat = new List<Donneurs_Ordres_Lorralor_Etranger>();
            try
            {
                if (Txt_Critere_1.Text.Trim() == "")
                    Txt_Critere_1.Text = "0";
                if (Txt_Critere_2.Text.Trim() == "")
                    Txt_Critere_2.Text = "0";

                double.Parse(Txt_Critere_1.Text.Replace(".", ","));
                if (Operateur_Comparaison == "compris_entre")
                    double.Parse(Txt_Critere_2.Text.Replace(".", ","));
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"));
                return Lst_Resultat;
            }

            // As in the other searches, an operator value with no case returns the empty list
            // built at the start.
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Donneur_Ordres == decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Donneur_Ordres > decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Donneur_Ordres >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Donneur_Ordres < decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<=":
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Donneur_Ordres <= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "compris_entre":
                    // For example, "100" and "200" keep identifiers from 100 through 200
                    // inclusive, while a first bound above the second keeps none.
                    Lst_Resultat = Lst_Donneurs_Ordres.FindAll(d => d.Num_Identification_Donneur_Ordres >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")) && d.Num_Identification_Donneur_Ordres <= decimal.Parse(Txt_Critere_2.Text.Replace(".", ",")));
                    break;
            }

            return Lst_Resultat;
        }
    }
}
