using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Tools
{
    /// <summary>
    /// How a zone writes its value into the line and reads it back.
    /// </summary>
    public enum Type_Zone_Lorralor
    {
        /// <summary>string, left-aligned and padded with blanks; read back without the trailing blanks.</summary>
        Texte,
        /// <summary>Whole number (long), zero-padded on the left.</summary>
        Nombre,
        /// <summary>Amount (decimal) written in cents, zero-padded on the left: 12,50 is "...0001250".</summary>
        Montant,
        /// <summary>Date (DateTime) written ddMMyy.</summary>
        Date
    }

    /// <summary>
    /// One zone of a fixed-width record: its name (the name of the property it fills), its
    /// position (1 = first character of the line), its width and its type. A zone with a
    /// Constante always holds that text, such as the record type in position 1.
    /// </summary>
    public class Zone_Lorralor
    {
        public string Nom;
        public int Position;
        public int Longueur;
        public Type_Zone_Lorralor Type;
        public string Constante;

        public Zone_Lorralor(string Nom, int Position, int Longueur, Type_Zone_Lorralor Type, string Constante = null)
        {
            this.Nom = Nom;
            this.Position = Position;
            this.Longueur = Longueur;
            this.Type = Type;
            this.Constante = Constante;
        }

        /// <summary>
        /// The zone's text as a typed value. Throws FormatException when the text is not of the
        /// zone's type (blanks in a number, a 31st of February, ...).
        /// </summary>
        public object Lire(string Texte)
        {
            switch (Type)
            {
                case Type_Zone_Lorralor.Nombre:
                    return long.Parse(Texte, NumberStyles.None, CultureInfo.InvariantCulture);
                case Type_Zone_Lorralor.Montant:
                    return long.Parse(Texte, NumberStyles.None, CultureInfo.InvariantCulture) / 100m;
                case Type_Zone_Lorralor.Date:
                    return DateTime.ParseExact(Texte, "ddMMyy", CultureInfo.InvariantCulture);
                default:
                    return Texte.TrimEnd(' ');
            }
        }

        /// <summary>
        /// The value as the zone's text, exactly Longueur characters. Throws FormatException when
        /// it does not fit: too long, negative, or not of the zone's type.
        /// </summary>
        public string Ecrire(object Valeur)
        {
            string Texte;
            long Nombre = 0;
            switch (Type)
            {
                case Type_Zone_Lorralor.Nombre:
                    Nombre = Convert.ToInt64(Valeur);
                    Texte = Nombre.ToString(CultureInfo.InvariantCulture).PadLeft(Longueur, '0');
                    break;
                case Type_Zone_Lorralor.Montant:
                    Nombre = (long)Math.Round(Convert.ToDecimal(Valeur) * 100);
                    Texte = Nombre.ToString(CultureInfo.InvariantCulture).PadLeft(Longueur, '0');
                    break;
                case Type_Zone_Lorralor.Date:
                    Texte = ((DateTime)Valeur).ToString("ddMMyy", CultureInfo.InvariantCulture);
                    break;
                default:
                    Texte = (Valeur == null ? "" : Valeur.ToString()).PadRight(Longueur, ' ');
                    break;
            }
            if (Texte.Length != Longueur || Nombre < 0)
            {
                throw new FormatException(Nom + " : " + Texte);
            }
            return Texte;
        }
    }

    /// <summary>
    /// A kind of fixed-width record (one line of a Lorralor file) and the one way its lines are
    /// read and written. In memory a record is an XElement named Nom holding one child per zone,
    /// with the zone's text exactly as in the line, so a line read and written back is unchanged.
    /// Every reading or writing that does not fit throws FormatException; the editors turn it into
    /// the PROB_FICHIER message.
    /// </summary>
    public class Enregistrement_Lorralor
    {
        public string Nom;
        public Zone_Lorralor[] Zones;
        /// <summary>Length of every line of this kind: the end of the last zone.</summary>
        public int Longueur;

        public Enregistrement_Lorralor(string Nom, params Zone_Lorralor[] Zones)
        {
            this.Nom = Nom;
            this.Zones = Zones;
            foreach (Zone_Lorralor Z in Zones)
            {
                Longueur = Math.Max(Longueur, Z.Position + Z.Longueur - 1);
            }
        }

        public Zone_Lorralor Zone(string Nom_Zone)
        {
            return Array.Find(Zones, Z => Z.Nom == Nom_Zone);
        }

        /// <summary>
        /// A line of the file as a record. The line must have the record's length, hold each
        /// Constante and have every zone readable as its type.
        /// </summary>
        public XElement Lire(string Ligne, XNamespace NameSp)
        {
            if (Ligne.Length != Longueur)
            {
                throw new FormatException(Nom + " : " + Ligne.Length + " <> " + Longueur);
            }
            XElement Enregistrement = new XElement(NameSp + Nom);
            foreach (Zone_Lorralor Z in Zones)
            {
                string Texte = Ligne.Substring(Z.Position - 1, Z.Longueur);
                if (Z.Constante != null && Texte != Z.Constante)
                {
                    throw new FormatException(Z.Nom + " : " + Texte);
                }
                Z.Lire(Texte);
                Enregistrement.Add(new XElement(NameSp + Z.Nom, Texte));
            }
            return Enregistrement;
        }

        /// <summary>
        /// The record as its line; a place no zone covers stays blank.
        /// </summary>
        public string Ecrire(XElement Enregistrement, XNamespace NameSp)
        {
            StringBuilder Ligne = new StringBuilder(new string(' ', Longueur));
            foreach (Zone_Lorralor Z in Zones)
            {
                string Texte = Enregistrement.Element(NameSp + Z.Nom).Value;
                if (Texte.Length != Z.Longueur)
                {
                    throw new FormatException(Z.Nom + " : " + Texte);
                }
                Ligne.Remove(Z.Position - 1, Z.Longueur).Insert(Z.Position - 1, Texte);
            }
            return Ligne.ToString();
        }

        /// <summary>
        /// A new record: each Constante, blanks in the texts, zeros elsewhere. The caller then
        /// sets its values through Modifier.
        /// </summary>
        public XElement Creer(XNamespace NameSp)
        {
            XElement Enregistrement = new XElement(NameSp + Nom);
            foreach (Zone_Lorralor Z in Zones)
            {
                Enregistrement.Add(new XElement(NameSp + Z.Nom, Z.Constante ?? new string(Z.Type == Type_Zone_Lorralor.Texte ? ' ' : '0', Z.Longueur)));
            }
            return Enregistrement;
        }

        /// <summary>The typed value of a zone of the record.</summary>
        public object Valeur(XElement Enregistrement, XNamespace NameSp, string Nom_Zone)
        {
            return Zone(Nom_Zone).Lire(Enregistrement.Element(NameSp + Nom_Zone).Value);
        }

        /// <summary>
        /// Writes a value into a zone of the record; throws FormatException, leaving the record
        /// unchanged, when it does not fit.
        /// </summary>
        public void Modifier(XElement Enregistrement, XNamespace NameSp, string Nom_Zone, object Valeur)
        {
            Enregistrement.Element(NameSp + Nom_Zone).SetValue(Zone(Nom_Zone).Ecrire(Valeur));
        }

        /// <summary>
        /// Sets each property of Cible that bears the name of a zone to the zone's typed value
        /// (converted to the property's type: a Nombre zone may fill an int). Zones without such
        /// a property are skipped.
        /// </summary>
        public void Remplir(XElement Enregistrement, XNamespace NameSp, object Cible)
        {
            foreach (Zone_Lorralor Z in Zones)
            {
                var Propriete = Cible.GetType().GetProperty(Z.Nom);
                if (Propriete != null)
                {
                    Propriete.SetValue(Cible, Convert.ChangeType(Valeur(Enregistrement, NameSp, Z.Nom), Propriete.PropertyType, CultureInfo.InvariantCulture), null);
                }
            }
        }

        /// <summary>
        /// The time-stamped name the editors save under, as Tools.Sauver_Fichier makes it: the
        /// name up to an earlier "#" (or without its extension), "#", the stamp yyyyMMdd
        /// Separateur HHmmss, then the extension in lower case. Saving uses "-" beside the file,
        /// Enregistrer sous proposes "_".
        /// For example "C:\P\FOPAI_0823_1#20230101-101010.DAT" becomes "C:\P\FOPAI_0823_1#&lt;now&gt;.dat".
        /// </summary>
        public static string Nom_Horodate(string Nom_Fichier, string Separateur)
        {
            string Nom = Path.GetFileName(Nom_Fichier);
            string Extension = Path.GetExtension(Nom);
            int Diese = Nom.IndexOf('#');
            string Base = Diese > -1 ? Nom.Substring(0, Diese) : Nom.Substring(0, Nom.Length - Extension.Length);
            return Nom_Fichier.Substring(0, Nom_Fichier.Length - Nom.Length) + Base + "#" +
                   DateTime.Now.ToString("yyyyMMdd" + Separateur + "HHmmss", CultureInfo.InvariantCulture) + Extension.ToLower();
        }
    }
}
