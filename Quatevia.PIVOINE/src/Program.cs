/*
 * Starts the application: it sets visual styles and the default text rendering, then runs
 * frmPivoine as the main form until that form closes.
 */
using System;
using System.Windows.Forms;

namespace Quatevia.PIVOINE
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée de PIVOINE
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmPivoine());
        }
    }
}
