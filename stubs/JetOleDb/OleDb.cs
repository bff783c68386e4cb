// Stand-in du fournisseur OLE DB Jet (System.Data.OleDb) : Mono n'a pas OLE DB.
// Les requêtes Jet du traitement sont traduites (JetSql.Traduire) puis confiées à SQLite (Mono.Data.Sqlite).
// La base nommée par "Data Source" de la chaîne de connexion est un fichier SQLite, en mode WAL pour qu'une
// connexion puisse écrire pendant qu'un lecteur reste ouvert sur une autre.
// Seuls les membres appelés par le traitement sont présents ; les paramètres sont positionnels ('?'), comme en Jet.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private string sConnectionString;
        private SqliteConnection cnxSqlite;

        public OleDbConnection(string connectionString)
        {
            sConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return sConnectionString; }
        }

        /// <summary>
        /// Fichier de la base : la valeur "Data Source" de la chaîne de connexion
        /// </summary>
        public string DataSource
        {
            get
            {
                foreach (string element in sConnectionString.Split(';'))
                {
                    string[] cleValeur = element.Split(new char[] { '=' }, 2);
                    if (cleValeur.Length == 2 && cleValeur[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    {
                        return cleValeur[1].Trim().Trim('"');
                    }
                }
                return string.Empty;
            }
        }

        internal SqliteConnection Sqlite
        {
            get { return cnxSqlite; }
        }

        public void Open()
        {
            JetSql.EnregistrerFonctions();
            cnxSqlite = new SqliteConnection("Data Source=" + DataSource.Replace('\\', Path.DirectorySeparatorChar) + ";Journal Mode=WAL;Synchronous=Normal;Default Timeout=30");
            cnxSqlite.Open();
        }

        public void Close()
        {
            if (cnxSqlite != null)
            {
                cnxSqlite.Close();
                cnxSqlite = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class OleDbParameterCollection
    {
        private List<object> valeurs = new List<object>();

        internal List<object> Valeurs
        {
            get { return valeurs; }
        }

        /// <summary>
        /// Ajoute la valeur du paramètre '?' suivant ; le nom n'est pas utilisé (paramètres positionnels)
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            valeurs.Add(value);
        }

        public void Clear()
        {
            valeurs.Clear();
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private OleDbParameterCollection parametres = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public OleDbConnection Connection { get; set; }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return parametres; }
        }

        private SqliteCommand Preparer()
        {
            SqliteCommand cmd = new SqliteCommand(JetSql.Traduire(CommandText, Connection.Sqlite), Connection.Sqlite);
            foreach (object valeur in parametres.Valeurs)
            {
                cmd.Parameters.Add(new SqliteParameter { Value = valeur ?? DBNull.Value });
            }
            return cmd;
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Preparer().ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Preparer())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private SqliteDataReader lecteur;

        internal OleDbDataReader(SqliteDataReader lecteur)
        {
            this.lecteur = lecteur;
        }

        public object this[string name]
        {
            get { return lecteur[name]; }
        }

        public bool HasRows
        {
            get { return lecteur.HasRows; }
        }

        public bool Read()
        {
            return lecteur.Read();
        }

        public void Close()
        {
            lecteur.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
