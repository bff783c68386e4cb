using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.PIVOINE.COMMON;

namespace Quatevia.PIVOINE.SERVICE
{
    /// <summary>
    /// Nom    : ControlRIM
    /// Objet  : Contrôle de format d'un fichier RIM-P (RPS ou RPA) et chargement dans les tables RIM_FIX, RIM_VAR,
    ///          RIM_FIX_ERR et RIM_VAR_ERR que lit l'anonymisation.
    ///          Les fichiers .fmt décrivent un champ par ligne :
    ///          NomChamp;Taille;TypeCtl;RefCtl;TailleRefCtl;Cadrage;Optionnel;CodeErreur
    ///          TypeCtl : A (texte), N (numérique), D (date jjmmaaaa) ; RefCtl : liste des valeurs admises, séparées
    ///          par des virgules, comparées sur leurs TailleRefCtl premiers caractères (0 : valeur entière) ;
    ///          Cadrage : G (à gauche) ou D (à droite) ; Optionnel : O ou N ; CodeErreur : code écrit dans la table
    ///          d'erreurs quand le champ est incorrect (gardé dans ErrMessage).
    ///          La partie variable (fichier var) est répétée autant de fois que l'indique le champ NBDIAG.
    /// </summary>
    public class ControlRIM
    {
        #region private declarations
        private string cnxstr;
        private string fmtfix;
        private string fmtvar;
        private string ficrim;
        private string outputdir;
        private string refdir;
        #endregion

        public string ConnectionString
        {
            get
            {
                return cnxstr;
            }

            set
            {
                cnxstr = value;
            }
        }

        public string FileFormatDescriptionFix
        {
            get
            {
                return fmtfix;
            }

            set
            {
                fmtfix = value;
            }
        }

        public string FileFormatDescriptionVar
        {
            get
            {
                return fmtvar;
            }

            set
            {
                fmtvar = value;
            }
        }

        public string FileToProcess
        {
            get
            {
                return ficrim;
            }

            set
            {
                ficrim = value;
            }
        }

        public string OutputDir
        {
            get
            {
                return outputdir;
            }

            set
            {
                outputdir = value;
            }
        }

        public string ReferenceDir
        {
            get
            {
                return refdir;
            }

            set
            {
                refdir = value;
            }
        }

        /// <summary>
        /// Contrôle de format des RPS
        /// </summary>
        public void ControlRPS()
        {
            Controler("RPS", "RAPPORT_FORMAT_RPS", "ENREGISTREMENT_ERREUR_FORMAT_RPS");
        }

        /// <summary>
        /// Contrôle de format des RPA
        /// </summary>
        public void ControlRPA()
        {
            Controler("RPA", "RAPPORT_FORMAT_RPA", "ENREGISTREMENT_ERREUR_FORMAT_RPA");
        }

        /// <summary>
        /// Lit la description des champs d'un fichier .fmt
        /// </summary>
        internal static List<CChampFmtFic> LireFormat(string fichierFmt)
        {
            List<CChampFmtFic> champs = new List<CChampFmtFic>();
            foreach (string ligne in File.ReadAllLines(fichierFmt, Encoding.Default))
            {
                // Lignes de commentaire et lignes vides ignorées
                if (ligne.Trim().Length == 0 || ligne.StartsWith("#"))
                {
                    continue;
                }
                string[] colonnes = ligne.Split(';');
                CChampFmtFic champ = new CChampFmtFic();
                champ.NomChamp = colonnes[0].Trim();
                champ.Taille = Convert.ToInt32(colonnes[1]);
                champ.TypeCtl = colonnes[2].Trim();
                champ.RefCtl = colonnes[3].Trim();
                champ.TailleRefCtl = Convert.ToInt32(colonnes[4]);
                champ.Cadrage = colonnes[5].Trim();
                champ.Optionnel = colonnes[6].Trim() == "O";
                champ.ErrMessage = colonnes[7].Trim();
                champs.Add(champ);
            }
            return champs;
        }

        /// <summary>
        /// Position du champ nommé dans l'enregistrement
        /// </summary>
        internal static int Position(List<CChampFmtFic> champs, string nomChamp)
        {
            return champs.TakeWhile(c => c.NomChamp != nomChamp).Sum(c => c.Taille);
        }

