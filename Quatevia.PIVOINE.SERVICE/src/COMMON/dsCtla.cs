/*
 * Specializes dsControle with an ERREUR table that adds an Ipp column ahead of the shared error
 * columns. The base constructor adds that table after TYPE_ERR, and ERREURRow exposes Ipp next to
 * the inherited accessors.
 */
using System;
using System.Data;

namespace Quatevia.PIVOINE.COMMON
{
    /// <summary>
    /// Nom    : dsCtla
    /// Objet  : Erreurs du contrôle des actes RPA (CTLA), remplies par AnoPsy et affichées par la fenêtre
    /// </summary>
    public class dsCtla : dsControle
    {
        public dsCtla() : base("dsCtla", new ERREURDataTable())
        {
        }

        public ERREURDataTable ERREUR
        {
            get
            {
                // The cast holds because the constructor passes an ERREURDataTable named ERREUR.
                return (ERREURDataTable)Tables["ERREUR"];
            }
        }

        public class ERREURDataTable : TableControle<ERREURRow>
        {
            /// <summary>
            /// Ipp comes first, then the three columns LigneErreur reads by name.
            /// </summary>
            public ERREURDataTable() : base("ERREUR", builder => new ERREURRow(builder), "Ipp", "CodeErreur", "NumeroTypeErreur", "Libelle")
            {
            }

            public ERREURRow NewERREURRow()
            {
                return (ERREURRow)NewRow();
            }
        }

        public class ERREURRow : LigneErreur
        {
            internal ERREURRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Ipp
            {
                get { return this["Ipp"].ToString(); }
                set { this["Ipp"] = value; }
            }
        }
    }
}
