using System;
using Quatevia.PIVOINE.COMMON;

namespace Quatevia.PIVOINE.SERVICE
{
    /// <summary>
    /// Nom    : TraitementRPA
    /// Objet  : Traitement des RPA lancé par la fenêtre : contrôle préliminaire, anonymisation
    /// </summary>
    public class TraitementRPA : TraitementRIM
    {
        private string sFichierRPA;
        private dsCtla _CtlaLog;

        public string FichierRPA
        {
            get
            {
                return sFichierRPA;
            }

            set
            {
                sFichierRPA = value;
            }
        }

        /// <summary>
        ///  Index de la période dans la liste de la fenêtre
        /// </summary>
        public int IndexComboTrimestre
        {
            get
            {
                return iIndexTrimestre;
            }

            set
            {
                iIndexTrimestre = value;
            }
        }

        /// <summary>
        ///  Erreurs du contrôle des actes de la dernière anonymisation
        /// </summary>
        public dsCtla CtlaLog
        {
            get
            {
                return _CtlaLog;
            }
        }

        /// <summary>
        /// Contrôle préliminaire des RPA : rpa.ctrl.txt
        /// </summary>
        public void Tt_Preli_RPA()
        {
            try
            {
                ControlePreliminaire("RPA", sFichierRPA, "DATACT", "RAPPORT_PRELIMINAIRE_RPA", "LISTE_ERREUR_ENREGIST_PRE_RPA");
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Contrôle préliminaire des RPA");
            }
        }

        /// <summary>
        /// Anonymisation des RPA contrôlés : rpa.r3a et rpa.ctla
        /// </summary>
        public void Anonymiser_RPA()
        {
            try
            {
                AnoPsy ano = CreerAnoPsy("RPA");
                ano.AnonymiserRPA();
                _CtlaLog = ano.CtlaLog;
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Anonymisation des RPA");
            }
        }
    }
}
