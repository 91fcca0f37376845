/*
 * Holds one payment of a foreign Lorralor batch as plain properties, grouped by the record each
 * comes from. It adds one flag per optional record and one computed property that joins the
 * address parts.
 */
using System;

namespace Tools
{
    /// <summary>
    /// Paiement d'un donneur d'ordres Lorralor étranger, une ligne de la grille Dgv_Beneficiaires
    /// de Frm_Lorralor_Etranger. Chaque propriété _TypeNN vient de l'enregistrement NN du paiement;
    /// les enregistrements 04, 06, 07, 10 et 11 sont facultatifs et Type_NN_Existe dit si le
    /// paiement les a.
    /// </summary>
    public class Beneficiaires_Lorralor_Etranger
    {
        public string Reference_Type01 { get; set; }
        public DateTime Date_Execution_Type01 { get; set; }
        public string Indication_Date_Execution_Type01 { get; set; }
        public string Code_Iso_Monnaie_Type01 { get; set; }
        public string Code_Montant_A_Payer_Type01 { get; set; }
        /// <summary>
        /// Amount held as decimal, alongside its ISO currency and its amount code from the same
        /// record 01.
        /// </summary>
        public decimal Montant_A_Payer_Type01 { get; set; }
        public string Code_Iso_Devise_Compte_A_Debiter_Type01 { get; set; }
        public long Num_Compte_A_Debiter_Type01 { get; set; }

        public string Indicateur_Identification_Banque_Type04 { get; set; }
        public string Identification_Banque_Type04 { get; set; }

        public string Indication_Compte_Beneficiaire_Type06 { get; set; }
        public string Num_Compte_Beneficiaire_Type06 { get; set; }
        public string Nom_Beneficaire_Type06 { get; set; }
        public string Adresse_Beneficaire_Type06 { get; set; }
        public string Code_Pays_Type06 { get; set; }

        public string Adresse_Beneficaire_Type07 { get; set; }
        public string Localite_Pays_Type07 { get; set; }
        public string Communication_Type07 { get; set; }

        public string Suite_Communication_Type10 { get; set; }
        public string Code_Mode_Paiement_Type10 { get; set; }
        public string Code_Frais_Type10 { get; set; }
        public string Code_Devise_Compte_Type10 { get; set; }
        public string Num_Compte_Donneur_Ordres_Frais_Type10 { get; set; }
        public string Code_Pays_Beneficiaire_Type10 { get; set; }

        public string Rubrique_Balance_Type11 { get; set; }
        public decimal Montant_Type11 { get; set; }
        public string Justification_Type11 { get; set; }
        public string Accord_Bilateraux_Type11 { get; set; }

        /// <summary>
        /// The flags are independent of the properties: nothing here clears or checks the NN
        /// properties when a flag is false.
        /// </summary>
        public bool Type_04_Existe { get; set; }
        public bool Type_06_Existe { get; set; }
        public bool Type_07_Existe { get; set; }
        public bool Type_10_Existe { get; set; }
        public bool Type_11_Existe { get; set; }

        /// <summary>
        /// Adresses des enregistrements 06 et 07 et localité, séparées par un espace.
        /// </summary>
        public string Adresse_Complete
        {
            // Recomputed on each read and has no setter. string.Join treats null as empty and Trim
            // only cuts the ends, so ("Rue 1", null, "Paris") gives "Rue 1  Paris" with two
            // spaces.
            get { return string.Join(" ", new[] { Adresse_Beneficaire_Type06, Adresse_Beneficaire_Type07, Localite_Pays_Type07 }).Trim(); }
        }

        /// <summary>
        /// These four values are not part of any record 01 to 11 listed above; Id_Donneur_Ordres
        /// ties the payment to its payer.
        /// </summary>
        public int Id_Donneur_Ordres { get; set; }
        public int No_Sequence { get; set; }
        public int No_Ligne { get; set; }
        public int No_Ligne_Donneur_Ordre { get; set; }
    }
}
