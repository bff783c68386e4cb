namespace Quatevia.PIVOINE.COMMON {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée pour la recherche de chaînes localisées, etc.
    ///   Textes des rapports de traitement (chaînage des séjours, contrôle de format).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Log {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Log() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.PIVOINE.COMMON.Log", typeof(Log).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RAPPORT DE CHAINAGE DES SEJOURS - {0}.
        /// </summary>
        internal static string ENTETE_RAPPORT_CHAINAGE_SEJOUR {
            get {
                return ResourceManager.GetString("ENTETE_RAPPORT_CHAINAGE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ----------------------------------------------------------------.
        /// </summary>
        internal static string FIN_RAPPORT {
            get {
                return ResourceManager.GetString("FIN_RAPPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les lignes HOSP-PMSI incorrectes sont listées dans le fichier des erreurs HOSP-PMSI..
        /// </summary>
        internal static string RCS_P1_NBKO_RAPPORT_CHAINE_SEJOUR {
            get {
                return ResourceManager.GetString("RCS_P1_NBKO_RAPPORT_CHAINE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lignes vides ignorées : {0}.
        /// </summary>
        internal static string RCS_P1_NB_LIGNE_IGNORE_RAPPORT_CHAINE_SEJOUR {
            get {
                return ResourceManager.GetString("RCS_P1_NB_LIGNE_IGNORE_RAPPORT_CHAINE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lignes lues : {0} - lignes correctes : {1} - lignes incorrectes : {2}.
        /// </summary>
        internal static string RCS_P1_NB_RAPPORT_CHAINAGE_SEJOUR {
            get {
                return ResourceManager.GetString("RCS_P1_NB_RAPPORT_CHAINAGE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1. Lecture du fichier HOSP-PMSI.
        /// </summary>
        internal static string RCS_P1_RAPPORT_CHAINAGE_SEJOUR {
            get {
                return ResourceManager.GetString("RCS_P1_RAPPORT_CHAINAGE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les lignes ANO-HOSP incorrectes (clé de contrôle fausse) sont listées dans le fichier des erreurs ANO-HOSP..
        /// </summary>
        internal static string RCS_P2_NBKO_RAPPORT_CHAINE_SEJOUR {
            get {
                return ResourceManager.GetString("RCS_P2_NBKO_RAPPORT_CHAINE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lignes vides ignorées : {0}.
        /// </summary>
        internal static string RCS_P2_NB_LIGNE_IGNORE_RAPPORT_CHAINE_SEJOUR {
            get {
                return ResourceManager.GetString("RCS_P2_NB_LIGNE_IGNORE_RAPPORT_CHAINE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lignes lues : {0} - lignes correctes : {1} - lignes incorrectes : {2}.
        /// </summary>
        internal static string RCS_P2_NB_RAPPORT_CHAINAGE_SEJOUR {
            get {
                return ResourceManager.GetString("RCS_P2_NB_RAPPORT_CHAINAGE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 2. Lecture du fichier ANO-HOSP.
        /// </summary>
        internal static string RCS_P2_RAPPORT_CHAINAGE_SEJOUR {
            get {
                return ResourceManager.GetString("RCS_P2_RAPPORT_CHAINAGE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lignes ANO-HOSP de même numéro administratif pour des patients différents :.
        /// </summary>
        internal static string RCS_P3_ANOHOSP_NUMADM_PATIENTDIF {
            get {
                return ResourceManager.GetString("RCS_P3_ANOHOSP_NUMADM_PATIENTDIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à    Aucune erreur..
        /// </summary>
        internal static string RCS_P3_AUCUNE_ERREUR {
            get {
                return ResourceManager.GetString("RCS_P3_AUCUNE_ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lignes HOSP-PMSI de même numéro de séjour pour des numéros administratifs différents :.
        /// </summary>
        internal static string RCS_P3_HOSPPMSI_NUMSEJ_ADMDIF {
            get {
                return ResourceManager.GetString("RCS_P3_HOSPPMSI_NUMSEJ_ADMDIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à    N° de séjour : {0}.
        /// </summary>
        internal static string RCS_P3_LIGNEHOSPPMSI_NUMSEJ_ADMDIF {
            get {
                return ResourceManager.GetString("RCS_P3_LIGNEHOSPPMSI_NUMSEJ_ADMDIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à    N° administratif : {0}.
        /// </summary>
        internal static string RCS_P3_LIGNE_ANOHOSP_NUMADM_PATIENTDIF {
            get {
                return ResourceManager.GetString("RCS_P3_LIGNE_ANOHOSP_NUMADM_PATIENTDIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à    N° de séjour : {0}.
        /// </summary>
        internal static string RCS_P3_LIGNE_RPS_MEME_NUMSEJ_DATEDIF {
            get {
                return ResourceManager.GetString("RCS_P3_LIGNE_RPS_MEME_NUMSEJ_DATEDIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 3. Recherche des doublons.
        /// </summary>
        internal static string RCS_P3_RAPPORT_CHAINAGE_SEJOUR {
            get {
                return ResourceManager.GetString("RCS_P3_RAPPORT_CHAINAGE_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RPS de même numéro de séjour avec des dates d&apos;entrée différentes :.
        /// </summary>
        internal static string RCS_P3_RPS_MEME_NUMSEJ_DATEDIF {
            get {
                return ResourceManager.GetString("RCS_P3_RPS_MEME_NUMSEJ_DATEDIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à    Aucune erreur..
        /// </summary>
        internal static string RCS_P4_AUCUNE_ERREUR {
            get {
                return ResourceManager.GetString("RCS_P4_AUCUNE_ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à    N° administratif : {0}.
        /// </summary>
        internal static string RCS_P4_LIGNE_NUMADM_NON_PRESENT_ANOHOSP {
            get {
                return ResourceManager.GetString("RCS_P4_LIGNE_NUMADM_NON_PRESENT_ANOHOSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 4. Numéros administratifs HOSP-PMSI absents du fichier ANO-HOSP :.
        /// </summary>
        internal static string RCS_P4_NUMADM_NON_PRESENT_ANOHOSP {
            get {
                return ResourceManager.GetString("RCS_P4_NUMADM_NON_PRESENT_ANOHOSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à    Champ {0} (code {1}) incorrect : [{2}].
        /// </summary>
        internal static string RF_CHAMP_ERREUR {
            get {
                return ResourceManager.GetString("RF_CHAMP_ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrement {0} : {1}.
        /// </summary>
        internal static string RF_ENREGISTREMENT_ERREUR {
            get {
                return ResourceManager.GetString("RF_ENREGISTREMENT_ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ENREGISTREMENTS EN ERREUR AU CONTROLE DE FORMAT DES {0} - {1} - fichier {2}.
        /// </summary>
        internal static string RF_LISTE_ERREUR {
            get {
                return ResourceManager.GetString("RF_LISTE_ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrements lus : {0} - corrects : {1} - en erreur : {2}.
        /// </summary>
        internal static string RF_NB_ENREGISTREMENT {
            get {
                return ResourceManager.GetString("RF_NB_ENREGISTREMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à    Champ {0} (code {1}) : {2} erreur(s).
        /// </summary>
        internal static string RF_NB_ERREUR_CHAMP {
            get {
                return ResourceManager.GetString("RF_NB_ERREUR_CHAMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RAPPORT DU CONTROLE DE FORMAT DES {0} - {1} - fichier {2}.
        /// </summary>
        internal static string RF_RAPPORT_FORMAT {
            get {
                return ResourceManager.GetString("RF_RAPPORT_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrement {0} rejeté ({1}) : {2}.
        /// </summary>
        internal static string RP_ENREGISTREMENT_REJETE {
            get {
                return ResourceManager.GetString("RP_ENREGISTREMENT_REJETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ENREGISTREMENTS REJETES AU CONTROLE PRELIMINAIRE DES {0} - {1} - fichier {2}.
        /// </summary>
        internal static string RP_LISTE_ERREUR {
            get {
                return ResourceManager.GetString("RP_LISTE_ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FINESS {0} différent du FINESS {1}.
        /// </summary>
        internal static string RP_MOTIF_FINESS {
            get {
                return ResourceManager.GetString("RP_MOTIF_FINESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à longueur de {0} caractères, inférieure aux {1} de la partie fixe.
        /// </summary>
        internal static string RP_MOTIF_LONGUEUR {
            get {
                return ResourceManager.GetString("RP_MOTIF_LONGUEUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} {1} hors de la période {2} de {3}.
        /// </summary>
        internal static string RP_MOTIF_PERIODE {
            get {
                return ResourceManager.GetString("RP_MOTIF_PERIODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrements lus : {0} - retenus : {1} - rejetés : {2}.
        /// </summary>
        internal static string RP_NB_ENREGISTREMENT {
            get {
                return ResourceManager.GetString("RP_NB_ENREGISTREMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RAPPORT DU CONTROLE PRELIMINAIRE DES {0} - {1} - fichier {2}.
        /// </summary>
        internal static string RP_RAPPORT_PRELIMINAIRE {
            get {
                return ResourceManager.GetString("RP_RAPPORT_PRELIMINAIRE", resourceCulture);
            }
        }
    }
}
