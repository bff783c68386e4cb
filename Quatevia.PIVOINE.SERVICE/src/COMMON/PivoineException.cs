using System;

namespace Quatevia.PIVOINE.COMMON
{
    /// <summary>
    /// Nom    : PivoineException
    /// Objet  : Exception de PIVOINE, portant le contexte (l'étape) où l'erreur s'est produite
    /// </summary>
    public class PivoineException : Exception
    {
        private string sContexte;

        public PivoineException(string message, Exception inner, string contexte)
            : base(message, inner)
        {
            sContexte = contexte;
        }

        /// <summary>
        ///  Etape du traitement qui a levé l'erreur
        /// </summary>
        public string Contexte
        {
            get
            {
                return sContexte;
            }
        }
    }
}
