using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using UtilPOP;

namespace Quatevia.PIVOINE.COMMON
{
    /// <summary>
    /// Nom    : Utils
    /// Objet  : Paramètres gardés d'une utilisation sur l'autre (statut, trimestre, année, FINESS) dans le fichier .ini
    ///          du répertoire de travail (paramètre FICHIER_INI), section Param
    /// </summary>
    public static class Utils
    {
        private const string SECTION = "Param";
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

        private static string Lire(string sCle)
        {
            try
            {
                return new IniFile(sRepTrav + ConfigurationSettings.AppSettings["FICHIER_INI"]).IniReadValue(SECTION, sCle);
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Lecture du paramètre " + sCle);
            }
        }

        private static void Ecrire(string sCle, string sValeur)
        {
            try
            {
                new IniFile(sRepTrav + ConfigurationSettings.AppSettings["FICHIER_INI"]).IniWriteValue(SECTION, sCle, sValeur);
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Ecriture du paramètre " + sCle);
            }
        }

        /// <summary>
        /// Sauvegarde le trimestre (0 à 4), l'année et le statut
        /// </summary>
        public static void SaveParams(int periode, int annee, int statut)
        {
            Ecrire("TRIMESTRE", periode.ToString());
            Ecrire("ANNEE", annee.ToString());
            Ecrire("STATUT", statut.ToString());
        }

        public static string LireTRIMESTRE()
        {
            return Lire("TRIMESTRE");
        }

        public static string LireANNEE()
        {
            return Lire("ANNEE");
        }

        /// <summary>
        /// Statut sauvegardé, 0 s'il n'y en a pas
        /// </summary>
        public static int LireStatut()
        {
            string sStatut = Lire("STATUT");
            return sStatut.Length == 0 ? 0 : Convert.ToInt32(sStatut);
        }

        /// <summary>
        /// Sauvegarde le FINESS retenu selon le statut, et les FINESS juridique (établissement) et géographique
        /// </summary>
        public static void SaveFINESS(string finess, string finessEtab, string finessGeo)
        {
            Ecrire("FINESS", finess);
            Ecrire("FINESS_ETAB", finessEtab);
            Ecrire("FINESS_GEO", finessGeo);
        }

        public static string LireFINESS()
        {
            return Lire("FINESS");
        }

        public static string LireFINESSEtab()
        {
            return Lire("FINESS_ETAB");
        }

        public static string LireFINESSGeo()
        {
            return Lire("FINESS_GEO");
        }

        public static void RAZ_FINESS()
        {
            SaveFINESS(string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Trimestre sauvegardé pour un index de la liste des périodes : index 0 à 3 pour les trimestres 1 à 4,
        /// index 4 pour la période 0
        /// </summary>
        public static void CalcNoTrimestre(out int periode, int comboIndex)
        {
            periode = (comboIndex == 4) ? 0 : comboIndex + 1;
        }

        /// <summary>
        /// Nom de base de l'archive et de la sauvegarde : FINESS.année.trimestre
        /// </summary>
        public static string ReturnParams()
        {
            return LireFINESS() + "." + LireANNEE() + "." + LireTRIMESTRE();
        }

        /// <summary>
        /// Ouvre un document avec l'application associée. Sous Mono, l'ouverture par le shell échoue toujours
        /// (Process.Start lève « Access denied » sans appeler l'ouvreur du bureau) : le document est alors confié à xdg-open.
        /// </summary>
        public static void OuvrirDocument(string sFichier)
        {
            try
            {
                Process.Start(sFichier);
            }
            catch (Win32Exception) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + sFichier.Replace('\\', '/') + "\"") { UseShellExecute = false });
            }
        }
    }
}
