using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Quatevia.PIVOINE.COMMON
{
    /// <summary>
    /// Nom    : OSauvegarde
    /// Objet  : Sauvegarde d'un traitement : un zip dans le répertoire de sauvegarde, nommé par les paramètres du
    ///          traitement et sa date, qui range les fichiers d'entrée sous in/, les fichiers produits sous out/ et
    ///          les rapports sous log/
    /// </summary>
    public class OSauvegarde : IDisposable
    {
        private string sRepertoire;
        private string sNom;
        private List<KeyValuePair<string, string>> fichiers = new List<KeyValuePair<string, string>>();

        public void MajParam(string repertoire, string nom)
        {
            sRepertoire = repertoire;
            sNom = nom;
        }

        /// <summary>
        /// Ajoute le fichier à la sauvegarde sous le répertoire donné du zip
        /// </summary>
        private void Ajouter(string fichier, string repertoireZip)
        {
            fichiers.Add(new KeyValuePair<string, string>(fichier, repertoireZip + "/" + Path.GetFileName(fichier.Replace('\\', Path.DirectorySeparatorChar))));
        }

        public void AjoutZipIn(string fichier)
        {
            Ajouter(fichier, "in");
        }

        public void AjoutZipOut(string fichier, bool isLog)
        {
            Ajouter(fichier, isLog ? "log" : "out");
        }

        public void CreaSauvegarde()
        {
            try
            {
                string sZip = sRepertoire + sNom + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
                using (ZipArchive zip = ZipFile.Open(sZip, ZipArchiveMode.Create))
                {
                    foreach (KeyValuePair<string, string> fichier in fichiers)
                    {
                        zip.CreateEntryFromFile(fichier.Key, fichier.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "CreaSauvegarde");
            }
        }

        public void Dispose()
        {
            fichiers.Clear();
        }
    }
}
