/*
 * Specializes dsControle with an ERREUR table holding NumSejour and NumSequence ahead of the
 * shared error columns. The base constructor adds it after TYPE_ERR. ERREURRow gives typed access
 * to the two extra columns on top of the inherited ones.
 */
using System;
using System.Data;

namespace Quatevia.PIVOINE.COMMON
{
    /// <summary>
    /// Nom    : dsCtls
    /// Objet  : Erreurs du contrôle des séquences RPS (CTLS), remplies par AnoPsy et affichées par la fenêtre
    /// </summary>
    public class dsCtls : dsControle
    {
        public dsCtls() : base("dsCtls", new ERREURDataTable())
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
            /// NumSejour and NumSequence come first, then the three columns LigneErreur reads by
            /// name.
            /// </summary>
            public ERREURDataTable() : base("ERREUR", builder => new ERREURRow(builder), "NumSejour", "NumSequence", "CodeErreur", "NumeroTypeErreur", "Libelle")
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

            public string NumSejour
            {
                // As in the base rows, an unset cell reads back as an empty string.
                get { return this["NumSejour"].ToString(); }
                set { this["NumSejour"] = value; }
            }

            public string NumSequence
            {
                get { return this["NumSequence"].ToString(); }
                set { this["NumSequence"] = value; }
            }
        }
    }
}
