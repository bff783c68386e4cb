// Stand-in de atihutils.dll (bibliothèque utilitaire extérieure) : lecture et écriture d'un fichier .ini
// ([section] puis cle=valeur), en code managé à la place de l'API de profils de Windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UtilPOP
{
    public class IniFile
    {
        private string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// Ligne de la clé dans la section (-1 si absente) ; finSection reçoit la ligne qui suit la section (-1 si la section est absente)
        /// </summary>
        private static int Chercher(List<string> lignes, string Section, string Key, out int finSection)
        {
            finSection = -1;
            bool bSection = false;
            for (int i = 0; i < lignes.Count; i++)
            {
                string ligne = lignes[i].Trim();
                if (ligne.StartsWith("["))
                {
                    bSection = ligne.Equals("[" + Section + "]", StringComparison.OrdinalIgnoreCase);
                }
                else if (bSection && ligne.Split('=')[0].Trim().Equals(Key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
                if (bSection)
                {
                    finSection = i + 1;
                }
            }
            return -1;
        }

        private List<string> Lignes()
        {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lignes = Lignes();
            int finSection;
            int i = Chercher(lignes, Section, Key, out finSection);
            if (i >= 0)
            {
                lignes[i] = Key + "=" + Value;
            }
            else if (finSection >= 0)
            {
                lignes.Insert(finSection, Key + "=" + Value);
            }
            else
            {
                lignes.Add("[" + Section + "]");
                lignes.Add(Key + "=" + Value);
            }
            File.WriteAllLines(path, lignes.ToArray(), Encoding.Default);
        }

        /// <summary>
        /// Valeur de la clé, chaîne vide si la clé ou le fichier est absent
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            List<string> lignes = Lignes();
            int finSection;
            int i = Chercher(lignes, Section, Key, out finSection);
            return i >= 0 ? lignes[i].Split(new char[] { '=' }, 2)[1].Trim() : string.Empty;
        }
    }
}
