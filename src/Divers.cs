using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Tools
{
    /// <summary>
    /// Lectures communes des fichiers et contrôles des comptes.
    /// </summary>
    public class Divers
    {
        // Longueur de l'IBAN de chaque pays (ISO 13616)
        private static readonly Dictionary<string, int> Longueurs_Iban = new Dictionary<string, int>
        {
            {"AD",24},{"AE",23},{"AL",28},{"AT",20},{"AZ",28},{"BA",20},{"BE",16},{"BG",22},{"BH",22},{"BR",29},
            {"CH",21},{"CR",22},{"CY",28},{"CZ",24},{"DE",22},{"DK",18},{"DO",28},{"EE",20},{"ES",24},{"FI",18},
            {"FO",18},{"FR",27},{"GB",22},{"GE",22},{"GI",23},{"GL",18},{"GR",27},{"GT",28},{"HR",21},{"HU",28},
            {"IE",22},{"IL",23},{"IS",26},{"IT",27},{"JO",30},{"KW",30},{"KZ",20},{"LB",28},{"LI",21},{"LT",20},
            {"LU",20},{"LV",21},{"MC",27},{"MD",24},{"ME",22},{"MK",19},{"MR",27},{"MT",31},{"MU",30},{"NL",18},
            {"NO",15},{"PK",24},{"PL",28},{"PS",29},{"PT",25},{"QA",29},{"RO",24},{"RS",22},{"SA",24},{"SE",24},
            {"SI",19},{"SK",24},{"SM",27},{"TN",24},{"TR",26},{"VG",24},{"XK",20}
        };

        /// <summary>
        /// Un donneur d'ordres par PmtInf, numérotés dans l'ordre du fichier.
        /// </summary>
        public List<Donneurs_Ordres> Lire_Donneurs_Ordres(XDocument Fichier, XNamespace NameSp)
        {
            List<Donneurs_Ordres> Liste = new List<Donneurs_Ordres>();
            foreach (XElement P in Fichier.Descendants(NameSp + "PmtInf"))
            {
                Donneurs_Ordres Donneur = new Donneurs_Ordres();
                Donneur.PaymentInformationIdentification = Valeur(P, NameSp, "PmtInfId");
                Donneur.RequestedExecutionDate = Valeur(P, NameSp, "ReqdExctnDt", "Dt");
                Donneur.Iban = Valeur(P, NameSp, "DbtrAcct", "Id", "IBAN");
                Donneur.Bic = Valeur(P, NameSp, "DbtrAgt", "FinInstnId", "BIC");
                Donneur.Name = Valeur(P, NameSp, "Dbtr", "Nm");
                Donneur.No_Unique_Entreprise = Valeur(P, NameSp, "Dbtr", "Id", "OrgId", "Othr", "Id");
                Donneur.Adresse = Adresse(P.Element(NameSp + "Dbtr"), NameSp);
                Donneur.Code_Pays = Valeur(P, NameSp, "Dbtr", "PstlAdr", "Ctry");
                Donneur.NumberOfTransactions = Convert.ToInt64(Valeur(P, NameSp, "NbOfTxs"));
                Donneur.CtrlSum = Convert.ToDouble(Valeur(P, NameSp, "CtrlSum").Replace(".", ","));
                Donneur.InstrPrty = Valeur(P, NameSp, "PmtTpInf", "InstrPrty");
                Donneur.No_Ligne = Liste.Count;
                Liste.Add(Donneur);
            }
            return Liste;
        }

        /// <summary>
        /// Un bénéficiaire par CdtTrfTxInf du donneur d'ordres PmtInfId, qui est à la ligne
        /// No_Ligne_Donneur_Ordre de la grille.
        /// </summary>
        public List<Beneficiaires> Lire_Beneficiaires_Nouvelle_Version(string PmtInfId, XDocument Fichier, XNamespace NameSp, int No_Ligne_Donneur_Ordre)
        {
            List<Beneficiaires> Liste = new List<Beneficiaires>();
            XElement Donneur = Fichier.Descendants(NameSp + "PmtInf").FirstOrDefault(P => Valeur(P, NameSp, "PmtInfId") == PmtInfId);
            if (Donneur == null)
            {
                return Liste;
            }
            foreach (XElement B in Donneur.Elements(NameSp + "CdtTrfTxInf"))
            {
                Beneficiaires Beneficiaire = new Beneficiaires();
                Beneficiaire.EndToEndIdentification = Valeur(B, NameSp, "PmtId", "EndToEndId");
                Beneficiaire.CreditorAccount_Iban = Valeur(B, NameSp, "CdtrAcct", "Id", "IBAN");
                Beneficiaire.Bic = Valeur(B, NameSp, "CdtrAgt", "FinInstnId", "BIC");
                Beneficiaire.Name = Valeur(B, NameSp, "Cdtr", "Nm");
                Beneficiaire.Adresse = Adresse(B.Element(NameSp + "Cdtr"), NameSp);
                Beneficiaire.Code_Pays = Valeur(B, NameSp, "Cdtr", "PstlAdr", "Ctry");
                Beneficiaire.Amount = Convert.ToDouble(Valeur(B, NameSp, "Amt", "InstdAmt").Replace(".", ","));
                Beneficiaire.Categorie_Paiement = Valeur(B, NameSp, "PmtTpInf", "CtgyPurp", "Cd");
                Beneficiaire.No_Ligne = Liste.Count;
                Beneficiaire.PaymentInformationIdentification_Donneurs_Ordres = PmtInfId;
                Beneficiaire.No_Ligne_Donneur_Ordre = No_Ligne_Donneur_Ordre;
                Liste.Add(Beneficiaire);
            }
            return Liste;
        }

        /// <summary>
        /// Contrôle ISO 13616 : pays connu, longueur du pays, puis le reste de la division par 97
        /// du nombre formé en mettant les 4 premiers caractères à la fin (A=10 ... Z=35) vaut 1.
        /// </summary>
        public bool Verifier_IBan(string Iban)
        {
            string No_Iban = Iban.Replace(" ", "").ToUpper();
            int Longueur;
            if (No_Iban.Length < 4 || !Longueurs_Iban.TryGetValue(No_Iban.Substring(0, 2), out Longueur) || No_Iban.Length != Longueur)
            {
                return false;
            }
            string Chiffres = "";
            foreach (char C in No_Iban.Substring(4) + No_Iban.Substring(0, 4))
            {
                if (C >= '0' && C <= '9') Chiffres += C;
                else if (C >= 'A' && C <= 'Z') Chiffres += (C - 'A' + 10).ToString();
                else return false;
            }
            return BigInteger.Parse(Chiffres) % 97 == 1;
        }

        /// <summary>
        /// Compte belge de 12 chiffres : ses deux derniers chiffres sont les dix premiers modulo 97,
        /// 97 quand ce reste est 0. Par exemple 539007547034 : 5390075470 mod 97 = 34.
        /// </summary>
        public bool Verifier_Compte_Belge(long Compte)
        {
            long Controle = Compte / 100 % 97;
            return Compte < 1000000000000 && Compte % 100 == (Controle == 0 ? 97 : Controle);
        }

        /// <summary>
        /// Sous Mono, une grille défilée vers la droite garde sa première colonne affichée quand
        /// ses colonnes sont retirées, et son dessin échoue : la cellule courante est d'abord
        /// ramenée à la première colonne, ce qui la fait revenir au début, puis la grille est vidée.
        /// </summary>
        public static void Vider_Grille(DataGridView Dgv)
        {
            DataGridViewColumn Premiere = Colonnes_Visibles(Dgv).FirstOrDefault();
            if (Dgv.RowCount > 0 && Premiere != null)
            {
                Dgv.CurrentCell = Dgv.Rows[0].Cells[Premiere.Index];
            }
            Dgv.DataSource = null;
        }

        /// <summary>
        /// Sous Mono, la grille convertit le texte tapé avant CellValidating ; un texte qu'elle ne
        /// peut convertir en valeur de la colonne lève DataError, sans message, et garde la cellule
        /// en édition. Ce texte est donné tel quel au contrôle de la colonne (Controle), comme sous
        /// Windows, puis la cellule reprend sa valeur. Vrai quand le contrôle a accepté le texte.
        /// </summary>
        public static bool Controler_Texte_Saisi(object sender, DataGridViewDataErrorEventArgs e, DataGridViewCellValidatingEventHandler Controle)
        {
            DataGridView Dgv = (DataGridView)sender;
            if ((e.Context & DataGridViewDataErrorContexts.Commit) == 0 || Dgv.EditingControl == null)
            {
                return false;
            }
            DataGridViewCellValidatingEventArgs Saisie = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { e.ColumnIndex, e.RowIndex, Dgv.EditingControl.Text }, null);
            Controle(Dgv, Saisie);
            Dgv.CancelEdit();
            return !Saisie.Cancel;
        }

        /// <summary>
        /// Sous Mono, la flèche droite sur la dernière colonne visible passe sur la colonne cachée
        /// qui la suit, et la grille n'a plus de ligne courante. La cellule courante recule alors
        /// d'une colonne visible, et la flèche la ramène sur la dernière, comme sous Windows.
        /// </summary>
        public static void Garder_Derniere_Colonne(object sender, KeyEventArgs e)
        {
            DataGridView Dgv = (DataGridView)sender;
            if (e.KeyData != Keys.Right || Dgv.CurrentCell == null)
            {
                return;
            }
            List<DataGridViewColumn> Visibles = Colonnes_Visibles(Dgv);
            if (Visibles.Count > 1 && Dgv.CurrentCell.OwningColumn == Visibles.Last())
            {
                Dgv.CurrentCell = Dgv.CurrentRow.Cells[Visibles[Visibles.Count - 2].Index];
            }
        }

        /// <summary>
        /// Les colonnes visibles dans l'ordre affiché ; GetFirstColumn et GetLastColumn de Mono
        /// rendent toujours null.
        /// </summary>
        private static List<DataGridViewColumn> Colonnes_Visibles(DataGridView Dgv)
        {
            return Dgv.Columns.Cast<DataGridViewColumn>().Where(C => C.Visible).OrderBy(C => C.DisplayIndex).ToList();
        }

        /// <summary>
        /// Copie profonde de la liste, que le rapport peut modifier sans toucher la grille.
        /// </summary>
        public List<Donneurs_Ordres> Cloner_Liste_Donneurs_Ordres(List<Donneurs_Ordres> Liste)
        {
            return Liste.Select(D => (Donneurs_Ordres)D.Clone()).ToList();
        }

        /// <summary>
        /// La valeur de l'élément au bout du chemin, "" quand il manque.
        /// </summary>
        private static string Valeur(XElement Depart, XNamespace NameSp, params string[] Chemin)
        {
            XElement E = Depart;
            foreach (string Nom in Chemin)
            {
                E = E == null ? null : E.Element(NameSp + Nom);
            }
            return E == null ? "" : E.Value;
        }

        /// <summary>
        /// Les lignes d'adresse (PstlAdr/AdrLine) d'une partie, séparées par un espace.
        /// </summary>
        private static string Adresse(XElement Partie, XNamespace NameSp)
        {
            if (Partie == null || Partie.Element(NameSp + "PstlAdr") == null)
            {
                return "";
            }
            return string.Join(" ", Partie.Element(NameSp + "PstlAdr").Elements(NameSp + "AdrLine").Select(L => L.Value));
        }

        /// <summary>
        /// Un bénéficiaire par élément Beneficiaire (enregistrements 1 et 2) du donneur d'ordres
        /// Lorralor Id_Donneur_Ordres, qui est à la ligne No_Ligne_Donneur_Ordre de la grille.
        /// No_Ligne est la place du bénéficiaire dans son lot. Les enregistrements ont été
        /// contrôlés au chargement du fichier : Langue ne sert qu'à la signature des appelants.
        /// </summary>
        public List<Beneficiaires_Lorralor> Lire_Beneficiaires_Lorralor(XDocument Fichier, XNamespace NameSp, int Id_Donneur_Ordres, int No_Ligne_Donneur_Ordre, string Langue)
        {
            List<Beneficiaires_Lorralor> Liste = new List<Beneficiaires_Lorralor>();
            XElement Donneur = Fichier.Descendants(NameSp + "Donneur_Ordres").FirstOrDefault(D => (int)D.Attribute("Id") == Id_Donneur_Ordres);
            if (Donneur == null)
            {
                return Liste;
            }
            foreach (XElement B in Donneur.Elements(NameSp + "Beneficiaire"))
            {
                Beneficiaires_Lorralor Beneficiaire = new Beneficiaires_Lorralor();
                Beneficiaires_Lorralor.Enregistrement_1.Remplir(B.Element(NameSp + "Enreg_1"), NameSp, Beneficiaire);
                Beneficiaires_Lorralor.Enregistrement_2.Remplir(B.Element(NameSp + "Enreg_2"), NameSp, Beneficiaire);
                Beneficiaire.Id_Donneur_Ordres = Id_Donneur_Ordres;
                Beneficiaire.No_Ligne = Liste.Count;
                Beneficiaire.No_Ligne_Donneur_Ordre = No_Ligne_Donneur_Ordre;
                Liste.Add(Beneficiaire);
            }
            return Liste;
        }
    }
}
