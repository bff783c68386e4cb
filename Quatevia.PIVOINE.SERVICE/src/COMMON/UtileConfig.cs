using System;
using System.Collections.Generic;
using System.IO;

namespace Quatevia.PIVOINE.COMMON
{
    /// <summary>
    /// Nom    : UtileConfig
    /// Objet  : Lecture d'un texte de paramétrage fait de groupes : une ligne [Groupe] puis une valeur par ligne
    /// </summary>
    public class UtileConfig
    {
        private string sTexte;

        public UtileConfig(string texte)
        {
            sTexte = texte;
        }

        /// <summary>
        /// Valeurs du groupe, dans l'ordre du texte
        /// </summary>
        public string[] GetGroupeValeur(string groupe)
        {
            try
            {
                List<string> valeurs = new List<string>();
                bool bGroupe = false;
                StringReader lecteur = new StringReader(sTexte);
                string ligne;
                while ((ligne = lecteur.ReadLine()) != null)
                {
                    ligne = ligne.Trim();
                    if (ligne.StartsWith("["))
                    {
                        bGroupe = ligne == "[" + groupe + "]";
                    }
                    else if (bGroupe && ligne.Length > 0)
                    {
                        valeurs.Add(ligne);
                    }
                }
                return valeurs.ToArray();
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "GetGroupeValeur " + groupe);
            }
        }
    }
}
