/*
 * Holds the payer record of a foreign Lorralor batch as plain properties. It carries no static
 * Enregistrement_Lorralor layout, so nothing in this class ties its properties to zone positions.
 */
using System;

namespace Tools
{
    /// <summary>
    /// Donneur d'ordres d'un fichier Lorralor étranger (enregistrement 0 d'un lot), une ligne de la
    /// grille Dgv_Donneurs_Odres de Frm_Lorralor_Etranger.
    /// </summary>
    public class Donneurs_Ordres_Lorralor_Etranger
    {
        public int Id_Donneur_Ordres { get; set; }
        public DateTime Date_Creation { get; set; }
        /// <summary>
        /// Numeric codes and identifiers are held as decimal rather than as text.
        /// </summary>
        public decimal Num_Code_Protocolaire { get; set; }
        public decimal Code_Application { get; set; }
        public string Num_Reference_Fichier { get; set; }
        public decimal Num_Identification_Remettant { get; set; }
        public decimal Num_Identification_Donneur_Ordres { get; set; }
        public string Duplication { get; set; }
        public string Blanc { get; set; }
        public string Code_Version { get; set; }
        public string Sous_Code_Version { get; set; }
        public string Zone_Reservee_Bilaterale { get; set; }
        public string Code_Globalisation { get; set; }
        public string Blanc2 { get; set; }
        public string Blanc3 { get; set; }
        /// <summary>
        /// Payer's row in the grid Dgv_Donneurs_Odres of Frm_Lorralor_Etranger.
        /// </summary>
        public int No_Ligne { get; set; }
    }
}
