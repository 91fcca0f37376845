/*
 * Maps a language code and a message key to fixed user-interface text, with French and Dutch as
 * the only languages. GetMessage upper-cases both arguments, picks a language branch in an outer
 * switch and then the text in an inner switch, and every case returns at once. The class holds no
 * fields and caches nothing, so each call is a plain lookup and calls can come in any order. An
 * unknown language or key does not throw: it returns a marked error string that carries the
 * argument as the caller passed it.
 */
using System;
using System.Windows.Forms;

namespace Tools
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly. It has no
    /// fields and no constructor of its own, so callers create an instance with the default
    /// constructor only to reach GetMessage, and any two instances give the same answers.
    /// </summary>
    class Message
    {
        /// <summary>
        /// Returns the text for id in language, or an error string, and never returns null. Both
        /// arguments must be non-null, because ToUpper is called on each and a null reference
        /// throws NullReferenceException before any lookup. Example: GetMessage("fr", "aide")
        /// upper-cases to FR and AIDE and returns "Aide", while GetMessage("NL", "Aide") returns
        /// "Hulp".
        /// </summary>
        public string GetMessage(string language, string id)
        {
            // Upper-casing makes the language match case-insensitive, so "fr", "Fr" and "FR" all
            // reach the same branch. ToUpper without arguments follows the current culture's
            // casing rules. An empty string upper-cases to an empty string, matches neither label
            // and lands in the outer default.
            switch (language.ToUpper())
            {
                // French branch. Every inner case returns, its default included, so control never
                // reaches the NL label. C# would reject this switch section if any path could fall
                // through.
                case "FR":
                    // The key is upper-cased separately from the language, so keys are
                    // case-insensitive too. All labels here are written in upper case, and a label
                    // with a lower-case letter could never match. Each label must be unique within
                    // this switch, and the compiler rejects duplicates.
                    switch (id.ToUpper())
                    {
                        // Keys are short identifiers rather than the text itself, so the same key
                        // yields the French or the Dutch text depending only on the language
                        // argument.
                        case "AIDE": return ("Aide");

                        case "NO_EMPLOYEUR": return ("N° Employeur");
                        case "NO_EMPLOYEUR_KO": return ("No Employeur incorrect");
                        case "DATE_CREATION": return ("Date création");
                        case "MANDATAIRE": return ("Mandataire");
                        case "NO_UNIQUE_ENTREPRISE": return ("N° unique entreprise");
                        case "EMETTEUR": return ("Emetteur");
                        case "NBR_TRANSACTIONS": return ("Nbr transactions");
                        case "SOMME_CONTROLE": return (" Somme de contrôle");
                        case "MESSAGE": return ("Message");
                        case "DT_EXECUTION_DEMANDEE": return ("Dt exécution demandée");
                        // IBAN and BIC return the same text in both languages, but each key still
                        // needs a case in each branch, or the other language returns the
                        // invalid-message-code text.
                        case "IBAN": return ("Iban");
                        case "BIC": return ("Bic");
                        case "NOM": return ("Nom");
                        case "ADRESSE": return ("Adresse");
                        case "CODE_PAYS": return ("Code Pays");
                        case "IDENTIFIANT": return ("Identifiant");
                        case "MONTANT": return ("Montant");
                        case "CATEGORIE": return ("Catégorie");
                        case "RECH_TOUS_BENEF": return ("Rechercher dans tous les bénéficiaires");
                        case "RECH_BENEF_DONNEUR_ORDRE": return ("Rechercher dans les bénéficiaires du donneur d'ordre courant");
                        case "RECH_DONNEUR_ORDRE": return ("Rechercher dans les donneurs d'ordres");
                        case "EFFACER_DONNEUR_ORDRE": return ("Effacer les donneurs d'ordres sélectionnés");
                        case "EFFACER_BENEF": return ("Effacer les bénéficiaires sélectionnés");
                        case "SAUVER": return ("Sauver");
                        case "RECHERCHER": return ("Rechercher");
                        case "ALLER_VERS": return ("Aller vers");
                        case "CONTIENT": return ("Contient");
                        // The text ends with a space, so anything concatenated after it stays
                        // separated from the last word.
                        case "COMPRIS_ENTRE": return ("Compris entre ");
                        case "DATE_EXECUTION": return ("Date exécution");
                        case "BENEFICIAIRES": return ("Bénéficiaires");
                        case "CRITERE_RECHERCHE": return ("Critères de recherche");
                        case "BENEF_TROUVE": return ("Bénéficiaires trouvés");
                        case "ET": return ("et");
                        // Shares its French text with DONNEURS_ORDRES, but the Dutch branch
                        // returns different text for the two keys, so they cannot be merged
                        // without changing the Dutch output.
                        case "RECH_DONNEURS_ORDRES": return ("Donneurs Ordres");
                        case "DONNEURS_ORDRES": return ("Donneurs Ordres");
                        case "DONNER_ORDRE_TROUVE": return ("Donneurs d'ordres trouvés");
                        case "SEL_FICHIER_XML": return ("Fichier xml en cours de traitement");
                        case "SEL_FICHIER_LORRALOR": return ("Fichier lorralor en cours de traitement");
                        case "EN_TETE": return ("En-tête");
                        case "FICHIER": return ("Fichier");
                        case "OUVRIR": return ("Ouvrir");
                        case "FERMER": return ("Fermer");
                        case "QUITTER": return ("Quitter");
                        case "ACTIONS": return ("Actions");
                        case "RECH_DANS": return ("Rechercher dans");
                        case "TOUS_BENEF": return ("Tous les bénéficiaires");
                        case "TOUS_DONNEURS_ORDRES": return ("Tous les donneurs d'ordres");
                        case "BENEF_DONNEUR_ORDRE_COURANT": return ("Bénéficiaires du donneur d'ordre courant");
                        case "EFFACER": return ("Effacer");
                        case "DONNEUR_ORDRE_COURANT": return ("Donneur ordre courant");
                        case "BENEF_COURANT": return ("Bénéficiaire courant");
                        case "OPTIONS": return ("Options");
                        case "LANGUE": return ("Langue");
                        case "FRANCAIS": return ("Français");
                        case "NEERLANDAIS": return ("Néerlandais");
                        case "NBR_DONNEURS_ORDRES": return ("Nbr donneurs ordres");
                        case "NBR_BENEF": return ("Nbr bénéficiaires");
                        // Ends with a space and no question mark, so the sentence is left open for
                        // text appended after it.
                        case "MSG_EFFACER_DONNEUR_ORDRE": return ("Voulez-vous effacer tous les bénéficiaires du donneurs d'ordres ");
                        case "MSG_EFFACER_BENEF": return ("Voulez-vous effacer le bénéficiaire ");
                        case "SUPPRESSION": return ("Suppression");
                        case "MSG_NO_IBAN_KO": return ("Le n° Iban n'est pas correct, veuillez le ré-introduire");
                        case "IBAN_KO": return ("Iban Incorrect");
                        // The year-month-day pattern named here is only wording, and this method
                        // parses and checks no date. The Dutch text names the same pattern with
                        // Dutch letters, JJJJ-MM-DD.
                        case "MSG_DT_EXECUTION_FORMAT_KO": return ("La date d'exécution n'est pas dans le bon format (AAAA-MM-JJ) ou la date est incorrecte");
                        case "DT_KO": return ("Date Incorrecte");
                        case "MSG_MT_KO": return ("Le montant introduit n'est pas correct");
                        // Returned as plain text. This method shows no dialog and reads no answer.
                        case "MSG_SAVE": return ("Voulez-vous sauvegarder le fichier avant de quitter?");
                        // A file-dialog filter is alternating "description|pattern" pairs. The
                        // number of '|'-separated parts must be even, or setting FileDialog.Filter
                        // throws ArgumentException. Pair order sets the 1-based FilterIndex. Here
                        // there are 4 pairs, so index 1 is Fopai_0823*.*, 2 is Lorralor*.*, 3 is *.csv
                        // and 4 is *.*. Reordering pairs changes what a stored FilterIndex
                        // selects, and the Dutch string must keep the same order.
                        case "FILTRE_FICHIER_LORRALOR": return ("Fichiers LORRALOR (Fopai_0823*.*)|Fopai_0823*.*|Fichiers LORRALOR (Lorralor*.*)|Lorralor*.*|Fichiers CSV (*.csv)|*.csv|All Files (*.*)|*.*");
                        // Save filters leave out "*.*", so the save dialog offers only the listed
                        // name patterns. Index 1 is Fopai_0823*.* and index 2 is Lorralor*.*.
                        case "FILTRE_FICHIER_LORRALOR_SAVE": return ("Fichiers LORRALOR (Fopai_0823*.*)|Fopai_0823*.*|Fichiers LORRALOR (Lorralor*.*)|Lorralor*.*");
                        // The SEPA open filter has 3 pairs in a different order from the LORRALOR
                        // one: index 1 is *.*, index 2 is *.xml and index 3 is *.csv. Because
                        // all-files comes first, a dialog left at FilterIndex 1 lists every file
                        // rather than only XML.
                        case "FILTRE_FICHIER_SEPA": return ("All Files (*.*)|*.*|Fichier Sepa (*.xml)|*.xml|Fichiers CSV (*.csv)|*.csv");
                        // A single pair, so the only FilterIndex is 1 and the save dialog lists
                        // only *.xml files.
                        case "FILTRE_FICHIER_SEPA_SAVE": return ("Fichier Sepa(*.xml)|*.xml");
                        // Three pairs: index 1 is Fopai_0826*.*, index 2 is Lorralor*.* and index
                        // 3 is *.*. Unlike FILTRE_FICHIER_LORRALOR it has no CSV pair, so the same
                        // FilterIndex picks different patterns in the two filters. For example, 3
                        // means *.csv there and *.* here.
                        case "FILTRE_FICHIER_LORRALOR_ETRANGER": return ("Fichiers LORRALOR (Fopai_0826*.*)|Fopai_0826*.*|Fichiers LORRALOR (Lorralor*.*)|Lorralor*.*|All Files (*.*)|*.*");
                        // These two pairs match the first two pairs of the open filter above, so
                        // index 1 or 2 picked on open selects the same pattern on save.
                        case "FILTRE_FICHIER_LORRALOR_ETRANGER_SAVE": return ("Fichiers LORRALOR (Fopai_0826*.*)|Fopai_0826*.*|Fichiers LORRALOR (Lorralor*.*)|Lorralor*.*");
                        case "CPT_PAS_VALIDE": return ("Ce n° de compte n'est pas valide");
                        case "MSG_NO_CPT_KO": return ("Le n° de compte n'est pas correct, veuillez le ré-introduire");
                        case "DONNEE_INVALIDE": return ("Donnée invalide");
                        case "MSG_DONNEE_INVALIDE": return ("La donnée introduite n'est pas valide, veuillez la corriger");
                        case "COMPTE": return ("No compte");
                        case "CODE_POSTAL": return ("Cd postal");
                        case "LOCALITE": return ("Localité");
                        case "COMMUNICATION_2EME_SUITE": return ("Communication 2ème suite");
                        case "CD_FRAIS": return ("Cd frais");
                        case "CD_CIVIL": return ("Cd civil");
                        case "DEBUT_COM_ORDINAIRE": return ("Début comm. ordinaire");
                        case "PREMIERE_SUITE_COM": return ("1ère suite comm.");
                        case "CD_LANGUE": return ("Cd. langue");
                        case "CD_NATURE": return ("Cd. nature");
                        case "REFERENCE": return ("Référence");
                        case "OBJ_PAIEMENT": return ("Objet paiem.");
                        // A separate key from DATE_CREATION. The French text is the same, but the
                        // Dutch text differs, so the two keys are not interchangeable.
                        case "DT_CREATION": return ("Date création");
                        case "APPL": return ("Appl.");
                        case "CPT_DONNEURS_ORDRES": return ("Cpt donneur ordres");
                        case "INSTITU_FIN": return ("Institution financiere");
                        case "INSTITU_FIN_KO": return ("N° Institution financiere invalide");
                        case "NUM_IMMATRICULATION": return ("N° immatriculiation");
                        case "NO_CPT_KO": return ("N° Compte invalide");
                        case "CD_PROTOCOLAIRE": return ("Cd protocolaire");
                        case "CD_APPLICATION": return ("Cd application");
                        case "NUM_REF_FICHIER": return ("Ref fichier remettant");
                        case "NUM_IDENT_REMETTANT": return ("Identification remettant");
                        case "NUM_IDENT_DONNEUR_ORDRE": return ("Identification donneur ordre");
                        case "DBL": return ("Dbl.");
                        case "CD_VERSION": return ("Cd version");
                        case "REL_BILATERAL": return ("Relations bilatérales");
                        case "CD_GLOBALI": return ("Code globalisation");
                        case "SS_CD_VERSION": return ("Sous code version");                        
                        case "DT_EXEC_DEMANDEE": return ("Date exéc. demandée");                        
                        case "NO_COMPTE_DEBITER": return ("N° compte a débiter");
                        case "ID_BQE_BENEF": return ("Identif. banque bénéf.");
                        case "NO_CPTE_BENEF": return ("N° compte bénéficiaire");
                        // This label contains a hyphen, unlike the underscores in the other keys,
                        // so callers must pass it in exactly that form. LOCALITE_PAYS would fall
                        // to the default error text.
                        case "LOCALITE-PAYS": return ("Localité - Etat - Pays");
                        case "COMMUNICATION": return ("Communication");
                        case "ERREUR": return ("Erreur");
                        case "PROB_FICHIER": return("Problème de lecture avec le fichier en cours, veuillez contacter le support technique");
                        case "TYPE_FICHIER_INCORRECT": return("Le type de fichier est invalide");
                        case "MSG_EFFACER_DONNEURS_ORDRES": return("Voulez-vous effacer les donneurs ordres sélectionnés?");
                        case "EXPORTER_DONNEURS_ORDRES": return("Exporter les donneurs d'ordres sélectionnés");
                        case "EXPORT_ERREUR": return("Problème lors de l'exportation des donneurs d'ordres");
                        // Ends with a space, so text appended after it reads as a separate word.
                        case "EXPORT_OK": return("Les donneurs d'ordres sont exportés dans le fichier ");
                        case "MSG_EFFACER_BENEFICIAIRES": return("Voulez-vous effacer les bénéficiaires sélectionnés?");
                        case "NBR_ENREG_1": return("Nbr enreg 1");
                        case "NBR_ORDRE_PAIEMENT": return("Nbr Ordre Paiement");
                        case "MONTANT_TOTAL": return("Montant Total");
                        case "FICHIER_N_EXISTE_PAS": return("Le fichier n'existe pas ou l'application n'y a pas d'accès");
                        case "SELECTIONNER_FICHIER": return("Sélection du fichier de paiements");
                        case "SEL_ALL": return("Tout sélectionner");
                        case "DESEL_ALL": return("Tout désélectionner");
                        case "DONNEES_CONTROLES": return("Données de contrôles");
                        case "NBR_ENREG_1_ET_2": return("Nbr Enreg 1 et 2");
                        case "TOTAL_NUM_COMPTE": return("Total n° compte a créditer");
                        case "NUM_IDENTIFICATION_REMETTANT": return("N° identification remettant");
                        case "REF_FICHIER_PAIEMENT": return("Référence fichier paiement");
                        case "LORRALOR_ETRANGER": return("Lorralor étranger (IBAN)");
                        case "ENREGISTRER": return("Enregistrer");
                        case "ENREGISTRER_SOUS": return("Enregistrer sous");
                        case "TRT_FICHIER": return("Gestion");
                        case "LORRALOR_SEPA": return("Lorralor Sepa");
                        case "LNG_KO": return("Longueur maximale dépassée");
                        // Ends with a space and contains no number. The maximum length is not part
                        // of this text, so text must be appended to finish the sentence.
                        case "MSG_LNG_KO": return("Cette zone ne peut dépasser la longueur de ");
                        case "SELECION_FICHIER": return("Sélectionner un fichier");
                        case "REPERTOIRE": return("Répertoire");
                        case "REPERTOIRE_INEXISTANT": return("Répertoire inexistant. Veuillez corriger SVP.");
                        case "FICHIER_SAUVE": return("Fichier sauvegardé");
                        case "SEL_MODE_GESTION": return("Veuillez sélectionner au préalable un mode de gestion ");
                        case "NO_FICHIER_TRT_RAPPORT": return("Veuillez traitez un fichier avant d'en demander son rapport");
                        case "NO_DRIVE": return("Ce lecteur disque n'existe pas, veuillez en sélectionner un autre");
                        case "LECTEUR": return("Lecteur");
                        case "CHEMIN": return("Chemin");
                        case "NO_INSTITUTION_INVALIDE": return("Le n° d'institution financière est invalide");
                        case "MSG_NO_BIC_DEFAULT": return("Le code bic étant non présent à la base, il n'est pas possible de l'ajouter, veuillez demander sa correction via presta");
                        case "MSG_NO_IBAN_DEFAULT": return ("Le code iban étant non présent à la base, il n'est pas possible de l'ajouter, veuillez demander sa correction via presta");
                        // The 70 and 35 character limits in this message and the next three appear
                        // only in the wording. This method enforces no length, so changing a limit
                        // means editing these texts and their Dutch counterparts by hand.
                        case "MSG_NO_UNIQUE_ENTREPRISE": return ("La colonne no unique entreprise servant d'identifiant ne peut pas être vide");
                        case "MSG_NO_UNIQUE_ENTREPRISE_TOO_LONG": return("La colonne no unique entreprise servant d'identifiant ne peut dépasser 70 caractères");
                        case "MSG_MANDATAIRE_TOO_LONG": return ("Le mandataire ne peut dépasser 70 caractères");
                        case "MSG_EMETTEUR_TOO_LONG": return("L'émetteur ne peut dépasser 35 caractères");
                        case "HIGH": return("Elevée");
                        case "NORM": return("Normale");
                        case "PRIORITE": return("Priorité");
                        // For an unknown French key, the returned text names id as the caller
                        // passed it, not upper-cased. For example, GetMessage("FR", "foo") returns
                        // "*** Error : Invalid message code - foo", and an empty id leaves nothing
                        // after the dash. The result is an ordinary string, so a caller that
                        // displays it shows the error text instead of failing.
                        default: return ("*** Error : Invalid message code - " + id);
                    }
                // Dutch branch, laid out like the French one. There is no fallback between
                // languages, so a key added to only one branch works in that language and returns
                // the invalid-message-code text in the other.
                case "NL":
                    // Keys match case-insensitively, as in the French branch. Nothing ties the two
                    // switches' label sets together, so they must be kept in step by hand.
                    switch (id.ToUpper())
                    {
                        case "AIDE": return ("Hulp");
                        case "NO_EMPLOYEUR": return ("Werkgever nr.");
                        case "NO_EMPLOYEUR_KO": return ("Fout werkgeversnr.");
                        case "DATE_CREATION": return ("Oprichtingsdatum");
                        case "MANDATAIRE": return ("Mandataris");
                        case "NO_UNIQUE_ENTREPRISE": return ("Uniek ondernemingsnr.");
                        case "EMETTEUR": return ("Zender");
                        case "NBR_TRANSACTIONS": return ("Aantal transacties");
                        case "SOMME_CONTROLE": return ("Controlesom");
                        case "MESSAGE": return ("Bericht");
                        case "DT_EXECUTION_DEMANDEE": return ("Gevraagde uitvoeringsdatum");
                        case "IBAN": return ("Iban");
                        case "BIC": return ("Bic");
                        case "NOM": return ("Naam");
                        case "ADRESSE": return ("Adress");
                        case "CODE_PAYS": return ("Landcode");
                        case "IDENTIFIANT": return ("identificatie");
                        case "MONTANT": return ("Bedrag");
                        case "CATEGORIE": return ("Categorie");
                        case "RECH_TOUS_BENEF": return ("Zoeken in alle begunstigden");
                        case "RECH_BENEF_DONNEUR_ORDRE": return ("Zoeken in de begunstigden van de huidige opdrachtgever");
                        case "RECH_DONNEUR_ORDRE": return ("Zoeken in de opdrachtgevers");
                        case "EFFACER_DONNEUR_ORDRE": return ("De geselecteerde opdrachtgevers wissen");
                        case "EFFACER_BENEF": return ("De geselecteerde begunstigden wissen");
                        case "SAUVER": return ("Redden");
                        case "RECHERCHER": return ("Zoeken");
                        case "ALLER_VERS": return ("Ga naar");
                        case "CONTIENT": return ("Bevat");
                        case "COMPRIS_ENTRE": return ("begrepen tussen");
                        case "DATE_EXECUTION": return ("Uitvoeringsdatum");
                        case "BENEFICIAIRES": return ("Begunstigden");
                        case "CRITERE_RECHERCHE": return ("Zoekcriteria");
                        case "BENEF_TROUVE": return ("Gevonden begunstigden");
                        case "ET": return ("en");
                        case "RECH_DONNEURS_ORDRES": return ("Opdrachtgeverss");
                        case "DONNEURS_ORDRES": return ("Opdrachtgevers");
                        case "DONNER_ORDRE_TROUVE": return ("Gevonden opdrachtgevers");
                        case "SEL_FICHIER_XML": return ("Xml-bestand wordt verwerkt");
                        case "SEL_FICHIER_LORRALOR": return ("Lorralor-bestand wordt verwerkt");
                        case "EN_TETE": return ("Hoofding");
                        case "FICHIER": return ("Bestand ");
                        case "OUVRIR": return ("Openen");
                        case "FERMER": return ("Sluiten");
                        case "QUITTER": return ("Verlaten");
                        case "ACTIONS": return ("Acties");
                        case "RECH_DANS": return ("Zoeken in");
                        case "TOUS_BENEF": return ("Alle begunstigden");
                        case "TOUS_DONNEURS_ORDRES": return ("Alle opdrachtgevers");
                        case "BENEF_DONNEUR_ORDRE_COURANT": return ("Begunstigden van de huidige opdrachtgever");
                        case "EFFACER": return ("Schrappen ");
                        case "DONNEUR_ORDRE_COURANT": return ("Huidige opdrachtgever");
                        case "BENEF_COURANT": return ("Huidige begunstigde");
                        case "OPTIONS": return ("Opties");
                        case "LANGUE": return ("Taal");
                        case "FRANCAIS": return ("Frans");
                        case "NEERLANDAIS": return ("Nederlands");
                        case "NBR_DONNEURS_ORDRES": return ("Aantal opdrachtgevers");
                        case "NBR_BENEF": return ("Aantal begunstigden");
                        // Like its French counterpart, this text ends with a space, which leaves
                        // room for text appended after it.
                        case "MSG_EFFACER_DONNEUR_ORDRE": return ("Wilt u alle begunstigden van de opdrachtgever wissen ");
                        case "MSG_EFFACER_BENEF": return ("Wilt u de begunstigden wissen?");
                        case "SUPPRESSION": return ("Schrapping");
                        case "MSG_NO_IBAN_KO": return ("Het Ibannummer is fout, gelieve het opnieuw in te voeren");
                        case "IBAN_KO": return ("Iban verkeerd");
                        case "MSG_DT_EXECUTION_FORMAT_KO": return ("Het formaat (JJJJ-MM-DD) van de uitvoeringsdatum is fout of de datum is verkeerd");
                        case "DT_KO": return ("Datum verkeerd");
                        case "MSG_MT_KO": return ("Het ingevoerde bedrag is fout");
                        case "MSG_SAVE": return ("Wilt u het bestand opslaan alvorens te sluiten?");
                        // Only the descriptions are translated. The pattern after each description
                        // is identical to the French one, so the files a filter matches do not
                        // depend on the active language.
                        case "FILTRE_FICHIER_LORRALOR": return ("Bestanden LORRALOR (Fopai_0823*.*)|Fopai_0823*.*|Bestanden LORRALOR (Lorralor*.*)|Lorralor*.*|Bestanden CSV (*.csv)|*.csv|Alle bestanden (*.*)|*.*");
                        case "FILTRE_FICHIER_LORRALOR_SAVE": return ("Bestanden LORRALOR (Fopai_0823*.*)|Fopai_0823*.*|Bestanden LORRALOR (Lorralor*.*)|Lorralor*.*");
                        // Same three-pair order as the French SEPA open filter: *.* at index 1,
                        // *.xml at index 2 and *.csv at index 3.
                        case "FILTRE_FICHIER_SEPA": return ("All Files (*.*)|*.*|Sepa Bestand (*.xml)|*.xml|Bestanden CSV (*.csv)|*.csv");
                        case "FILTRE_FICHIER_SEPA_SAVE": return ("Sepa Bestand(*.xml)|*.xml");
                        // Same three pairs in the same order as the French foreign filter, so
                        // index 3 is *.* here as well.
                        case "FILTRE_FICHIER_LORRALOR_ETRANGER": return ("Bestanden LORRALOR (Fopai_0826*.*)|Fopai_0826*.*|Bestanden LORRALOR (Lorralor*.*)|Lorralor*.*|All Files (*.*)|*.*");
                        case "FILTRE_FICHIER_LORRALOR_ETRANGER_SAVE": return ("Bestanden LORRALOR (Fopai_0826*.*)|Fopai_0826*.*|Bestanden LORRALOR (Lorralor*.*)|Lorralor*.*");
                        case "CPT_PAS_VALIDE": return ("Dit rekeningnr. is ongeldig");
                        case "MSG_NO_CPT_KO": return ("Deze waarde voldoet niet aan de validatiecontroles");
                        case "DONNEE_INVALIDE": return ("Ongeldig gegeven");
                        case "MSG_DONNEE_INVALIDE": return ("Het ingevoerde gegeven is ongeldig, gelieve te verbeteren");
                        case "COMPTE": return ("Rekeningnr");
                        case "CODE_POSTAL": return ("Postnr");
                        case "LOCALITE": return ("Plaats");
                        case "COMMUNICATION_2EME_SUITE": return ("Mededeling (2de vervolg)");
                        case "CD_FRAIS": return ("Kostencode");
                        case "CD_CIVIL": return ("Code burgerlijke begunstigde");
                        case "DEBUT_COM_ORDINAIRE": return ("Mededeling");
                        case "PREMIERE_SUITE_COM": return ("Mededeling (1ste vervolg)");
                        case "CD_LANGUE": return ("Taalcode begunstigde");
                        case "CD_NATURE": return ("Codeaard");
                        case "REFERENCE": return ("Ref.");
                        case "OBJ_PAIEMENT": return ("Voorwerp van betaling");
                        case "DT_CREATION": return ("Creatiedatum");
                        case "APPL": return ("Appl.");
                        case "CPT_DONNEURS_ORDRES": return ("Rekeningopdrachtgever");
                        case "INSTITU_FIN": return ("Codenrbank");
                        case "INSTITU_FIN_KO": return ("Ongeldig nummer van financiële instelling");
                        case "NUM_IMMATRICULATION": return ("Inschrijvingsnr.");
                        case "NO_CPT_KO": return ("Ongeldig rekeningnr.");
                        case "CD_PROTOCOLAIRE": return ("Protocol codenummer");
                        case "CD_APPLICATION": return ("Toepassings-code");
                        case "NUM_REF_FICHIER": return ("Refertenr van het bestand");
                        case "NUM_IDENT_REMETTANT": return ("Identificatienr van de afgever");
                        case "NUM_IDENT_DONNEUR_ORDRE": return ("Identificatienr van de opdrachtgever");
                        case "DBL": return ("Dupl.");
                        case "CD_VERSION": return ("Versiecode");
                        case "REL_BILATERAL": return ("Bilaterale betrekkingen");
                        case "CD_GLOBALI": return ("Globalisatiecode");
                        case "SS_CD_VERSION": return ("Versiesubcode");
                        case "DT_EXEC_DEMANDEE": return ("Gevraagdeuitvoeringsdt.");
                        case "NO_COMPTE_DEBITER": return ("Te debiteren rekeningnr");
                        case "ID_BQE_BENEF": return ("Identifcatie van de bank van de begunstigde");
                        case "NO_CPTE_BENEF": return ("Rekeningnr van de begunstigde");
                        case "LOCALITE-PAYS": return ("Plaats - Staat - Land");
                        case "COMMUNICATION": return ("Mededeling");
                        case "ERREUR": return ("Fout");
                        case "PROB_FICHIER": return ("Leesprobleem in huidig bestand, contacteer Technical Support");
                        case "MSG_EFFACER_DONNEURS_ORDRES": return ("Wilt u de geselecteerde opdrachtgevers wissen?");
                        case "EXPORTER_DONNEURS_ORDRES": return ("De geselecteerde opdrachtgevers exporteren");
                        case "EXPORT_ERREUR": return ("Probleem bij het exporteren van de opdrachtgevers");
                        // Ends with two spaces, so text appended after it is separated from the
                        // last word.
                        case "EXPORT_OK": return ("De opdrachtgevers werden naar het bestand geëxporteerd  ");
                        case "MSG_EFFACER_BENEFICIAIRES": return ("Wilt u de geselecteerde begunstigden wissen?");
                        case "TYPE_FICHIER_INCORRECT": return ("Het bestandtype is ongeldig");
                        case "NBR_ENREG_1": return ("Aantal registraties");
                        case "NBR_ORDRE_PAIEMENT": return ("Aantal betalingsopdrachten");
                        case "MONTANT_TOTAL": return ("Totaal van de te betalen bedragen");
                        case "FICHIER_N_EXISTE_PAS": return ("Het bestand bestaat niet of de applicatie kan het niet openen");
                        case "SELECTIONNER_FICHIER": return ("Selectie van het betalingenbestand");
                        case "SEL_ALL": return ("Alles selecteren");
                        case "DESEL_ALL": return ("Alles selecties opheffen");
                        case "DONNEES_CONTROLES": return ("Controlegegevens");
                        case "NBR_ENREG_1_ET_2": return ("Aantal registraties 1 en 2");
                        case "TOTAL_NUM_COMPTE": return ("Totaal van de te crediteren rekeningnummers");
                        case "NUM_IDENTIFICATION_REMETTANT": return ("Identificatienummer van de afgever");
                        case "REF_FICHIER_PAIEMENT": return ("Referte van het betalingsbestand");
                        case "LORRALOR_ETRANGER": return ("Buitenlandse lorralor (IBAN)");
                        case "ENREGISTRER": return ("Opslaan");
                        case "ENREGISTRER_SOUS": return ("Opslaan alss");
                        case "TRT_FICHIER": return ("Beheer");
                        case "LORRALOR_SEPA": return ("Lorralor Sepa");
                        case "LNG_KO": return ("Maximumlengte overschreden");
                        // Ends with a space and no number, as in the French MSG_LNG_KO, so
                        // appended text is needed to finish the sentence.
                        case "MSG_LNG_KO": return ("Dit veld mag niet langer zijn dan ");
                        case "SELECION_FICHIER": return ("Een bestand selecteren");
                        case "REPERTOIRE": return ("Directory");
                        case "REPERTOIRE_INEXISTANT": return ("Onbestaande directory. Gelieve te verbeteren a.u.b.");
                        case "FICHIER_SAUVE": return ("Opgeslagen bestand.");
                        case "SEL_MODE_GESTION": return ("Gelieve eerst een beheerswijze te kiezen.");
                        case "NO_FICHIER_TRT_RAPPORT": return ("Gelieve een bestand te behandelen alvoren het rapport ervan te vragen.");
                        case "NO_DRIVE": return ("Deze disklezer bestaat niet, selecteer een andere lezer");
                        case "LECTEUR": return ("Lezer");
                        case "CHEMIN": return ("Path");
                        case "NO_INSTITUTION_INVALIDE": return ("Het nummer van de financiële instelling is ongeldig");
                        case "MSG_NO_BIC_DEFAULT": return("Daar de  Bic-code niet in de databank zit, kan ze niet worden toegevoegd, gelieve correctie te vragen via presta");
                        case "MSG_NO_IBAN_DEFAULT": return ("Daar de  Iban-code niet in de databank zit, kan ze niet worden toegevoegd, gelieve correctie te vragen via presta");
                        case "MSG_NO_UNIQUE_ENTREPRISE": return ("De kolom uniek ondernemingsnummer dat als login dient, mag niet leeg zijn");
                        case "MSG_NO_UNIQUE_ENTREPRISE_TOO_LONG": return ("De kolom uniek ondernemingsnummer dat als login dient, mag niet meer dan 70 tekens bevatten");
                        case "MSG_MANDATAIRE_TOO_LONG": return ("De mandataris mag niet meer dan 70 tekens bevatten");
                        case "MSG_EMETTEUR_TOO_LONG": return ("De zender mag niet meer dan 35 tekens bevatten");
                        case "HIGH": return ("Hoog");
                        case "NORM": return ("Normaal");
                        case "PRIORITE": return ("Prioriteit");
                        // Same error form as the French default. The text does not say which
                        // language was requested, so the same output can come from either branch.
                        default: return ("*** Error : Invalid message code - " + id);
                    }
                default:
                    // Reached for any language other than FR or NL after upper-casing, an empty
                    // string included. The returned text embeds language as passed, so
                    // GetMessage("de", "AIDE") returns "*** Error : Invalid language code - de".
                    // In that case id is never examined, so a bad key together with a bad language
                    // reports only the language.
                    return ("*** Error : Invalid language code - " + language);
            }
        }

    }
}
