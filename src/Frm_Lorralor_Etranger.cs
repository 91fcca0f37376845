using System.Windows.Forms;

namespace Tools
{
    public class Frm_Lorralor_Etranger : Form
    {
        public string Langue;
        public string Fichier_Lorralor = "";

        public Frm_Lorralor_Etranger(string Nom_Fichier, string Lng)
        {
            Name = "Frm_Lorralor_Etranger";
            Langue = Lng;
        }

        public void Selectionner_Fichier() { }
        public void Enregistrer_Sous() { }
        public void Sauver_Fichier(string Nom_Fichier, string Origine) { }
        public void Quitter_Fenetre() { Close(); }
        public void Changer_Langue(string Lng) { Langue = Lng; }
        public void Effacer_Donneurs_Ordres_Selectionnes(bool Sans_Avertissement) { }
        public void Effacer_Beneficiaires_Selectionnes() { }
        public void Exporter_Donneur_Ordres() { }
        public void Afficher_Rapport() { }
    }
}
