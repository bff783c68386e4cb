/*
 * Holds the settings that describe one field of a text file layout, including its name, its size
 * and control details, whether it may be left out, and an error message. Each property reads and
 * writes its backing field directly with no checks, so values such as a negative size or a null
 * name are stored exactly as given.
 */
namespace Quatevia.PIVOINE.SERVICE
{
    /// <summary>
    /// Nom    : CChampFmtFic
    /// Objet  : Definir le format d'un champ pour un fichier de type texte
    /// </summary>
    public class CChampFmtFic
    {
        // Implémentation des variables
        #region private declarations
        private int iTaille;
        /// <summary>
        /// Both int fields start at 0 until a caller sets them.
        /// </summary>
        private int iTailleRefCtl;
        /// <summary>
        /// The string fields start as empty strings, so reading them before any set never returns
        /// null, unlike errmess.
        /// </summary>
        private string sNomChamp = string.Empty;
        private string sTypeCtl = string.Empty;
        private string sRefCtl = string.Empty;
        private string sCadrage = string.Empty;
        /// <summary>
        /// A field counts as not optional unless a caller sets Optionnel to true.
        /// </summary>
        private bool optionnel = false;
        /// <summary>
        /// errmess is public and also backs ErrMessage, so it can change through either one; it
        /// starts as null.
        /// </summary>
        public string errmess;
        #endregion

        /// <summary>
        ///  Propriétés lues ou modifiées pour chaque champ du fichier txt 
        /// </summary>
        public string NomChamp
        {
            get
            {
                return sNomChamp;
            }

            set
            {
                sNomChamp = value;
            }
        }

        public int Taille
        {
            get
            {
                return iTaille;
            }

            set
            {
                iTaille = value;
            }
        }

        public string TypeCtl
        {
            get
            {
                return sTypeCtl;
            }

            set
            {
                sTypeCtl = value;
            }
        }

        public string RefCtl
        {
            get
            {
                return sRefCtl;
            }

            set
            {
                sRefCtl = value;
            }
        }

        public int TailleRefCtl
        {
            get
            {
                return iTailleRefCtl;
            }

            set
            {
                iTailleRefCtl = value;
            }
        }

        public string Cadrage
        {
            get
            {
                return sCadrage;
            }

            set
            {
                sCadrage = value;
            }
        }

        public bool Optionnel
        {
            get
            {
                return optionnel;
            }

            set
            {
                optionnel = value;
            }
        }

        public string ErrMessage
        {
            get
            {
                return errmess;
            }

            set
            {
                errmess = value;
            }
        }
    }
}
