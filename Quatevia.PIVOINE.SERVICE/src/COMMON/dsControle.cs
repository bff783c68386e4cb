/*
 * Builds typed DataSets for control errors on plain DataTable machinery. Each derived set hands
 * its own ERREUR table to the base constructor, which adds it after TYPE_ERR. TableControle makes
 * every column a string and, through a row factory, makes NewRow return the typed row class. The
 * typed accessors then read and write cells by column name.
 */
using System;
using System.Data;

namespace Quatevia.PIVOINE.COMMON
{
    /// <summary>
    /// Nom    : dsControle
    /// Objet  : Base des DataSets typés des contrôles CTLS et CTLA : la table TYPE_ERR (total par type d'erreur)
    ///          et une table ERREUR dont les colonnes sont propres à chaque contrôle. Toutes les colonnes sont des chaînes.
    /// </summary>
    public abstract class dsControle : DataSet
    {
        protected dsControle(string nom, DataTable tableErreur)
        {
            // TYPE_ERR is always added first and the given error table second. The properties look
            // tables up by name, so those names must stay unchanged.
            DataSetName = nom;
            Tables.Add(new TYPE_ERRDataTable());
            Tables.Add(tableErreur);
        }

        public TYPE_ERRDataTable TYPE_ERR
        {
            get
            {
                // The cast holds because the constructor always adds a TYPE_ERRDataTable named
                // TYPE_ERR.
                return (TYPE_ERRDataTable)Tables["TYPE_ERR"];
            }
        }

        /// <summary>
        /// Table typée : colonnes chaînes, lignes du type TRow
        /// </summary>
        public class TableControle<TRow> : DataTable where TRow : DataRow
        {
            /// <summary>
            /// Factory the table calls for every new row, receiving the builder that DataTable
            /// supplies.
            /// </summary>
            private Func<DataRowBuilder, TRow> creerLigne;

            internal TableControle(string nom, Func<DataRowBuilder, TRow> creerLigne, params string[] colonnes) : base(nom)
            {
                this.creerLigne = creerLigne;
                // Columns keep the order given and are all typed as string, which is why every row
                // accessor returns a string.
                foreach (string colonne in colonnes)
                {
                    Columns.Add(colonne, typeof(string));
                }
            }

            /// <summary>
            /// DataTable.NewRow goes through this override, so new rows are TRow instances. That is
            /// what lets NewTYPE_ERRRow and the derived NewERREURRow cast safely.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return creerLigne(builder);
            }

            protected override Type GetRowType()
            {
                // Reports TRow as the row type, matching what NewRowFromBuilder creates.
                return typeof(TRow);
            }
        }

        public class TYPE_ERRDataTable : TableControle<TYPE_ERRRow>
        {
            public TYPE_ERRDataTable() : base("TYPE_ERR", builder => new TYPE_ERRRow(builder), "Libelle", "Numero", "NbTotal")
            {
            }

            public TYPE_ERRRow NewTYPE_ERRRow()
            {
                // The row is created detached; the caller must still add it to Rows.
                return (TYPE_ERRRow)NewRow();
            }
        }

        public class TYPE_ERRRow : DataRow
        {
            internal TYPE_ERRRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Libelle
            {
                // A cell never set holds DBNull, whose ToString gives an empty string, so the
                // getters return "" instead of throwing.
                get { return this["Libelle"].ToString(); }
                set { this["Libelle"] = value; }
            }

            public string Numero
            {
                get { return this["Numero"].ToString(); }
                set { this["Numero"] = value; }
            }

            public string NbTotal
            {
                get { return this["NbTotal"].ToString(); }
                set { this["NbTotal"] = value; }
            }
        }

        /// <summary>
        /// Ligne d'erreur : les colonnes communes aux tables ERREUR des contrôles
        /// </summary>
        public abstract class LigneErreur : DataRow
        {
            protected LigneErreur(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// These accessors need CodeErreur, NumeroTypeErreur and Libelle columns in the owning
            /// table; both ERREUR tables define them.
            /// </summary>
            public string CodeErreur
            {
                get { return this["CodeErreur"].ToString(); }
                set { this["CodeErreur"] = value; }
            }

            public string NumeroTypeErreur
            {
                get { return this["NumeroTypeErreur"].ToString(); }
                set { this["NumeroTypeErreur"] = value; }
            }

            public string Libelle
            {
                get { return this["Libelle"].ToString(); }
                set { this["Libelle"] = value; }
            }
        }
    }
}
