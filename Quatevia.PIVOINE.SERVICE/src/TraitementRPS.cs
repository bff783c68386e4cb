using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Quatevia.PIVOINE.COMMON;

namespace Quatevia.PIVOINE.SERVICE
{
    /// <summary>
    /// Nom    : TraitementRPS
    /// Objet  : Traitement des RPS lancé par la fenêtre : contrôle préliminaire, création du HOSP-PMSI,
    ///          anonymisation, chaînage des séjours
    /// </summary>
    public class TraitementRPS : TraitementRIM
    {
        #region private declarations
        private string sFichierRPS;
        private string sFichierAnoHosp;
        private string sFichierHospPmsi;
        private dsCtls _CtlsLog;
        #endregion

        public string FichierRPS
        {
            get
            {
                return sFichierRPS;
            }

            set
            {
                sFichierRPS = value;
            }
        }

        public string FichierAnoHosp
        {
            get
            {
                return sFichierAnoHosp;
            }

            set
            {
                sFichierAnoHosp = value;
            }
        }

        public string FichierHospPmsi
        {
            get
            {
                return sFichierHospPmsi;
            }

            set
            {
                sFichierHospPmsi = value;
            }
        }

        /// <summary>
        ///  Index de la période dans la liste de la fenêtre
        /// </summary>
        public int IndexCombo
        {
            get
            {
                return iIndexTrimestre;
            }

            set
            {
                iIndexTrimestre = value;
            }
        }

        /// <summary>
        ///  Erreurs du contrôle des séquences de la dernière anonymisation
        /// </summary>
        public dsCtls CtlsLog
        {
            get
            {
                return _CtlsLog;
            }
        }

        /// <summary>
        /// Contrôle préliminaire des RPS : rps.ctrl.txt
        /// </summary>
        public void Tt_Preli_RPS()
        {
            try
            {
                ControlePreliminaire("RPS", sFichierRPS, "DATFINSEQ", "RAPPORT_PRELIMINAIRE_RPS", "RAPPORT_LISTE_ERREUR_ENREGIST_PRE_RPS");
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Contrôle préliminaire des RPS");
            }
        }

        /// <summary>
        /// Crée hosp_pmsi.autogen.txt dans le répertoire des fichiers : une ligne de 40 caractères par numéro de séjour
        /// du RPS, le numéro administratif étant le numéro de séjour. FichierHospPmsi le désigne ensuite.
        /// </summary>
        public void Creer_HOSP_PMSI()
        {
            try
            {
                List<CChampFmtFic> champs = ControlRIM.LireFormat(Chemin("REP_REF", "fix_rps.fmt"));
                CChampFmtFic champNoSej = champs.Find(c => c.NomChamp == "NOSEJ");
                int iDebut = ControlRIM.Position(champs, "NOSEJ");
                List<string> sejours = new List<string>();
                foreach (string ligne in File.ReadLines(sFichierRPS, Encoding.Default))
                {
                    string sNoSej = ligne.Length >= iDebut + champNoSej.Taille ? ligne.Substring(iDebut, champNoSej.Taille).Trim() : string.Empty;
                    if (sNoSej.Length > 0 && !sejours.Contains(sNoSej))
                    {
                        sejours.Add(sNoSej);
                    }
                }
                sFichierHospPmsi = Chemin("REP_FICHIERS", "hosp_pmsi.autogen.txt");
                File.WriteAllLines(sFichierHospPmsi, sejours.ConvertAll(s => s.PadRight(20) + s.PadRight(20)).ToArray(), Encoding.Default);
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Création du fichier HOSP-PMSI");
            }
        }

        /// <summary>
        /// Anonymisation des RPS contrôlés : rps.rpsa et rps.ctls
        /// </summary>
        public void Anonymiser_RPS()
        {
            try
            {
                AnoPsy ano = CreerAnoPsy("RPS");
                ano.AnonymiserRPS();
                _CtlsLog = ano.CtlsLog;
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Anonymisation des RPS");
            }
        }

        /// <summary>
        /// Chaînage des séjours anonymisés avec les fichiers ANO-HOSP et HOSP-PMSI : chainage.ano.txt
        /// </summary>
        public void Chainer_RPS()
        {
            try
            {
                ChainagePsy chainage = new ChainagePsy();
                chainage.ConnectionString = ConnectionString;
                chainage.ReferenceDir = RepRef;
                chainage.OutputDir = RepFichiers;
                chainage.AnoHosp_File = sFichierAnoHosp;
                chainage.HospPMSI_File = sFichierHospPmsi;
                chainage.ResultFile = Chemin("REP_FICHIERS", "chainage.ano.txt");
                chainage.FINESS_EJ = Utils.LireFINESSEtab();
                chainage.FINESS_GEO = Utils.LireFINESSGeo();
                chainage.Trimestre = Trimestre;
                chainage.Annee = Annee.ToString();
                chainage.Creer_ANO();
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Chaînage des séjours");
            }
        }
    }
}
