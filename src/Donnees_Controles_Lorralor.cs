namespace Tools
{
    /// <summary>
    /// Données de contrôle (enregistrement 9) qui ferment le lot d'un donneur d'ordres Lorralor,
    /// la ligne de la grille Dgv_Donnees_Controle.
    /// </summary>
    public class Donnees_Controles_Lorralor
    {
        /// <summary>
        /// Enregistrement 9 : nombre d'enregistrements 1, nombre d'enregistrements 1 et 2, total
        /// des montants et total des n° de compte des bénéficiaires (128 caractères).
        /// </summary>
        public static readonly Enregistrement_Lorralor Enregistrement_9 = new Enregistrement_Lorralor("Enreg_9",
            new Zone_Lorralor("Identifiant", 1, 1, Type_Zone_Lorralor.Texte, "9"),
            new Zone_Lorralor("Nbr_Enreg_1", 2, 6, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("Nbr_Enreg_1_Et_2", 8, 6, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("Montant_Total", 14, 15, Type_Zone_Lorralor.Montant),
            new Zone_Lorralor("Total_Num_Compte", 29, 15, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("Blanc", 44, 85, Type_Zone_Lorralor.Texte));

        public int Nbr_Enreg_1 { get; set; }
        public int Nbr_Enreg_1_Et_2 { get; set; }
        public decimal Montant_Total { get; set; }
        public long Total_Num_Compte { get; set; }
    }
}
