/*
 * Travail gives each test an isolated working directory under the system temp folder. It copies
 * the reference files from the test binaries' ref folder into it and repoints the static
 * PivoineManager there. It also writes and reads text files in the default encoding and builds an
 * AnoPsy set up for FINESS 750000001/750000002, quarter 1 of 2025. Its static helpers build
 * fixed-width RPS and RPA records whose field widths and padding come from the delivered .fmt
 * layout files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Quatevia.PIVOINE.COMMON;
using Quatevia.PIVOINE.SERVICE;
using Xunit;

// Les traitements partagent le répertoire de travail de PivoineManager et les compteurs statiques d'AnoPsy
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quatevia.PIVOINE.Tests
{
    /// <summary>
    /// Répertoire de travail de test et fichiers RIM-P construits selon les fichiers .fmt livrés
    /// </summary>
    internal class Travail
    {
        /// <summary>
        /// Folder beside the test binaries; it must hold the fix_ and var_ .fmt files that Format
        /// reads.
        /// </summary>
        public static readonly string RepRef = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ref");

        public string Rep { get; private set; }

        public Travail()
        {
            // The GUID in "N" form (32 hex digits, no dashes) keeps each test's directory
            // distinct.
            Rep = Path.Combine(Path.GetTempPath(), "pivoine_" + Guid.NewGuid().ToString("N"));
            foreach (string sousRepertoire in new[] { "fichiers", "bd", "ref", "export", "sauvegarde", "temp" })
            {
                Directory.CreateDirectory(Path.Combine(Rep, sousRepertoire));
            }
            // Référentiels recopiés dans le répertoire de travail, comme au lancement de la fenêtre
            foreach (string fichier in Directory.GetFiles(RepRef))
            {
                File.Copy(fichier, Path.Combine(Rep, "ref", Path.GetFileName(fichier)));
            }
            // RepTrav is set before ReConfigure so the reconfiguration picks up this directory.
            PivoineManager.RepTrav = Rep;
            PivoineManager.ReConfigure();
        }

        public string Fichiers
        {
            get { return Path.Combine(Rep, "fichiers"); }
        }

        public string ConnectionString
        {
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Rep + "\\bd\\pivoine.mdb"; }
        }

        /// <summary>
        /// The path is relative to Rep, not to the fichiers subfolder.
        /// </summary>
        public string Ecrire(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(Rep, nom);
            // The same encoding is used in Lire, so text written here reads back unchanged.
            File.WriteAllLines(chemin, lignes, Encoding.Default);
            return chemin;
        }

        public string Lire(string chemin)
        {
            return File.ReadAllText(Path.Combine(Rep, chemin), Encoding.Default);
        }

        public AnoPsy Anonymiseur(string fichier)
        {
            AnoPsy ano = new AnoPsy();
            ano.ConnectionString = ConnectionString;
            // ReferenceDir points at the binaries' ref folder, not at the copy inside Rep.
            ano.ReferenceDir = RepRef;
            ano.OutputDir = Fichiers;
            ano.FileToProcess = fichier;
            ano.FINESS_EJ = "750000001";
            ano.FINESS_GEO = "750000002";
            ano.Trimestre = "1";
            ano.Annee = "2025";
            ano.RepTrav = Rep;
            return ano;
        }

        /// <summary>
        /// Enregistrement à largeur fixe : les valeurs des champs de fix_{type}.fmt, puis des occurrences de var_{type}.fmt
        /// </summary>
        public static string Ligne(string type, IEnumerable<string> valeurs)
        {
            // Each layout line is split on ';': column 1 is the width and column 5 the alignment
            // flag.
            List<string[]> champs = Format("fix_" + type + ".fmt");
            // Values beyond the fixed fields all use the first line of the variable layout, such
            // as diagnosis codes after their count.
            string[] champVar = Format("var_" + type + ".fmt")[0];
            StringBuilder sb = new StringBuilder();
            int i = 0;
            foreach (string valeur in valeurs)
            {
                string[] champ = i < champs.Count ? champs[i] : champVar;
                int taille = int.Parse(champ[1]);
                // With a width of 8, "F200" becomes "F200    ", or "    F200" when the flag is
                // "D". A longer value is left as is and lengthens the record.
                sb.Append(champ[5] == "D" ? valeur.PadLeft(taille) : valeur.PadRight(taille));
                i++;
            }
            return sb.ToString();
        }

        private static List<string[]> Format(string nom)
        {
            // Lines starting with # are treated as comments and skipped.
            return File.ReadAllLines(Path.Combine(RepRef, nom)).Where(l => !l.StartsWith("#")).Select(l => l.Split(';')).ToList();
        }

        public static string Rps(string ipp, string datnaiss, string nosej, string datdebseq, string datfinseq, params string[] diags)
        {
            return Ligne("rps", ChampsRps(ipp, datnaiss, nosej, datdebseq, datfinseq, diags));
        }

        /// <summary>
        /// Exposed as an array so a test can change one field, such as the FINESS, before passing
        /// it to Ligne.
        /// </summary>
        public static string[] ChampsRps(string ipp, string datnaiss, string nosej, string datdebseq, string datfinseq, params string[] diags)
        {
            // The diagnosis count precedes the codes: passing "F101" and "F102" appends "2" and
            // then both codes.
            return new[] { "750000001", "750000002", "P14", ipp, datnaiss, "1", "75012", "01", nosej, "01012025", "6", "", "", "", "",
                "U001", "75G01", "1", "", datdebseq, datfinseq, "10", "", "", "1", "2", "1", "1", "1", "1", "", "F200", diags.Length.ToString() }.Concat(diags).ToArray();
        }

        public static string Rpa(string ipp, string datnaiss, string datact, params string[] diags)
        {
            return Ligne("rpa", ChampsRpa(ipp, datnaiss, datact, diags));
        }

        public static string[] ChampsRpa(string ipp, string datnaiss, string datact, params string[] diags)
        {
            return new[] { "750000001", "750000002", "P15", ipp, datnaiss, "2", "69003", "01", "U002", "69G01", datact, "E", "L01", "M", "1", "", "F320", diags.Length.ToString() }.Concat(diags).ToArray();
        }
    }
}
