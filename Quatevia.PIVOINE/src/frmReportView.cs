/*
 * Shows one report: the title appears in the window caption and in a bold label, the TYPE_ERR
 * totals fill a 110-pixel grid, and the table named by NomDataTable fills a grid over the rest of
 * the form. The controls are built only when the form loads, so TitreReport, DataSetXml and
 * NomDataTable must be set before it is shown. Any failure while building is shown in a message
 * box and does not escape.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.PIVOINE
{
    /// <summary>
    /// Nom    : frmReportView
    /// Objet  : Affichage d'un contrôle CTLS ou CTLA : le titre, les totaux par type d'erreur (table TYPE_ERR) et
    ///          les lignes de la table NomDataTable du DataSet
    /// </summary>
    public class frmReportView : Form
    {
        public enum Module
        {
            Ctls,
            Ctla
        }

        public Module ModuleRapport { get; set; }

        public string RepertoireTravail { get; set; }

        public string TitreReport { get; set; }

        public DataSet DataSetXml { get; set; }

        public string NomDataTable { get; set; }

        public frmReportView()
        {
            ClientSize = new Size(760, 480);
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(frmReportView_Load);
        }

        private void frmReportView_Load(object sender, EventArgs e)
        {
            try
            {
                Text = TitreReport;
                DataGridView dgvTotaux = new DataGridView();
                DataGridView dgvErreurs = new DataGridView();
                // The order matters because WinForms docks the last-added control first. The
                // label, added last, sits at the very top with the totals grid under it, and the
                // errors grid, added first, fills what remains.
                foreach (DataGridView dgv in new DataGridView[] { dgvErreurs, dgvTotaux })
                {
                    dgv.ReadOnly = true;
                    dgv.AllowUserToAddRows = false;
                    dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    dgv.Dock = DockStyle.Top;
                    Controls.Add(dgv);
                }
                dgvTotaux.Height = 110;
                dgvErreurs.Dock = DockStyle.Fill;
                Label lblTitre = new Label { Text = TitreReport, Dock = DockStyle.Top, Height = 30, Font = new Font(Font, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
                Controls.Add(lblTitre);
                dgvTotaux.DataSource = DataSetXml.Tables["TYPE_ERR"];
                // A table name that the DataSet lacks gives null here, so the grid stays empty and
                // nothing is thrown.
                dgvErreurs.DataSource = DataSetXml.Tables[NomDataTable];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Message.ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
