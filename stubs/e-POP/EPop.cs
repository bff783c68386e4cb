// Stand-in du programme émetteur e-POP, que PIVOINE lance pour lui confier l'archive : il lit epop.ini (section
// export, clé nomfic) dans son répertoire et montre l'archive reçue et les fichiers qu'elle contient. Il ne transmet rien.
// PIVOINE le lance par un chemin écrit avec '\' : son répertoire est tiré de ce chemin, '\' pris pour séparateur.
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;

namespace EPop
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            string repertoire = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location.Replace('\\', Path.DirectorySeparatorChar));
            string archive = string.Empty;
            bool bExport = false;
            foreach (string ligne in File.ReadAllLines(Path.Combine(repertoire, "epop.ini")))
            {
                if (ligne.Trim().StartsWith("["))
                {
                    bExport = ligne.Trim() == "[export]";
                }
                else if (bExport && ligne.StartsWith("nomfic="))
                {
                    archive = ligne.Substring(7);
                }
            }
            ListBox lstFichiers = new ListBox { Dock = DockStyle.Fill };
            Form fenetre = new Form { Text = "e-POP", ClientSize = new Size(600, 300), StartPosition = FormStartPosition.CenterScreen };
            fenetre.Controls.Add(lstFichiers);
            fenetre.Controls.Add(new Label { Text = "Archive reçue : " + archive, Dock = DockStyle.Top, Height = 30 });
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(archive))
                {
                    foreach (ZipArchiveEntry entree in zip.Entries)
                    {
                        lstFichiers.Items.Add(entree.FullName + " (" + entree.Length + " octets)");
                        if (entree.FullName.EndsWith(".zip"))
                        {
                            using (ZipArchive donnees = new ZipArchive(entree.Open(), ZipArchiveMode.Read))
                            {
                                foreach (ZipArchiveEntry fichier in donnees.Entries)
                                {
                                    lstFichiers.Items.Add("    " + fichier.FullName + " (" + fichier.Length + " octets)");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lstFichiers.Items.Add("Archive illisible : " + ex.Message);
            }
            Application.Run(fenetre);
        }
    }
}
