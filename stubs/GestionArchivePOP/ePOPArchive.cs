// Stand-in de GestionArchivePOP.dll (bibliothèque extérieure) : l'archive confiée à e-POP.
// L'archive (ArchiveFilePath) est un zip qui contient le zip des fichiers ajoutés (DatafileName), construit dans
// RepertoireTemporaire, et le descripteur archive.txt : les propriétés de l'archive (nom=valeur), puis une ligne
// fichier=nom par fichier de données.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GestionArchivePop
{
    public class ePOPArchive
    {
        private const string DESCRIPTEUR = "archive.txt";
        private List<string> fichiers = new List<string>();

        public string Annee { get; set; }
        public string Finess { get; set; }
        public string Periode { get; set; }
        public string Statut { get; set; }
        public string ApplicationCible { get; set; }
        public string ChampPMSI { get; set; }
        public string TypeArchive { get; set; }
        public string ApplicationGeneratrice { get; set; }
        public string SignatureApplicationGeneratrice { get; set; }
        public string NbPartiesArchive { get; set; }
        public string NumeroArchive { get; set; }
        public string ArchiveID { get; set; }
        public string DatafileName { get; set; }
        public string ArchiveFilePath { get; set; }
        public string RepertoireTemporaire { get; set; }

        /// <summary>
        /// Nom du fichier, chemin écrit avec des '\' ou des '/'
        /// </summary>
        private static string Nom(string chemin)
        {
            return Path.GetFileName(chemin.Replace('\\', Path.DirectorySeparatorChar));
        }

        public void ajoutFichier(string fichier)
        {
            fichiers.Add(fichier);
        }

        public void construitArchive()
        {
            string data = Path.Combine(RepertoireTemporaire, DatafileName);
            File.Delete(data);
            using (ZipArchive zipData = ZipFile.Open(data, ZipArchiveMode.Create))
            {
                foreach (string fichier in fichiers)
                {
                    zipData.CreateEntryFromFile(fichier, Nom(fichier));
                }
            }

            File.Delete(ArchiveFilePath);
            using (ZipArchive archive = ZipFile.Open(ArchiveFilePath, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(data, DatafileName);
                using (StreamWriter descripteur = new StreamWriter(archive.CreateEntry(DESCRIPTEUR).Open(), Encoding.UTF8))
                {
                    foreach (System.Reflection.PropertyInfo propriete in GetType().GetProperties())
                    {
                        if (propriete.Name != "ArchiveFilePath" && propriete.Name != "RepertoireTemporaire")
                        {
                            descripteur.WriteLine(propriete.Name + "=" + propriete.GetValue(this, null));
                        }
                    }
                    foreach (string fichier in fichiers)
                    {
                        descripteur.WriteLine("fichier=" + Nom(fichier));
                    }
                }
            }
            File.Delete(data);
        }

        /// <summary>
        /// Rouvre l'archive et lit chacun des fichiers de données que le descripteur annonce ; lève une exception si
        /// l'archive n'est pas complète ou pas lisible
        /// </summary>
        public void verifieArchive(string archive)
        {
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                ZipArchiveEntry descripteur = zip.GetEntry(DESCRIPTEUR);
                ZipArchiveEntry data = zip.GetEntry(DatafileName);
                if (descripteur == null || data == null)
                {
                    throw new InvalidDataException("Archive incomplète : " + archive);
                }
                using (StreamReader lecteur = new StreamReader(descripteur.Open(), Encoding.UTF8))
                using (ZipArchive zipData = new ZipArchive(data.Open(), ZipArchiveMode.Read))
                {
                    string ligne;
                    while ((ligne = lecteur.ReadLine()) != null)
                    {
                        if (!ligne.StartsWith("fichier="))
                        {
                            continue;
                        }
                        ZipArchiveEntry entree = zipData.GetEntry(ligne.Substring(8));
                        if (entree == null)
                        {
                            throw new InvalidDataException("Fichier absent de l'archive : " + ligne.Substring(8));
                        }
                        using (Stream contenu = entree.Open())
                        {
                            contenu.CopyTo(Stream.Null);
                        }
                    }
                }
            }
        }

        public void razArchive()
        {
            fichiers.Clear();
            foreach (System.Reflection.PropertyInfo propriete in GetType().GetProperties())
            {
                propriete.SetValue(this, null, null);
            }
        }
    }
}
