namespace Quatevia.PIVOINE.SERVICE {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée pour la recherche de chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec la commande /str ou régénérez votre projet VS.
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.PIVOINE.SERVICE.Message", typeof(Message).Assembly);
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
        ///   Recherche une chaîne localisée semblable à ijIndivid:{0}
        ///             siren:{1}
        ///             rpsnav:{2}
        ///             syamed:{3}. Probablement {4}
        ///              à supprimer.
        /// </summary>
        internal static string ENR_RPS_INEXPLOITABLE {
            get {
                return ResourceManager.GetString("ENR_RPS_INEXPLOITABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrement RPA non exploitable. indicateur d&apos;erreur = {0}
        ///              iIdRPA = {1}. Enregistrement à Supprimer.
        /// </summary>
        internal static string ENREGISTREMENT_RPA_NON_EXPLOIT {
            get {
                return ResourceManager.GetString("ENREGISTREMENT_RPA_NON_EXPLOIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur d&apos;encodage ANSI.  
        /// </summary>
        internal static string ERR_ENCOD_ANSI {
            get {
                return ResourceManager.GetString("ERR_ENCOD_ANSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date d&apos;entrée et Date de cloture anterieurs à 2004. Cloture nulle ?  
        /// </summary>
        internal static string ERR_RPA_10 {
            get {
                return ResourceManager.GetString("ERR_RPA_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Message}}  
        /// </summary>
        internal static string ERR_RPA_100 {
            get {
                return ResourceManager.GetString("ERR_RPA_100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Venue sans message RUM ?  
        /// </summary>
        internal static string ERR_RPA_11 {
            get {
                return ResourceManager.GetString("ERR_RPA_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de Naissance périmée  
        /// </summary>
        internal static string ERR_RPA_12 {
            get {
                return ResourceManager.GetString("ERR_RPA_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code comptant des prestations émanant du disposit est vide
        /// </summary>
        internal static string ERR_RPA_13 {
            get {
                return ResourceManager.GetString("ERR_RPA_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de modif sup à Date en cours  
        /// </summary>
        internal static string ERR_RPA_14 {
            get {
                return ResourceManager.GetString("ERR_RPA_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il manque un rum principal  
        /// </summary>
        internal static string ERR_RPA_15 {
            get {
                return ResourceManager.GetString("ERR_RPA_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il ne doit pas y avoir de RUM bébé  
        /// </summary>
        internal static string ERR_RPA_16 {
            get {
                return ResourceManager.GetString("ERR_RPA_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type somatique et type réa non precisée alors qu&apos;il y a de journées de réa !  
        /// </summary>
        internal static string ERR_RPA_17 {
            get {
                return ResourceManager.GetString("ERR_RPA_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type somatique non precisée  
        /// </summary>
        internal static string ERR_RPA_18 {
            get {
                return ResourceManager.GetString("ERR_RPA_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème à la récupération de l&apos;enregistrement  
        /// </summary>
        internal static string ERR_RPA_19 {
            get {
                return ResourceManager.GetString("ERR_RPA_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Detail}}  
        /// </summary>
        internal static string ERR_RPA_4 {
            get {
                return ResourceManager.GetString("ERR_RPA_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Mode de sortie}}  
        /// </summary>
        internal static string ERR_RPA_5 {
            get {
                return ResourceManager.GetString("ERR_RPA_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Dated&apos;entree }}  
        /// </summary>
        internal static string ERR_RPA_6 {
            get {
                return ResourceManager.GetString("ERR_RPA_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Datedeclot}}  
        /// </summary>
        internal static string ERR_RPA_7 {
            get {
                return ResourceManager.GetString("ERR_RPA_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Datemodif}}  
        /// </summary>
        internal static string ERR_RPA_8 {
            get {
                return ResourceManager.GetString("ERR_RPA_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Heureclot}}  
        /// </summary>
        internal static string ERR_RPA_9 {
            get {
                return ResourceManager.GetString("ERR_RPA_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème à la suppression en base des enr de la table PIVOINE_ERREUR.  
        /// </summary>
        internal static string ERR_SUPPRESSION_BASE {
            get {
                return ResourceManager.GetString("ERR_SUPPRESSION_BASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de fin présente alors qu&apos;il manque l&apos;heure de fin  
        /// </summary>
        internal static string ERREUR_10 {
            get {
                return ResourceManager.GetString("ERREUR_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure de fin présente alors qu&apos;il manque la date de fin  
        /// </summary>
        internal static string ERREUR_11 {
            get {
                return ResourceManager.GetString("ERREUR_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de début présente alors qu&apos;il manque l&apos;heure de début  
        /// </summary>
        internal static string ERREUR_12 {
            get {
                return ResourceManager.GetString("ERREUR_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure de début présente alors qu&apos;il manque la date de début  
        /// </summary>
        internal static string ERREUR_13 {
            get {
                return ResourceManager.GetString("ERREUR_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure de début supérieure à heure de fin  
        /// </summary>
        internal static string ERREUR_14 {
            get {
                return ResourceManager.GetString("ERREUR_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de début supérieure à date de fin  
        /// </summary>
        internal static string ERREUR_15 {
            get {
                return ResourceManager.GetString("ERREUR_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de de fin absente alors que date de début présente.  
        /// </summary>
        internal static string ERREUR_16 {
            get {
                return ResourceManager.GetString("ERREUR_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de début absente alors que date de fin présente.  
        /// </summary>
        internal static string ERREUR_17 {
            get {
                return ResourceManager.GetString("ERREUR_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Formule non appliquée. S1=0 .  
        /// </summary>
        internal static string ERREUR_18 {
            get {
                return ResourceManager.GetString("ERREUR_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Formule non appliquée. S2=0 .  
        /// </summary>
        internal static string ERREUR_19 {
            get {
                return ResourceManager.GetString("ERREUR_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème à la V&lt;3 et V=E1 et Mode Entrée n&apos;est pas 7 &lt;&gt; 2.  
        /// </summary>
        internal static string ERREUR_20 {
            get {
                return ResourceManager.GetString("ERREUR_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème à la V&gt;=3 et V=E1 et Mode Entrée n&apos;est pas 1,8.  
        /// </summary>
        internal static string ERREUR_21 {
            get {
                return ResourceManager.GetString("ERREUR_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non-concordance entre rang dans table Psy et nRang dans tab dates.  
        /// </summary>
        internal static string ERREUR_22 {
            get {
                return ResourceManager.GetString("ERREUR_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de recueil antérieure a la date de sortie de l&apos;hopital.  
        /// </summary>
        internal static string ERREUR_23 {
            get {
                return ResourceManager.GetString("ERREUR_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Combinaison de champs non valide.  
        /// </summary>
        internal static string ERREUR_24 {
            get {
                return ResourceManager.GetString("ERREUR_24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Combinaison de champs non valide.  
        /// </summary>
        internal static string ERREUR_25 {
            get {
                return ResourceManager.GetString("ERREUR_25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date d&apos;entrée supérieur à la date de fin  
        /// </summary>
        internal static string ERREUR_26 {
            get {
                return ResourceManager.GetString("ERREUR_26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une ou plusieurs dates de minuit non présente(s).  
        /// </summary>
        internal static string ERREUR_27 {
            get {
                return ResourceManager.GetString("ERREUR_27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème à la récupération de la livraison  
        /// </summary>
        internal static string ERREUR_28 {
            get {
                return ResourceManager.GetString("ERREUR_28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème à la récupération de l&apos;enregistrement  
        /// </summary>
        internal static string ERREUR_29 {
            get {
                return ResourceManager.GetString("ERREUR_29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de sortie n&apos;est pas renseignée alors que le mode de sortie a pour valeur {0}  
        /// </summary>
        internal static string ERREUR_30 {
            get {
                return ResourceManager.GetString("ERREUR_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce code mouvement n&apos;existe pas pour le tarifs providées, ERRMESS :  
        /// </summary>
        internal static string ERREUR_31 {
            get {
                return ResourceManager.GetString("ERREUR_31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de sortie n&apos;est pas renseignée alors que le mode de sortie a pour valeur {0}  
        /// </summary>
        internal static string ERREUR_32 {
            get {
                return ResourceManager.GetString("ERREUR_32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Rnav}}  
        /// </summary>
        internal static string ERREUR_4 {
            get {
                return ResourceManager.GetString("ERREUR_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{SejourDictionnaire}}  
        /// </summary>
        internal static string ERREUR_5 {
            get {
                return ResourceManager.GetString("ERREUR_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Date de recueil}}  
        /// </summary>
        internal static string ERREUR_6 {
            get {
                return ResourceManager.GetString("ERREUR_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Dated&apos;entree }}  
        /// </summary>
        internal static string ERREUR_7 {
            get {
                return ResourceManager.GetString("ERREUR_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Datedeclot}}  
        /// </summary>
        internal static string ERREUR_8 {
            get {
                return ResourceManager.GetString("ERREUR_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {{Heureclot}}  
        /// </summary>
        internal static string ERREUR_9 {
            get {
                return ResourceManager.GetString("ERREUR_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numérique {0}  
        /// </summary>
        internal static string NUM_TYPE_ERR_CARAC_ACTE {
            get {
                return ResourceManager.GetString("NUM_TYPE_ERR_CARAC_ACTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Format non attendu : {0}  
        /// </summary>
        internal static string NUM_TYPE_ERR_IDENT {
            get {
                return ResourceManager.GetString("NUM_TYPE_ERR_IDENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Format non attendu : {0}  
        /// </summary>
        internal static string NUM_TYPE_ERR_MOR {
            get {
                return ResourceManager.GetString("NUM_TYPE_ERR_MOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Format non attendu : {0}  
        /// </summary>
        internal static string NUM_TYPE_ERR_VAR {
            get {
                return ResourceManager.GetString("NUM_TYPE_ERR_VAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Obligatoire {0}  
        /// </summary>
        internal static string TYPE_ERR_CARAC_ACTE {
            get {
                return ResourceManager.GetString("TYPE_ERR_CARAC_ACTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurobligatoire manquante :  {0}  
        /// </summary>
        internal static string TYPE_ERR_IDENT {
            get {
                return ResourceManager.GetString("TYPE_ERR_IDENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurobligatoire manquante : {0}  
        /// </summary>
        internal static string TYPE_ERR_MOR {
            get {
                return ResourceManager.GetString("TYPE_ERR_MOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Obligatoire {0}  
        /// </summary>
        internal static string TYPE_ERR_VAR {
            get {
                return ResourceManager.GetString("TYPE_ERR_VAR", resourceCulture);
            }
        }
    }
}
