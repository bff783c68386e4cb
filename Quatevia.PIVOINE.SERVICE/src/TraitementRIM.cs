using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Quatevia.PIVOINE.COMMON;

namespace Quatevia.PIVOINE.SERVICE
{
    /// <summary>
    /// Nom    : TraitementRIM
    /// Objet  : Base des traitements RPS et RPA lancés par la fenêtre : chemins du répertoire de travail,
    ///          contrôle préliminaire et préparation de l'anonymisation
    /// </summary>
    public abstract class TraitementRIM
    {
        #region private declarations
        private string sRepTrav;
        private int iAnnee;
        private bool bDgf;
        /// <summary>Index de la période dans la liste de la fenêtre</summary>
        protected int iIndexTrimestre;
        #endregion

        public string RepTrav
        {
            get
            {
                return sRepTrav;
            }

            set
            {
                sRepTrav = value;
            }
        }

        public int Annee
        {
            get
            {
                return iAnnee;
            }

            set
            {
                iAnnee = value;
            }
        }

        /// <summary>
        ///  Statut DGF (sinon OQN) : le FINESS contrôlé est le FINESS juridique en DGF, géographique en OQN
        /// </summary>
        public bool BDgf
        {
            get
            {
                return bDgf;
            }

            set
            {
                bDgf = value;
            }
        }

        /// <summary>
        /// Chemin d'un fichier du répertoire de travail dont le sous-répertoire est donné par le paramètre sCleRepertoire
        /// </summary>
        protected string Chemin(string sCleRepertoire, string sNom)
        {
            return sRepTrav + ConfigurationSettings.AppSettings[sCleRepertoire] + sNom;
        }

        protected string RepRef
        {
            get { return Chemin("REP_REF", string.Empty).TrimEnd('\\'); }
        }

        protected string RepFichiers
        {
            get { return Chemin("REP_FICHIERS", string.Empty).TrimEnd('\\'); }
        }

        protected string ConnectionString
        {
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Chemin("REP_BD", "pivoine.mdb"); }
        }

        /// <summary>
        /// Trimestre sauvegardé correspondant à la période choisie
        /// </summary>
        protected string Trimestre
        {
            get
            {
                int iTrimestre;
                Utils.CalcNoTrimestre(out iTrimestre, iIndexTrimestre);
                return iTrimestre.ToString();
            }
        }

        /// <summary>
        /// Contrôle préliminaire : garde dans {type}.ctrl.txt (répertoire des fichiers) les enregistrements qui ont la
        /// longueur de la partie fixe, le FINESS sauvegardé et une date (champ sChampDate) de l'année choisie, au plus
        /// tard le dernier mois du trimestre (toute l'année pour la période 0). Ecrit le rapport (décomptes) et la
        /// liste des enregistrements rejetés.
        /// </summary>
        protected void ControlePreliminaire(string sType, string sFichier, string sChampDate, string sRapport, string sListe)
        {
            List<CChampFmtFic> champs = ControlRIM.LireFormat(Chemin("REP_REF", "fix_" + sType.ToLower() + ".fmt"));
            int iLongueurFixe = champs.Sum(c => c.Taille);
            int iDebutFiness = ControlRIM.Position(champs, bDgf ? "FINESSJUR" : "FINESSGEO");
            int iDebutDate = ControlRIM.Position(champs, sChampDate);
            string sFiness = Utils.LireFINESS();
            int iMoisMax = Convert.ToInt32(Trimestre) == 0 ? 12 : Convert.ToInt32(Trimestre) * 3;
            int nbLus = 0;
            int nbRetenus = 0;

            PivoineManager.Rapport(sRapport, string.Format(Log.RP_RAPPORT_PRELIMINAIRE, sType, DateTime.Now, sFichier));
            PivoineManager.Rapport(sListe, string.Format(Log.RP_LISTE_ERREUR, sType, DateTime.Now, sFichier));
            using (StreamWriter swCtrl = new StreamWriter(Chemin("REP_FICHIER", sType.ToLower() + ".ctrl.txt"), false, Encoding.Default))
            {
                foreach (string ligne in File.ReadLines(sFichier, Encoding.Default))
                {
                    if (ligne.Trim().Length == 0)
                    {
                        continue;
                    }
                    nbLus++;
                    DateTime date;
                    string sMotif = null;
                    if (ligne.Length < iLongueurFixe)
                    {
                        sMotif = string.Format(Log.RP_MOTIF_LONGUEUR, ligne.Length, iLongueurFixe);
                    }
                    else if (ligne.Substring(iDebutFiness, sFiness.Length) != sFiness)
                    {
                        sMotif = string.Format(Log.RP_MOTIF_FINESS, ligne.Substring(iDebutFiness, sFiness.Length), sFiness);
                    }
                    else if (!DateTime.TryParseExact(ligne.Substring(iDebutDate, 8), "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                             || date.Year != iAnnee || date.Month > iMoisMax)
                    {
                        sMotif = string.Format(Log.RP_MOTIF_PERIODE, sChampDate, ligne.Substring(iDebutDate, 8), Trimestre, iAnnee);
                    }

                    if (sMotif == null)
                    {
                        swCtrl.WriteLine(ligne);
                        nbRetenus++;
                    }
                    else
                    {
                        PivoineManager.Rapport(sListe, string.Format(Log.RP_ENREGISTREMENT_REJETE, nbLus, sMotif, ligne));
                    }
                }
            }
            PivoineManager.Rapport(sRapport, string.Format(Log.RP_NB_ENREGISTREMENT, nbLus, nbRetenus, nbLus - nbRetenus));
            PivoineManager.Rapport(sRapport, Log.FIN_RAPPORT);
            PivoineManager.Rapport(sListe, Log.FIN_RAPPORT);
        }

        /// <summary>
        /// Anonymisation préparée pour le fichier contrôlé {type}.ctrl.txt : base, référentiels, répertoire des fichiers,
        /// FINESS sauvegardés, trimestre et année
        /// </summary>
        protected AnoPsy CreerAnoPsy(string sType)
        {
            AnoPsy ano = new AnoPsy();
            ano.ConnectionString = ConnectionString;
            ano.ReferenceDir = RepRef;
            ano.OutputDir = RepFichiers;
            ano.FileToProcess = Chemin("REP_FICHIER", sType.ToLower() + ".ctrl.txt");
            ano.FINESS_EJ = Utils.LireFINESSEtab();
            ano.FINESS_GEO = Utils.LireFINESSGeo();
            ano.Trimestre = Trimestre;
            ano.Annee = iAnnee.ToString();
            ano.RepTrav = sRepTrav;
            return ano;
        }
    }
}
