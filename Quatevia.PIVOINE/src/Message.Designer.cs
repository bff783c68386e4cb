namespace Quatevia.PIVOINE {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée pour la recherche de chaînes localisées, etc.
    ///   Textes de la fenêtre PIVOINE.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Message {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Message() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.PIVOINE.Message", typeof(Message).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Avertissement.
        /// </summary>
        internal static string AVERTISSEMENT {
            get {
                return ResourceManager.GetString("AVERTISSEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation.
        /// </summary>
        internal static string CONF_OPERATION {
            get {
                return ResourceManager.GetString("CONF_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détermination du FINESS impossible.
        /// </summary>
        internal static string DETERMINATION_FINESS_IMP {
            get {
                return ResourceManager.GetString("DETERMINATION_FINESS_IMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisissez le répertoire d&apos;installation d&apos;e-POP.
        /// </summary>
        internal static string EMPLACEMENT_EPOP {
            get {
                return ResourceManager.GetString("EMPLACEMENT_EPOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisissez le répertoire où enregistrer l&apos;archive.
        /// </summary>
        internal static string ENREGISTREMENT_EXPORT {
            get {
                return ResourceManager.GetString("ENREGISTREMENT_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;archive ne peut pas être enregistrée dans le répertoire d&apos;installation de PIVOINE..
        /// </summary>
        internal static string ENREGISTREMENT_INCORRECT_REP_INST {
            get {
                return ResourceManager.GetString("ENREGISTREMENT_INCORRECT_REP_INST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à e-POP.exe est introuvable dans le répertoire : .
        /// </summary>
        internal static string EPOP_REP_NON_EXIST {
            get {
                return ResourceManager.GetString("EPOP_REP_NON_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        internal static string ERREUR {
            get {
                return ResourceManager.GetString("ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export.
        /// </summary>
        internal static string EXPORT {
            get {
                return ResourceManager.GetString("EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export annulé..
        /// </summary>
        internal static string EXPORT_ANNULE {
            get {
                return ResourceManager.GetString("EXPORT_ANNULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export vers e-POP.
        /// </summary>
        internal static string EXPORT_EPOP {
            get {
                return ResourceManager.GetString("EXPORT_EPOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;archive {0} a été enregistrée dans {1}..
        /// </summary>
        internal static string EXPORT_OK {
            get {
                return ResourceManager.GetString("EXPORT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;export du paramétrage utilisateur a échoué..
        /// </summary>
        internal static string EXPORT_PARAM_KO {
            get {
                return ResourceManager.GetString("EXPORT_PARAM_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le paramétrage utilisateur a été exporté dans {0}..
        /// </summary>
        internal static string EXPORT_PARAM_OK {
            get {
                return ResourceManager.GetString("EXPORT_PARAM_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le traitement n&apos;est pas valide : l&apos;archive ne peut pas être confiée à e-POP..
        /// </summary>
        internal static string EXPORT_POP_IMPOSSIBLE {
            get {
                return ResourceManager.GetString("EXPORT_POP_IMPOSSIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export terminé..
        /// </summary>
        internal static string EXPORT_TERMINE {
            get {
                return ResourceManager.GetString("EXPORT_TERMINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune archive à confier à e-POP : lancez d&apos;abord le traitement..
        /// </summary>
        internal static string FICHIER_EXPORT_NON_EXIST {
            get {
                return ResourceManager.GetString("FICHIER_EXPORT_NON_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le FINESS {0} du premier enregistrement est incorrect..
        /// </summary>
        internal static string FORMAT_FINESS_INCORRECT {
            get {
                return ResourceManager.GetString("FORMAT_FINESS_INCORRECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier HOSP-PMSI est introuvable. Voulez-vous le créer à partir des numéros de séjour du fichier RPS ?.
        /// </summary>
        internal static string HOSP_PMSI_NON_TROUVE {
            get {
                return ResourceManager.GetString("HOSP_PMSI_NON_TROUVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;import du paramétrage utilisateur a échoué..
        /// </summary>
        internal static string IMPORT_PARAM_KO {
            get {
                return ResourceManager.GetString("IMPORT_PARAM_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le paramétrage utilisateur a été importé ; il sera pris en compte au prochain lancement..
        /// </summary>
        internal static string IMPORT_PARAM_OK {
            get {
                return ResourceManager.GetString("IMPORT_PARAM_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string INFO {
            get {
                return ResourceManager.GetString("INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème lors de l&apos;export..
        /// </summary>
        internal static string PROB_EXPORT {
            get {
                return ResourceManager.GetString("PROB_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème lors du traitement..
        /// </summary>
        internal static string PROB_TRAITEMENT {
            get {
                return ResourceManager.GetString("PROB_TRAITEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôles par actes (CTLA).
        /// </summary>
        internal static string RAPPORT_CTLA {
            get {
                return ResourceManager.GetString("RAPPORT_CTLA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôles par séquences (CTLS).
        /// </summary>
        internal static string RAPPORT_CTLS {
            get {
                return ResourceManager.GetString("RAPPORT_CTLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce rapport n&apos;a pas été généré..
        /// </summary>
        internal static string RAPPORT_NON_GENERER {
            get {
                return ResourceManager.GetString("RAPPORT_NON_GENERER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une archive de ce nom existe déjà dans ce répertoire. Voulez-vous la remplacer ?.
        /// </summary>
        internal static string REMPLACE_FICHIER_EXPORT {
            get {
                return ResourceManager.GetString("REMPLACE_FICHIER_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à e-POP n&apos;est pas dans son répertoire d&apos;installation par défaut..
        /// </summary>
        internal static string REP_DEFAUT_EPOP_NON_EXIST {
            get {
                return ResourceManager.GetString("REP_DEFAUT_EPOP_NON_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traitement terminé..
        /// </summary>
        internal static string TRAITEMENT_OK {
            get {
                return ResourceManager.GetString("TRAITEMENT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traitement terminé avec des erreurs..
        /// </summary>
        internal static string TRAIT_ERRONE {
            get {
                return ResourceManager.GetString("TRAIT_ERRONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le traitement n&apos;est pas valide : l&apos;export est impossible..
        /// </summary>
        internal static string TRAIT_EXPORT_INVALIDE {
            get {
                return ResourceManager.GetString("TRAIT_EXPORT_INVALIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La version de PIVOINE est incorrecte : les fichiers installés ont été modifiés..
        /// </summary>
        internal static string VERSION_INCORRECT {
            get {
                return ResourceManager.GetString("VERSION_INCORRECT", resourceCulture);
            }
        }
    }
}
