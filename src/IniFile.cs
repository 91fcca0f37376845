using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tools
{
    /// <summary>
    /// Fichier de paramètres au format ini ([section] puis clé=valeur). Les lignes sont gardées
    /// dans leur ordre, et Save réécrit le fichier chargé.
    /// </summary>
    public class IniFile
    {
        private string Nom_Fichier = "";
        private List<string> Lignes = new List<string>();

        public void Load(string Fichier)
        {
            Nom_Fichier = Fichier;
            Lignes = new List<string>(File.ReadAllLines(Fichier, Encoding.Default));
        }

        /// <summary>
        /// La valeur de la clé dans la section, "" quand l'une ou l'autre manque.
        /// </summary>
        public string GetValue(string Section, string Cle)
        {
            int i = Trouver_Cle(Section, Cle);
            if (i < 0)
            {
                return "";
            }
            return Lignes[i].Substring(Lignes[i].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Remplace la valeur, ou ajoute la clé à la fin de sa section (créée au besoin).
        /// </summary>
        public void SetValue(string Section, string Cle, string Valeur)
        {
            int i = Trouver_Cle(Section, Cle);
            if (i >= 0)
            {
                Lignes[i] = Cle + "=" + Valeur;
                return;
            }
            int Debut = Lignes.FindIndex(L => L.Trim().Equals("[" + Section + "]", StringComparison.OrdinalIgnoreCase));
            if (Debut < 0)
            {
                Lignes.Add("[" + Section + "]");
                Lignes.Add(Cle + "=" + Valeur);
                return;
            }
            int Fin = Debut + 1;
            while (Fin < Lignes.Count && !Lignes[Fin].Trim().StartsWith("["))
            {
                Fin++;
            }
            Lignes.Insert(Fin, Cle + "=" + Valeur);
        }

        public void Save()
        {
            File.WriteAllLines(Nom_Fichier, Lignes, Encoding.Default);
        }

        private int Trouver_Cle(string Section, string Cle)
        {
            bool Dans_Section = false;
            for (int i = 0; i < Lignes.Count; i++)
            {
                string Ligne = Lignes[i].Trim();
                if (Ligne.StartsWith("["))
                {
                    Dans_Section = Ligne.Equals("[" + Section + "]", StringComparison.OrdinalIgnoreCase);
                }
                else if (Dans_Section && Ligne.IndexOf('=') > 0 &&
                         Ligne.Substring(0, Ligne.IndexOf('=')).Trim().Equals(Cle, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