        /// <summary>
        /// Valeur du champ commençant à la position debut de la ligne, sans les blancs de cadrage
        /// </summary>
        private string Extraire(string ligne, int debut, CChampFmtFic champ)
        {
            string valeur = debut < ligne.Length ? ligne.Substring(debut, Math.Min(champ.Taille, ligne.Length - debut)) : string.Empty;
            return champ.Cadrage == "D" ? valeur.TrimStart() : valeur.TrimEnd();
        }

        /// <summary>
        /// Contrôle d'une valeur : présence, type de contrôle, liste de référence
        /// </summary>
        private bool ChampCorrect(CChampFmtFic champ, string valeur)
        {
            DateTime date;
            if (valeur.Length == 0)
            {
                return champ.Optionnel;
            }
            if (champ.TypeCtl == "N" && !Regex.IsMatch(valeur, "^[0-9]+$"))
            {
                return false;
            }
            if (champ.TypeCtl == "D" && !DateTime.TryParseExact(valeur, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return false;
            }
            if (champ.RefCtl.Length > 0)
            {
                string cle = (champ.TailleRefCtl > 0 && valeur.Length > champ.TailleRefCtl) ? valeur.Substring(0, champ.TailleRefCtl) : valeur;
                return Array.IndexOf(champ.RefCtl.Split(','), cle) >= 0;
            }
            return true;
        }

        /// <summary>
        /// Définition des colonnes d'une table pour les champs donnés
        /// </summary>
        private string Colonnes(List<CChampFmtFic> champs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (CChampFmtFic champ in champs)
            {
                sb.Append("," + champ.NomChamp + " TEXT(" + champ.Taille + ")");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Requête d'insertion paramétrée d'une ligne de nbValeurs valeurs
        /// </summary>
        private OleDbCommand Insertion(string table, int nbValeurs, OleDbConnection cnx)
        {
            return new OleDbCommand("INSERT INTO " + table + " VALUES (?" + new StringBuilder().Insert(0, ",?", nbValeurs - 1) + ")", cnx);
        }

        /// <summary>
        /// Contrôle les champs d'une occurrence (partie fixe, ou une occurrence de la partie variable) à partir de
        /// la position debut et l'insère, précédée de sa clé ; chaque champ incorrect ajoute une ligne à la table
        /// d'erreurs (clé, code) et au détail du rapport. Renvoie la position qui suit l'occurrence.
        /// </summary>
        private int ControlerChamps(List<CChampFmtFic> champs, string ligne, int debut, object[] cle, OleDbCommand insertion, OleDbCommand insErreur, List<CChampFmtFic> erreurs, List<string> detail)
        {
            List<CChampFmtFic> erreursOccurrence = new List<CChampFmtFic>();
            insertion.Parameters.Clear();
            foreach (object valeurCle in cle)
            {
                insertion.Parameters.AddWithValue("CLE", valeurCle);
            }
            foreach (CChampFmtFic champ in champs)
            {
                string valeur = Extraire(ligne, debut, champ);
                // Un champ blanc est NULL
                insertion.Parameters.AddWithValue(champ.NomChamp, valeur.Length == 0 ? null : valeur);
                if (!ChampCorrect(champ, valeur))
                {
                    erreursOccurrence.Add(champ);
                    detail.Add(string.Format(Log.RF_CHAMP_ERREUR, champ.NomChamp, champ.ErrMessage, valeur));
                }
                debut += champ.Taille;
            }
            insertion.ExecuteNonQuery();

            foreach (CChampFmtFic champ in erreursOccurrence)
            {
                insErreur.Parameters.Clear();
                foreach (object valeurCle in cle)
                {
                    insErreur.Parameters.AddWithValue("CLE", valeurCle);
                }
                insErreur.Parameters.AddWithValue("ERRCOD", Convert.ToInt32(champ.ErrMessage));
                insErreur.ExecuteNonQuery();
            }
            erreurs.AddRange(erreursOccurrence);
            return debut;
        }

        /// <summary>
        /// Charge et contrôle le fichier ; écrit le rapport de format (décomptes) et la liste des enregistrements en erreur
        /// </summary>
        private void Controler(string sType, string sRapport, string sListeErreurs)
        {
            try
            {
                List<CChampFmtFic> champsFix = LireFormat(FileFormatDescriptionFix);
                List<CChampFmtFic> champsVar = LireFormat(FileFormatDescriptionVar);
                CChampFmtFic champNbDiag = champsFix.Find(c => c.NomChamp == "NBDIAG");
                int debutNbDiag = Position(champsFix, "NBDIAG");

                // Tables recréées à chaque contrôle
                BDLib bdLocal = new BDLib(ConnectionString);
                bdLocal.doREQ_ACT("DROP TABLE RIM_FIX");
                bdLocal.doREQ_ACT("DROP TABLE RIM_VAR");
                bdLocal.doREQ_ACT("DROP TABLE RIM_FIX_ERR");
                bdLocal.doREQ_ACT("DROP TABLE RIM_VAR_ERR");
                bdLocal.doREQ_ACT("CREATE TABLE RIM_FIX (NOBS INTEGER" + Colonnes(champsFix) + ")");
                bdLocal.doREQ_ACT("CREATE TABLE RIM_VAR (NOBS INTEGER,NOSEQ INTEGER" + Colonnes(champsVar) + ")");
                bdLocal.doREQ_ACT("CREATE TABLE RIM_FIX_ERR (NOBS INTEGER,ERRCOD INTEGER)");
                bdLocal.doREQ_ACT("CREATE TABLE RIM_VAR_ERR (NOBS INTEGER,NOSEQ INTEGER,ERRCOD INTEGER)");

                PivoineManager.Rapport(sRapport, string.Format(Log.RF_RAPPORT_FORMAT, sType, DateTime.Now, FileToProcess));
                PivoineManager.Rapport(sListeErreurs, string.Format(Log.RF_LISTE_ERREUR, sType, DateTime.Now, FileToProcess));

                int nobs = 0;
                int nbEnregErreur = 0;
                List<CChampFmtFic> erreurs = new List<CChampFmtFic>();
                using (OleDbConnection cnx = new OleDbConnection(ConnectionString))
                {
                    cnx.Open();
                    OleDbCommand insFix = Insertion("RIM_FIX", champsFix.Count + 1, cnx);
                    OleDbCommand insVar = Insertion("RIM_VAR", champsVar.Count + 2, cnx);
                    OleDbCommand insFixErr = Insertion("RIM_FIX_ERR", 2, cnx);
                    OleDbCommand insVarErr = Insertion("RIM_VAR_ERR", 3, cnx);

                    foreach (string ligne in File.ReadLines(FileToProcess, Encoding.Default))
                    {
                        if (ligne.Trim().Length == 0)
                        {
                            continue;
                        }
                        nobs++;
                        List<string> detail = new List<string>();

                        // Partie fixe, puis NBDIAG occurrences de la partie variable (aucune si NBDIAG est incorrect)
                        int debut = ControlerChamps(champsFix, ligne, 0, new object[] { nobs }, insFix, insFixErr, erreurs, detail);
                        int nbOccurrences;
                        int.TryParse(Extraire(ligne, debutNbDiag, champNbDiag), out nbOccurrences);
                        for (int noseq = 1; noseq <= nbOccurrences; noseq++)
                        {
                            debut = ControlerChamps(champsVar, ligne, debut, new object[] { nobs, noseq }, insVar, insVarErr, erreurs, detail);
                        }

                        if (detail.Count > 0)
                        {
                            nbEnregErreur++;
                            PivoineManager.Rapport(sListeErreurs, string.Format(Log.RF_ENREGISTREMENT_ERREUR, nobs, ligne));
                            foreach (string d in detail)
                            {
                                PivoineManager.Rapport(sListeErreurs, d);
                            }
                        }
                    }
                }

                // Décomptes : enregistrements, puis erreurs par champ
                PivoineManager.Rapport(sRapport, string.Format(Log.RF_NB_ENREGISTREMENT, nobs, nobs - nbEnregErreur, nbEnregErreur));
                List<CChampFmtFic> champs = new List<CChampFmtFic>(champsFix);
                champs.AddRange(champsVar);
                foreach (CChampFmtFic champ in champs)
                {
                    int nb = erreurs.FindAll(c => c == champ).Count;
                    if (nb > 0)
                    {
                        PivoineManager.Rapport(sRapport, string.Format(Log.RF_NB_ERREUR_CHAMP, champ.NomChamp, champ.ErrMessage, nb));
                    }
                }
                PivoineManager.Rapport(sRapport, Log.FIN_RAPPORT);
                PivoineManager.Rapport(sListeErreurs, Log.FIN_RAPPORT);
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Contrôle de format des " + sType);
            }
        }
    }
}
