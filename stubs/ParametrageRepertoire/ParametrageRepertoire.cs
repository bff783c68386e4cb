// Stand-in de la bibliothèque commune Quatevia.Commun.ParametrageRepertoire (extérieure) : le répertoire de travail
// choisi par l'utilisateur (paramètre utilisateur RepertoireTravail), la fenêtre qui le choisit, et l'export et
// l'import des paramètres utilisateur d'une application (les user.config rangés sous LocalApplicationData\QUATEVIA).
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace Quatevia.Commun.ParametrageRepertoire.Properties
{
    public sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RepertoireTravail
        {
            get { return (string)this["RepertoireTravail"]; }
            set { this["RepertoireTravail"] = value; }
        }
    }
}

namespace Quatevia.Commun.ParametrageRepertoire
{
    /// <summary>
    /// Choix du répertoire de travail, enregistré dans le paramètre utilisateur RepertoireTravail
    /// </summary>
    public class Parametrage : Form
    {
        private TextBox txtRepertoire = new TextBox();

        public string RepAncien { get; set; }

        public Parametrage()
        {
            Button btnParcourir = new Button();
            Button btnEnregistrer = new Button();
            Text = "Paramétrage des répertoires";
            ClientSize = new Size(520, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Répertoire de travail", Location = new Point(12, 15), AutoSize = true });
            txtRepertoire.SetBounds(12, 35, 440, 20);
            btnParcourir.SetBounds(460, 33, 48, 24);
            btnParcourir.Text = "...";
            btnEnregistrer.SetBounds(408, 60, 100, 24);
            btnEnregistrer.Text = "Enregistrer";
            Controls.AddRange(new Control[] { txtRepertoire, btnParcourir, btnEnregistrer });
            Load += delegate { txtRepertoire.Text = RepAncien; };
            btnParcourir.Click += delegate
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.SelectedPath = txtRepertoire.Text;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    txtRepertoire.Text = fbd.SelectedPath;
                }
            };
            btnEnregistrer.Click += delegate
            {
                Properties.Settings.Default.RepertoireTravail = txtRepertoire.Text;
                Properties.Settings.Default.Save();
                MessageBox.Show("Le répertoire de travail sera pris en compte au prochain lancement.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Close();
            };
        }
    }

    /// <summary>
    /// Export et import des paramètres utilisateur
    /// </summary>
    public static class ParamRepertoire
    {
        /// <summary>
        /// Zippe les paramètres utilisateur de l'application (répertoires de LocalApplicationData\QUATEVIA dont le nom
        /// commence par application). Faux en cas d'échec ou s'il n'y a aucun paramètre.
        /// </summary>
        public static bool ExporterParametre(string application, string fichierZip)
        {
            try
            {
                string repSociete = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QUATEVIA");
                int nbFichiers = 0;
                File.Delete(fichierZip);
                using (ZipArchive zip = ZipFile.Open(fichierZip, ZipArchiveMode.Create))
                {
                    foreach (string rep in Directory.GetDirectories(repSociete))
                    {
                        if (!Path.GetFileName(rep).StartsWith(application, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        foreach (string fichier in Directory.GetFiles(rep, "*", SearchOption.AllDirectories))
                        {
                            zip.CreateEntryFromFile(fichier, fichier.Substring(repSociete.Length + 1).Replace('\\', '/'));
                            nbFichiers++;
                        }
                    }
                }
                return nbFichiers > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Dézippe les paramètres exportés dans le répertoire donné. Faux en cas d'échec.
        /// </summary>
        public static bool ImporterParametre(string fichierZip, string repertoire)
        {
            try
            {
                repertoire = repertoire.Replace('\\', Path.DirectorySeparatorChar);
                using (ZipArchive zip = ZipFile.OpenRead(fichierZip))
                {
                    foreach (ZipArchiveEntry entree in zip.Entries)
                    {
                        string destination = Path.Combine(repertoire, entree.FullName.Replace('/', Path.DirectorySeparatorChar));
                        Directory.CreateDirectory(Path.GetDirectoryName(destination));
                        entree.ExtractToFile(destination, true);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
