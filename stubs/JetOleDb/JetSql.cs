// Stand-in du fournisseur OLE DB Jet : traduction vers SQLite de ce que les requêtes Jet du traitement utilisent.
//  - fonctions Jet STRING$, STRING, RIGHT$, RIGHT, MID$, CSTR et l'agrégat FIRST (fonctions SQLite de même nom,
//    RIGHT, mot réservé de SQLite, devenant RIGHT$) ;
//  - '+' entre chaînes devient '||' ; "DELETE * FROM" devient "DELETE FROM" ; "DROP INDEX i ON t" devient "DROP INDEX i" ;
//  - "INSERT INTO t SELECT ..." sans liste de colonnes remplit les colonnes de t par leur nom, comme Jet.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private static bool bEnregistrees = false;

        internal static void EnregistrerFonctions()
        {
            lock (typeof(JetSql))
            {
                if (!bEnregistrees)
                {
                    foreach (Type fonction in new Type[] { typeof(FonctionString), typeof(FonctionStringJet), typeof(FonctionRight), typeof(FonctionMid), typeof(FonctionCStr), typeof(FonctionFirst) })
                    {
                        SqliteFunction.RegisterFunction(fonction);
                    }
                    bEnregistrees = true;
                }
            }
        }

        /// <summary>
        /// Traduit une requête Jet en requête SQLite
        /// </summary>
        internal static string Traduire(string sql, SqliteConnection cnx)
        {
            // Les littéraux '...' restent tels quels ; seul le texte hors littéraux est traduit
            StringBuilder resultat = new StringBuilder();
            foreach (Match partie in Regex.Matches(sql, "'(?:[^']|'')*'|[^']+"))
            {
                if (partie.Value.StartsWith("'"))
                {
                    resultat.Append(partie.Value);
                }
                else
                {
                    string code = partie.Value.Replace("+", "||");
                    resultat.Append(Regex.Replace(code, @"\bRIGHT\s*\(", "RIGHT$(", RegexOptions.IgnoreCase));
                }
            }
            string requete = resultat.ToString();
            requete = Regex.Replace(requete, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
            requete = Regex.Replace(requete, @"^\s*DROP\s+INDEX\s+(\w+)\s+ON\s+\w+\s*$", "DROP INDEX $1", RegexOptions.IgnoreCase);

            Match insertion = Regex.Match(requete, @"^\s*INSERT\s+INTO\s+(\w+)\s+(SELECT\b.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (insertion.Success)
            {
                // Colonnes nommées comme celles que la sélection renvoie
                List<string> colonnes = new List<string>();
                using (SqliteCommand cmd = new SqliteCommand(insertion.Groups[2].Value, cnx))
                using (SqliteDataReader lecteur = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                {
                    for (int i = 0; i < lecteur.FieldCount; i++)
                    {
                        colonnes.Add(lecteur.GetName(i));
                    }
                }
                requete = "INSERT INTO " + insertion.Groups[1].Value + " (" + string.Join(",", colonnes.ToArray()) + ") " + insertion.Groups[2].Value;
            }
            return requete;
        }

        private static string Texte(object valeur)
        {
            return Convert.ToString(valeur, CultureInfo.CurrentCulture);
        }

        /// <summary>STRING$(n, c) : n fois le premier caractère de c</summary>
        [SqliteFunction(Name = "STRING$", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class FonctionString : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return new string(Texte(args[1])[0], Convert.ToInt32(args[0]));
            }
        }

        [SqliteFunction(Name = "STRING", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class FonctionStringJet : FonctionString
        {
        }

        /// <summary>RIGHT$(s, n) : les n derniers caractères de s</summary>
        [SqliteFunction(Name = "RIGHT$", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class FonctionRight : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull)
                {
                    return DBNull.Value;
                }
                string s = Texte(args[0]);
                int n = Convert.ToInt32(args[1]);
                return n >= s.Length ? s : s.Substring(s.Length - n);
            }
        }

        /// <summary>MID$(s, debut, longueur) : debut compté à partir de 1</summary>
        [SqliteFunction(Name = "MID$", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class FonctionMid : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull)
                {
                    return DBNull.Value;
                }
                string s = Texte(args[0]);
                int debut = Math.Min(Convert.ToInt32(args[1]) - 1, s.Length);
                return s.Substring(debut, Math.Min(Convert.ToInt32(args[2]), s.Length - debut));
            }
        }

        /// <summary>CSTR(x) : x en texte</summary>
        [SqliteFunction(Name = "CSTR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class FonctionCStr : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0] is DBNull ? (object)DBNull.Value : Texte(args[0]);
            }
        }

        /// <summary>FIRST(x) : la valeur du premier enregistrement du groupe</summary>
        [SqliteFunction(Name = "FIRST", Arguments = 1, FuncType = FunctionType.Aggregate)]
        private class FonctionFirst : SqliteFunction
        {
            public override void Step(object[] args, int stepNumber, ref object contextData)
            {
                if (stepNumber == 1)
                {
                    contextData = args[0];
                }
            }

            public override object Final(object contextData)
            {
                return contextData;
            }
        }
    }
}
