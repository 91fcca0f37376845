/*
 * Searches the Donneurs_Ordres_Lorralor records shown by the open Frm_Lorralor window and lets the
 * user jump to one of them there. The constructor finds that window and copies its language. Load
 * then localises the captions and fills the criterion combo, whose change refills the operator
 * combo, which in turn shows or hides the second value box. B_Chercher_Click reads the list behind
 * the main grid, passes the operator key to one Rechercher_Par_ method chosen by the criterion
 * key, binds the filtered list to the result grid and enables the jump button. B_Aller_Vers_Click
 * reads the hidden No_Ligne of the chosen result row, selects that row in the main grid and closes
 * this form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Tools
{
  public partial class Search_Donneus_Ordres_Lorralor : Form
    {
        /// <summary>
        /// This placeholder is replaced in the constructor by the open form named "Frm_Lorralor" when
        /// one exists. The searches, the language and the jump back all go through this field.
        /// </summary>
        private Frm_Lorralor Frm_Lorralor = new Frm_Lorralor("", "");
        /// <summary>
        /// Reassigned on every search to the list behind the main grid. Each Rechercher_Par_ method
        /// filters it with FindAll, which builds a new list and leaves this one unchanged, so the
        /// main grid's records are never altered by a search.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Lst_Donneurs_Ordres = new List<Donneurs_Ordres_Lorralor>();
        /// <summary>
        /// Rebuilt on every search only to reach the main grid's data source. It is not bound to
        /// any control on this form.
        /// </summary>
        private BindingSource Binding_S = new BindingSource();
        /// <summary>
        /// Supplies every localised text here, looked up by key and language through GetMessage.
        /// </summary>
        private Message Msg = new Message();
        /// <summary>
        /// Stays empty when no Frm_Lorralor is open. Otherwise it is copied once in the
        /// constructor, so a language change made later in the main window is not seen by this
        /// form.
        /// </summary>
        private string Langue = "";
      

        public Search_Donneus_Ordres_Lorralor()
        {
            
            // Must run first so that the controls exist before anything reads or fills them.
            this.InitializeComponent();
            // Each open form is matched by its Name. If several forms carry that name, the last
            // one in Application.OpenForms wins. If none does, the field keeps the Frm_Lorralor
            // built in its initializer and Langue stays empty.
            foreach (Form currentOpenForm in Application.OpenForms)
            {
                string name = currentOpenForm.Name;
                switch (name)
                {
                    case "Frm_Lorralor":
                        this.Frm_Lorralor = (Frm_Lorralor)currentOpenForm;
                        Langue = this.Frm_Lorralor.Langue;
                        break;
                }
            }
            // Places the dialog in the middle of the screen before it is first shown.
            CenterToScreen();
          }
        /// <summary>
        /// Labels and combo items are built here rather than in the constructor so that Langue,
        /// read from the open Frm_Lorralor in the constructor, is already set.
        /// </summary>
        private void Search_Donneus_Ordres_Lorralor_Load(object sender, EventArgs e)
        {
            Initialiser_Control_Ecran();
   
            // A new ToolTip is built on each Load. The delays are in milliseconds: a tip appears
            // after 1 second, stays for 5 seconds, and takes 0.5 second to reappear when moving
            // between controls. ShowAlways lets tips show even when the form is not active.
            ToolTip Tt = new ToolTip();
            Tt.AutoPopDelay = 5000;
            Tt.InitialDelay = 1000;
            Tt.ReshowDelay = 500;
            Tt.ShowAlways = true;
            Tt.SetToolTip(B_Chercher, Msg.GetMessage(Langue,"RECHERCHER")); 
            Tt.SetToolTip(B_Aller_Vers, Msg.GetMessage(Langue, "ALLER_VERS"));
         
        }
        private void Initialiser_Control_Ecran()
        {
            // The window title, both group captions and the word between the two value boxes are
            // all looked up by key in the current language.
            this.Text = Msg.GetMessage(Langue, "RECH_DONNEURS_ORDRES");
            Gb_Criteres_Recherche.Text = Msg.GetMessage(Langue, "CRITERE_RECHERCHE");
            Gb_Resultat.Text = Msg.GetMessage(Langue, "DONNER_ORDRE_TROUVE");
            l_et.Text= Msg.GetMessage(Langue, "ET");
            // Each item pairs a localised caption, which the combo shows through
            // ListItem.ToString, with a fixed key. Cb_Criteres_SelectedIndexChanged and
            // B_Chercher_Click both switch on that key, so it must stay spelled the same in all
            // three places.
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "OBJ_PAIEMENT"), "obj_paiement"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "DT_CREATION"), "dt_creation"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "DT_EXECUTION_DEMANDEE"), "dt_execution"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "CPT_DONNEURS_ORDRES"), "cpt_donneur_ordre"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "INSTITU_FIN"), "institu_fin"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "NOM"), "nom"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "CODE_POSTAL"), "cd_postal"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "LOCALITE"), "localite"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "NUM_IMMATRICULATION"), "num_immatriculation"));
            // Setting the index after every item is in raises Cb_Criteres_SelectedIndexChanged.
            // That fills Cb_Comparaison for the first key, selects '=' and hides the second box.
            // Without this line the operator combo would stay empty, and B_Chercher_Click would
            // index it with -1.
            Cb_Criteres.SelectedIndex = 0;
            
            // The header colours set next only show because the grid's visual header styles are
            // turned off first.
            Dgv_Resultat_Recherche.EnableHeadersVisualStyles = false;
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Dgv_Resultat_Recherche.BorderStyle = BorderStyle.Fixed3D;
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
            // The count caption is localised here, and its value label is filled after each
            // search.
            l_Nbr_Donneurs_Ordres.Text= Msg.GetMessage(Langue, "NBR_DONNEURS_ORDRES");
            



        }
        /// <summary>
        /// Used for the numeric and date keys: the five relational operators plus an inclusive
        /// range, whose localised caption sits over the fixed key compris_entre. Clearing first
        /// keeps operators from piling up on each criterion change. Selecting index 0 resets the
        /// choice to '=', which also hides the second box.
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
        /// Used for the text keys: the same five operators plus a localised 'contains' over the key
        /// contient, with no range. The second box therefore stays hidden while one of these keys
        /// is chosen.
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
        private void Cb_Comparaison_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.ListItem Element=new System.Web.UI.WebControls.ListItem();
           
            // The cast holds because both fill methods add only ListItem objects to
            // Cb_Comparaison.
            Element = (System.Web.UI.WebControls.ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            //Affichage texte 2
            if ((string)Element.Value == "compris_entre")
            {
                Txt_Critere_2.Visible = true;
                l_et.Visible = true;
            }
            else
            {
                Txt_Critere_2.Visible = false;
                l_et.Visible = false;
            }
            //fin affichage texte 2
        }
        /// <summary>
        /// Cancelling every edit means the values in the result grid cannot be changed from this
        /// form.
        /// </summary>
        private void Dgv_Resultat_Recherche_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = true;

        }
        /// <summary>
        /// A click on any cell selects the whole current row, which is the row B_Aller_Vers_Click
        /// reads.
        /// </summary>
        private void Dgv_Resultat_Recherche_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Dgv_Resultat_Recherche.CurrentRow != null)
                Dgv_Resultat_Recherche.CurrentRow.Selected = true;
        }
        /// <summary>
        /// The button is enabled only after a search returned rows, so the result grid has a
        /// current row to read.
        /// </summary>
        private void B_Aller_Vers_Click(object sender, EventArgs e)
        {           
            // No_Ligne is a hidden property of each record. Its value is used as the row index in
            // the main grid, so it must equal the record's position there. For example, a result
            // with No_Ligne 42 scrolls the main grid until row 42 is at the top, makes its first
            // cell current and selects it.
            int No_Ligne = int.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells["No_Ligne"].Value.ToString());
            this.Frm_Lorralor.Dgv_Donneurs_Odres.FirstDisplayedScrollingRowIndex = No_Ligne;
            this.Frm_Lorralor.Dgv_Donneurs_Odres.CurrentCell = this.Frm_Lorralor.Dgv_Donneurs_Odres.Rows[No_Ligne].Cells[0];
            this.Frm_Lorralor.Dgv_Donneurs_Odres.Rows[No_Ligne].Selected = true;
            this.Frm_Lorralor.Dgv_Donneurs_Odres.Refresh();
   
            // Closing after the jump leaves the user on the main grid with the record selected.
            this.Close();
        }
        private void B_Quitter_Click(object sender, EventArgs e)
        {
            
            // Closes without touching the main grid or its selection.
            this.Close();
        }



        
        
        /// <summary>
        /// This looks up the columns the grid generated from the properties of Donneurs_Ordres_Lorralor.
        /// It must run after DataSource is set, and each name here must match a property name, or
        /// the lookup returns null.
        /// </summary>
        private void Charger_En_Tete()
        {
            // These six columns are hidden from view, but the properties stay on each record.
            Dgv_Resultat_Recherche.Columns["Id_Donneur_Ordres"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Identifiant"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Inter_Banquaire"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Zone_Reservee"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Code_Version"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Zero"].Visible = false;

            // Header texts reuse the message keys of the criterion combo, so each column and its
            // criterion read the same in every language.
            Dgv_Resultat_Recherche.Columns["Objet_Paiement"].HeaderText = Msg.GetMessage(Langue, "OBJ_PAIEMENT");
            Dgv_Resultat_Recherche.Columns["Objet_Paiement"].Width = 40;

            Dgv_Resultat_Recherche.Columns["Date_Creation"].HeaderText = Msg.GetMessage(Langue, "DT_CREATION");
            Dgv_Resultat_Recherche.Columns["Date_Creation"].Width = 75;

            Dgv_Resultat_Recherche.Columns["Code_Application"].HeaderText = Msg.GetMessage(Langue, "APPL");
            Dgv_Resultat_Recherche.Columns["Code_Application"].Width = 30;

            Dgv_Resultat_Recherche.Columns["Date_Execution"].HeaderText = Msg.GetMessage(Langue, "DT_EXECUTION_DEMANDEE");
            Dgv_Resultat_Recherche.Columns["Date_Execution"].Width = 75;
            // In a custom format the slash is replaced by the current culture's date separator.
            // Date_Creation gets no format here and shows in the default form.
            Dgv_Resultat_Recherche.Columns["Date_Execution"].DefaultCellStyle.Format = "dd/MM/yyyy";

            // This header is fixed text and is not localised.
            Dgv_Resultat_Recherche.Columns["Double"].HeaderText = "Dbl";
            Dgv_Resultat_Recherche.Columns["Double"].Width = 30;

            Dgv_Resultat_Recherche.Columns["No_Cpt_Donneur_Ordre"].HeaderText = Msg.GetMessage(Langue, "CPT_DONNEURS_ORDRES");

            Dgv_Resultat_Recherche.Columns["No_Code_Institution_Financiere"].HeaderText = Msg.GetMessage(Langue, "INSTITU_FIN");
            Dgv_Resultat_Recherche.Columns["No_Code_Institution_Financiere"].Width = 55;

            Dgv_Resultat_Recherche.Columns["Nom_Donneur_Ordre"].HeaderText = Msg.GetMessage(Langue, "NOM");

            Dgv_Resultat_Recherche.Columns["Adr_Donneur_Ordre"].HeaderText = Msg.GetMessage(Langue, "ADRESSE");

            Dgv_Resultat_Recherche.Columns["Code_Postal_Donneur_Ordre"].HeaderText = Msg.GetMessage(Langue, "CODE_POSTAL");
            Dgv_Resultat_Recherche.Columns["Code_Postal_Donneur_Ordre"].Width = 37;
            
            Dgv_Resultat_Recherche.Columns["Localite_Donneur_Ordre"].HeaderText = Msg.GetMessage(Langue, "LOCALITE");

            Dgv_Resultat_Recherche.Columns["Langue_Donneur_Ordre"].HeaderText = Msg.GetMessage(Langue, "LANGUE");
            Dgv_Resultat_Recherche.Columns["Langue_Donneur_Ordre"].Width = 45;

            Dgv_Resultat_Recherche.Columns["No_Immatriculation"].HeaderText = Msg.GetMessage(Langue, "NUM_IMMATRICULATION");
            Dgv_Resultat_Recherche.Columns["No_Immatriculation"].Width = 80;

            // Twelve digit placeholders split 3-7-2. For example, 123456789012 shows as
            // 123-4567890-12, and 4567890 is padded to 000-0045678-90.
            Dgv_Resultat_Recherche.Columns["No_Cpt_Donneur_Ordre"].DefaultCellStyle.Format = "000-0000000-00";

            // No_Ligne must stay in the grid, hidden, because B_Aller_Vers_Click reads it by
            // column name.
            Dgv_Resultat_Recherche.Columns["No_Ligne"].Visible = false;
        }

        private void Cb_Criteres_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.ListItem Element = (System.Web.UI.WebControls.ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];
            // The numeric and date keys get the range operator, and the text keys get 'contains'.
            // A key with no case here leaves Cb_Comparaison as it was.
            switch (Element.Value)
            {
                case "obj_paiement":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "dt_creation":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "dt_execution":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "cpt_donneur_ordre":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "institu_fin":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "nom":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "adresse":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "cd_postal":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "localite":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "num_immatriculation":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
            
            }
        }

        private void B_Chercher_Click(object sender, EventArgs e)
        {

            // A fresh BindingSource on each click picks up whatever the main grid is bound to now.
            // A search therefore sees records added to or removed from that list since the last
            // search.
            Binding_S = new BindingSource();
            Binding_S.DataSource = this.Frm_Lorralor.Dgv_Donneurs_Odres.DataSource;
            // This requires the main grid's DataSource to be a BindingSource over a
            // List<Donneurs_Ordres_Lorralor>. The searches filter that underlying list, not the rows
            // the grid is showing.
            Lst_Donneurs_Ordres = ((BindingSource)Binding_S.DataSource).DataSource as List<Donneurs_Ordres_Lorralor>;

            // Only the Value keys of the two combos decide the search, never their localised
            // captions, so the dispatch works the same in every language.
            System.Web.UI.WebControls.ListItem Element_Critere = (System.Web.UI.WebControls.ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];
            System.Web.UI.WebControls.ListItem Element_Comparaison = (System.Web.UI.WebControls.ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();


            // Each key added in Initialiser_Control_Ecran has a case here. A key without a case
            // leaves the empty list, which binds as no rows.
            switch (Element_Critere.Value)
            {
                case "obj_paiement":
                    Lst_Result_Recherche = Rechercher_Par_Obj_Paiement(Element_Comparaison.Value);
                    break;
                case "dt_creation":
                    Lst_Result_Recherche = Rechercher_Par_Dt_Creation(Element_Comparaison.Value);
                    break;
                case "dt_execution":
                    Lst_Result_Recherche = Rechercher_Par_Dt_Execution(Element_Comparaison.Value);
                    break;
                case "cpt_donneur_ordre":
                    Lst_Result_Recherche = Rechercher_Par_No_Cpte(Element_Comparaison.Value);
                    break;
                case "institu_fin":
                    Lst_Result_Recherche = Rechercher_Par_No_Institution_Financiere(Element_Comparaison.Value);
                    break;
                case "nom":
                    Lst_Result_Recherche = Rechercher_Par_Name(Element_Comparaison.Value);
                    break;
                case "adresse":
                    Lst_Result_Recherche = Rechercher_Par_Adresse(Element_Comparaison.Value);
                    break;
                case "cd_postal":
                    Lst_Result_Recherche = Rechercher_Par_Code_Postal(Element_Comparaison.Value);
                    break;
                case "localite":
                    Lst_Result_Recherche = Rechercher_Par_Code_localite(Element_Comparaison.Value);
                    break;
                case "num_immatriculation":
                    Lst_Result_Recherche = Rechercher_Par_Num_Matriculation(Element_Comparaison.Value);
                    break;

            }


            // Binding a List directly makes the grid generate one column per public property of
            // Donneurs_Ordres_Lorralor. Charger_En_Tete then renames, sizes and hides those
            // columns by property name.
            this.Dgv_Resultat_Recherche.DataSource = Lst_Result_Recherche;
            l_Val_Nbr_Donneurs_Ordres.Text=Dgv_Resultat_Recherche.RowCount.ToString();
            // Headers are adjusted only when there are results. An empty result also disables the
            // jump, since there is no row to go to.
            if (Lst_Result_Recherche.Count > 0)
            {
                Charger_En_Tete();
                B_Aller_Vers.Enabled = true;
            }
            else
            {
                B_Aller_Vers.Enabled = false;
            }
        }
        /// <summary>
        /// Empty boxes leave both bounds at 0. A non-numeric entry shows a message and ends the
        /// search with no result. A range includes both ends; for example, 10 and 20 match 10
        /// through 20. If the first bound is above the second, nothing matches.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_Obj_Paiement(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            long Critere_1 = 0; long Critere_2 = 0;
          
            try
            {
                if (Txt_Critere_1.Text != "") { Critere_1 = long.Parse(Txt_Critere_1.Text); }
                // The second box is read only for a range, so leftover text in it cannot cause a
                // parse error for the other operators.
                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "") { Critere_2 = long.Parse(Txt_Critere_2.Text); }

            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_DONNEE_INVALIDE"));
                return Lst_Result_Recherche;
            }
            // FindAll keeps the order of the main list, so results appear in the same relative
            // order as in the main grid.
            switch (Operateur_Comparaison)
            {

                case "=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Objet_Paiement == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Objet_Paiement > Critere_1);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Objet_Paiement >= Critere_1);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Objet_Paiement < Critere_1);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Objet_Paiement <= Critere_1);
                    break;
                case "compris_entre":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Objet_Paiement >= Critere_1 && d.Objet_Paiement <= Critere_2);
                    break;

            }

            return Lst_Result_Recherche;
        }

        /// <summary>
        /// Follows the same steps as the payment search, but with DateTime.Parse, which reads the
        /// text in the current culture. An empty first box leaves DateTime.MinValue, so '&gt;='
        /// with nothing typed matches every record.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_Dt_Creation(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            DateTime Critere_1 = DateTime.MinValue;
            DateTime Critere_2 = DateTime.MinValue;
   
            try
            {
                if (Txt_Critere_1.Text != "") { Critere_1 = DateTime.Parse(Txt_Critere_1.Text); }
                // For a range with the second box empty, the upper bound stays MinValue, so no
                // record dated after MinValue can match.
                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "") { Critere_2 = DateTime.Parse(Txt_Critere_2.Text); }

            }
            catch
            {
                // Any parse failure shows this one message and returns the empty list, and the
                // grid then shows no rows.
                MessageBox.Show(Msg.GetMessage(Langue, "DT_KO"));
                return Lst_Result_Recherche;
            }
            switch (Operateur_Comparaison)
            {

                case "=":
                    // '=' compares the full date and time. A typed date with no time parses to
                    // midnight, so it matches only records stamped exactly at midnight on that
                    // day.
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation > Critere_1);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation >= Critere_1);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation < Critere_1);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation <= Critere_1);
                    break;
                case "compris_entre":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Creation >= Critere_1 && d.Date_Creation <= Critere_2);
                    break;

            }

            return Lst_Result_Recherche;
        }
        /// <summary>
        /// Mirrors the creation-date search on Date_Execution, with the same parsing, empty-box
        /// defaults and DT_KO message.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_Dt_Execution(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            DateTime Critere_1 = DateTime.MinValue;
            DateTime Critere_2 = DateTime.MinValue;

            try
            {
                if (Txt_Critere_1.Text != "") { Critere_1 = DateTime.Parse(Txt_Critere_1.Text); }
                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "") { Critere_2 = DateTime.Parse(Txt_Critere_2.Text); }

            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "DT_KO"));
                return Lst_Result_Recherche;
            }
            switch (Operateur_Comparaison)
            {

                case "=":
                    // The grid shows this value as dd/MM/yyyy, but the comparison here still
                    // includes any time part.
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Execution == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Execution > Critere_1);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Execution >= Critere_1);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Execution < Critere_1);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Execution <= Critere_1);
                    break;
                case "compris_entre":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Date_Execution >= Critere_1 && d.Date_Execution <= Critere_2);
                    break;

            }

            return Lst_Result_Recherche;
        }


        /// <summary>
        /// Account numbers are searched as whole long values, so only digits are accepted. Typing
        /// the displayed dashes, as in 123-4567890-12, fails long.Parse and shows the NO_CPT_KO
        /// message.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_No_Cpte(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            long Critere_1 = 0; long Critere_2 = 0;
            
            try
            {
                if (Txt_Critere_1.Text != "") { Critere_1 = long.Parse(Txt_Critere_1.Text); }
                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "") { Critere_2 = long.Parse(Txt_Critere_2.Text); }

            }
            catch
            {

                MessageBox.Show(Msg.GetMessage(Langue, "NO_CPT_KO"));
                return Lst_Result_Recherche;
            }
            switch (Operateur_Comparaison)
            {

                case "=":
                    // Typing 123456789012 with '=' finds the record displayed as 123-4567890-12.
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Cpt_Donneur_Ordre == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Cpt_Donneur_Ordre > Critere_1);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Cpt_Donneur_Ordre >= Critere_1);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Cpt_Donneur_Ordre < Critere_1);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Cpt_Donneur_Ordre <= Critere_1);
                    break;
                case "compris_entre":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Cpt_Donneur_Ordre >= Critere_1 && d.No_Cpt_Donneur_Ordre <= Critere_2);
                    break;

            }

            return Lst_Result_Recherche;
        }

        /// <summary>
        /// Institution codes are parsed as int. Text outside the int range, or non-digits, shows
        /// the message and ends the search with no result.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_No_Institution_Financiere(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            int Critere_1 = 0; int Critere_2 = 0;
           
            try
            {
                if (Txt_Critere_1.Text != "") { Critere_1 = int.Parse(Txt_Critere_1.Text); }
                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "") { Critere_2 = int.Parse(Txt_Critere_2.Text); }

            }
            catch
            {

                MessageBox.Show(Msg.GetMessage(Langue, "INSTITU_FIN_KO"));
                return Lst_Result_Recherche;
            }
            switch (Operateur_Comparaison)
            {

                case "=":
                    // With both boxes empty and a range chosen, the bounds are 0 and 0, so only
                    // code 0 matches.
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Code_Institution_Financiere == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Code_Institution_Financiere > Critere_1);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Code_Institution_Financiere >= Critere_1);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Code_Institution_Financiere < Critere_1);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Code_Institution_Financiere <= Critere_1);
                    break;
                case "compris_entre":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Code_Institution_Financiere >= Critere_1 && d.No_Code_Institution_Financiere <= Critere_2);
                    break;

            }

            return Lst_Result_Recherche;
        }
        /// <summary>
        /// Text searches need no parsing, so they never show a message. Both sides are upper-cased
        /// in the current culture, which makes matching case-insensitive; for example, 'dup' with
        /// contient finds 'Dupont'. The relational operators use the culture-sensitive CompareTo,
        /// so '&gt;' with 'M' finds names that sort after M.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_Name(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            string Critere_1 = "";
            string Critere_2 = "";
            
            if (Txt_Critere_1.Text != "") { Critere_1 = Txt_Critere_1.Text.ToUpper(); }
            if (Txt_Critere_2.Text != "") { Critere_2 = Txt_Critere_2.Text.ToUpper(); }

            switch (Operateur_Comparaison)
            {

                case "=":
                    // '=' needs the whole name to match, so an empty box matches only empty names.
                    // contient with an empty box matches every record, because IndexOf of an empty
                    // string returns 0.
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Nom_Donneur_Ordre.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Nom_Donneur_Ordre.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Nom_Donneur_Ordre.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Nom_Donneur_Ordre.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Nom_Donneur_Ordre.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Nom_Donneur_Ordre.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

            }

            return Lst_Result_Recherche;
        }
        /// <summary>
        /// Applies the same case-insensitive text rules as the name search to Adr_Donneur_Ordre.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_Adresse(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            string Critere_1 = "";
            string Critere_2 = "";
   
            if (Txt_Critere_1.Text != "") { Critere_1 = Txt_Critere_1.Text.ToUpper(); }
            if (Txt_Critere_2.Text != "") { Critere_2 = Txt_Critere_2.Text.ToUpper(); }

            switch (Operateur_Comparaison)
            {

                case "=":
                    // The whole address must match, spaces included, after both sides are
                    // upper-cased.
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adr_Donneur_Ordre.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adr_Donneur_Ordre.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adr_Donneur_Ordre.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adr_Donneur_Ordre.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adr_Donneur_Ordre.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Adr_Donneur_Ordre.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

            }

            return Lst_Result_Recherche;
        }
        /// <summary>
        /// Postal codes are compared as text, character by character. For example, '9000' sorts
        /// after '10000' because '9' sorts after '1', so '&gt;' with 5000 finds 9000 but not 10000.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_Code_Postal(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            string Critere_1 = "";
            string Critere_2 = "";
 
            if (Txt_Critere_1.Text != "") { Critere_1 = Txt_Critere_1.Text.ToUpper(); }
            if (Txt_Critere_2.Text != "") { Critere_2 = Txt_Critere_2.Text.ToUpper(); }

            switch (Operateur_Comparaison)
            {

                case "=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Postal_Donneur_Ordre.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Postal_Donneur_Ordre.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Postal_Donneur_Ordre.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Postal_Donneur_Ordre.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Postal_Donneur_Ordre.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    // contient finds partial codes; for example, '10' matches both 1000 and 4100.
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Code_Postal_Donneur_Ordre.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

            }

            return Lst_Result_Recherche;
        }
        /// <summary>
        /// Applies the same case-insensitive text rules as the name search to
        /// Localite_Donneur_Ordre.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_Code_localite(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            string Critere_1 = "";
            string Critere_2 = "";
 
            if (Txt_Critere_1.Text != "") { Critere_1 = Txt_Critere_1.Text.ToUpper(); }
            if (Txt_Critere_2.Text != "") { Critere_2 = Txt_Critere_2.Text.ToUpper(); }

            switch (Operateur_Comparaison)
            {

                case "=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Localite_Donneur_Ordre.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Localite_Donneur_Ordre.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Localite_Donneur_Ordre.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Localite_Donneur_Ordre.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Localite_Donneur_Ordre.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    // An empty first box here matches every record, as in the other text searches.
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.Localite_Donneur_Ordre.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

            }

            return Lst_Result_Recherche;
        }
        /// <summary>
        /// Registration numbers are matched as text after upper-casing, so letters in them match in
        /// either case. For '=', any separators must be typed exactly as they are stored.
        /// </summary>
        private List<Donneurs_Ordres_Lorralor> Rechercher_Par_Num_Matriculation(string Operateur_Comparaison)
        {
            List<Donneurs_Ordres_Lorralor> Lst_Result_Recherche = new List<Donneurs_Ordres_Lorralor>();

            string Critere_1 = "";
            string Critere_2 = "";
  
            if (Txt_Critere_1.Text != "") { Critere_1 = Txt_Critere_1.Text.ToUpper(); }
            if (Txt_Critere_2.Text != "") { Critere_2 = Txt_Critere_2.Text.ToUpper(); }

            switch (Operateur_Comparaison)
            {

                case "=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Immatriculation.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Immatriculation.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Immatriculation.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Immatriculation.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Immatriculation.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    // contient is the only way to find a registration number from part of it, such
                    // as its last digits.
                    Lst_Result_Recherche = Lst_Donneurs_Ordres.FindAll(d => d.No_Immatriculation.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

            }

            return Lst_Result_Recherche;
        }



    
      
    }
}
