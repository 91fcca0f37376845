namespace Tools
{
    /// <summary>
    /// Données de contrôle d'un lot Lorralor étranger (enregistrement 9), une ligne de la grille
    /// Dgv_Donnees_Controle de Frm_Lorralor_Etranger.
    /// </summary>
    public class Donnees_Controles_Lorralor_Etranger
    {
        public int Nbr_Ordre_Paiement { get; set; }
        public decimal Montant_Total { get; set; }
        public decimal Num_Identification_Remettant { get; set; }
        public string Ref_Fichier_Paiement { get; set; }
    }
}
