using System;
using System.Configuration;
using System.IO;
using System.Text;

namespace Quatevia.PIVOINE.COMMON
{
    /// <summary>
    /// Nom    : PivoineManager
    /// Objet  : Ecriture des rapports texte du traitement dans le répertoire log du répertoire de travail
    ///          (RepTrav + REP_LOG + le nom de fichier donné par le paramètre du même nom que le rapport)
    /// </summary>
    public static class PivoineManager
    {
        private static string sRepTrav = string.Empty;

        /// <summary>
        ///  Répertoire de travail
        /// </summary>
        public static string RepTrav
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

        /// <summary>
        /// Reprend le répertoire de travail courant : crée son répertoire log s'il n'existe pas
        /// </summary>
        public static void ReConfigure()
        {
            try
            {
                Directory.CreateDirectory(sRepTrav + ConfigurationSettings.AppSettings["REP_LOG"]);
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "ReConfigure");
            }
        }

        /// <summary>
        /// Ajoute une ligne au rapport dont le nom de fichier est donné par le paramètre sParametreFichier
        /// </summary>
        public static void Rapport(string sParametreFichier, string sLigne)
        {
            try
            {
                File.AppendAllText(sRepTrav + ConfigurationSettings.AppSettings["REP_LOG"] + ConfigurationSettings.AppSettings[sParametreFichier], sLigne + Environment.NewLine, Encoding.Default);
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Rapport " + sParametreFichier);
            }
        }

        public static void RapportChainageSejour(string sLigne)
        {
            Rapport("RAPPORT_CHAINAGE_SEJOUR", sLigne);
        }

        public static void ErreurAnoHospChainageSejour(string sLigne)
        {
            Rapport("ERREUR_ANO_HOSP_CHAINAGE_SEJOUR", sLigne);
        }

        public static void ErreurHospPmsiChainageSejour(string sLigne)
        {
            Rapport("ERREUR_HOSP_PMSI_CHAINAGE_SEJOUR", sLigne);
        }
    }
}
