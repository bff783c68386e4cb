// Stand-in de la bibliothèque d'accès aux données QUATEVIA.API.PP.UTILS.BD (BDLib) : requêtes action et import
// de fichiers texte à largeur fixe décrits par un schema.ini, sur le fournisseur OLE DB Jet (ici son stand-in SQLite).
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace QUATEVIA.API.PP.UTILS.BD
{
    public class BDLib
    {
        private string sConnectionString;

        public BDLib(string connectionString)
        {
            sConnectionString = connectionString;
        }

        /// <summary>
        /// Exécute une requête action. Le traitement supprime des tables et crée des index à chaque passage, qu'ils
        /// existent ou non : l'échec d'un DROP ou d'un CREATE INDEX est ignoré, tout autre échec est levé.
        /// </summary>
        public int doREQ_ACT(string sql)
        {
            using (OleDbConnection cnx = new OleDbConnection(sConnectionString))
            {
                cnx.Open();
                try
                {
                    return new OleDbCommand(sql, cnx).ExecuteNonQuery();
                }
                catch (Exception)
                {
                    if (Regex.IsMatch(sql, @"^\s*(DROP\s|CREATE\s+INDEX\s)", RegexOptions.IgnoreCase))
                    {
                        return 0;
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Charge le fichier texte à largeur fixe dans la table, décrite par la section du nom du fichier dans le
        /// schema.ini placé à côté (ColN=NOM Text Width L). Mode 1 : la table est recréée, sinon complétée. Les valeurs sont
        /// débarrassées de leurs blancs ; une valeur vide est NULL.
        /// </summary>
        public void ImporterFichier(string fichier, string table, int mode)
        {
            fichier = fichier.Replace('\\', Path.DirectorySeparatorChar);
            List<string> noms = new List<string>();
            List<int> largeurs = new List<int>();
            bool bSection = false;
            foreach (string ligne in File.ReadAllLines(Path.Combine(Path.GetDirectoryName(fichier), "schema.ini"), Encoding.Default))
            {
                if (ligne.Trim().StartsWith("["))
                {
                    bSection = ligne.Trim().Equals("[" + Path.GetFileName(fichier) + "]", StringComparison.OrdinalIgnoreCase);
                }
                Match colonne = Regex.Match(ligne, @"^\s*Col\d+\s*=\s*""?(\w+)""?\s+\w+\s+Width\s+(\d+)", RegexOptions.IgnoreCase);
                if (bSection && colonne.Success)
                {
                    noms.Add(colonne.Groups[1].Value);
                    largeurs.Add(int.Parse(colonne.Groups[2].Value));
                }
            }
            if (noms.Count == 0)
            {
                throw new Exception("schema.ini : aucune colonne décrite pour " + Path.GetFileName(fichier));
            }

            if (mode == 1)
            {
                doREQ_ACT("DROP TABLE " + table);
            }
            List<string> definitions = new List<string>();
            for (int i = 0; i < noms.Count; i++)
            {
                definitions.Add(noms[i] + " TEXT(" + largeurs[i] + ")");
            }
            doREQ_ACT("CREATE TABLE IF NOT EXISTS " + table + " (" + string.Join(",", definitions.ToArray()) + ")");

            using (OleDbConnection cnx = new OleDbConnection(sConnectionString))
            {
                cnx.Open();
                OleDbCommand cmd = new OleDbCommand("INSERT INTO " + table + " (" + string.Join(",", noms.ToArray()) + ") VALUES (" + string.Join(",", noms.ConvertAll(n => "?").ToArray()) + ")", cnx);
                foreach (string ligne in File.ReadAllLines(fichier, Encoding.Default))
                {
                    cmd.Parameters.Clear();
                    int debut = 0;
                    for (int i = 0; i < noms.Count; i++)
                    {
                        string valeur = debut < ligne.Length ? ligne.Substring(debut, Math.Min(largeurs[i], ligne.Length - debut)).Trim() : string.Empty;
                        cmd.Parameters.AddWithValue(noms[i], valeur.Length == 0 ? null : valeur);
                        debut += largeurs[i];
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
