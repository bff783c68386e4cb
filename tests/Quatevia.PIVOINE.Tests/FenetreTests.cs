/*
 * Tests drive the main window through reflection. The first test builds RPS and RPA inputs in a
 * fresh Travail directory and runs the service steps. It then fills the window's private controls
 * and calls its private archive and backup methods. Finally it checks the export zip, its
 * descriptor, the backup zip and the removal of intermediate files. The second test compares the
 * window's version signature with the SIGNATURE key of pivoine.exe.config beside the test
 * binaries. Members are looked up by name, so renaming one in frmPivoine breaks these tests only
 * at run time.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Quatevia.PIVOINE.COMMON;
using Quatevia.PIVOINE.SERVICE;
using UtilPOP;
using Xunit;

namespace Quatevia.PIVOINE.Tests
{
    /// <summary>
    /// La fin de Traiter : l'archive (GenExp) et la sauvegarde (GestFicSauv) que laisse un traitement, sur une fenêtre
    /// dont les champs sont remplis par le test (sous un affichage X, sans dialogue)
    /// </summary>
    public class FenetreTests
    {
        /// <summary>
        /// GetField returns null for an unknown name, so a renamed control shows up here as a
        /// NullReferenceException rather than a clear failure.
        /// </summary>
        private static object Champ(frmPivoine fenetre, string nom)
        {
            return typeof(frmPivoine).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fenetre);
        }

        [Fact]
        public void Traiter_laisse_l_archive_et_la_sauvegarde()
        {
            Travail t = new Travail();
            // Utils.RepTrav is static, so each test points it at its own directory before saving
            // FINESS and period parameters.
            Utils.RepTrav = t.Rep;
            Utils.SaveFINESS("750000001", "750000001", "750000002");
            // Arguments are period, year and status, the same order
            // Utils_relit_les_parametres_sauvegardes reads back.
            Utils.SaveParams(1, 2025, 1);
            string fichierRps = t.Ecrire("rps.txt", Travail.Rps("IPP0001", "15061980", "S0001", "01012025", "31012025"));
            string fichierRpa = t.Ecrire("rpa.txt", Travail.Rpa("IPP0003", "01011970", "10012025"));
            string fichierAnoHosp = t.Ecrire("ano_hosp.txt", ChainagePsyTests.AnoHosp("S0001", "ANO00000000000001", ""));
            // The steps run in the order the window's processing uses; Creer_HOSP_PMSI sets
            // FichierHospPmsi, which is copied into the window below.
            TraitementRPS rps = new TraitementRPS { RepTrav = t.Rep, Annee = 2025, BDgf = true, IndexCombo = 0, FichierRPS = fichierRps, FichierAnoHosp = fichierAnoHosp };
            rps.Tt_Preli_RPS();
            rps.Creer_HOSP_PMSI();
            rps.Anonymiser_RPS();
            rps.Chainer_RPS();
            TraitementRPA rpa = new TraitementRPA { RepTrav = t.Rep, Annee = 2025, BDgf = true, IndexComboTrimestre = 0, FichierRPA = fichierRpa };
            rpa.Tt_Preli_RPA();
            rpa.Anonymiser_RPA();

            // The using block disposes the form, which is created but never shown.
            using (frmPivoine fenetre = new frmPivoine())
            {
                // Both directories are injected directly instead of being determined by the
                // window; _repInst is the test binaries folder with any trailing separator
                // removed.
                typeof(frmPivoine).GetField("_repTrav", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fenetre, t.Rep);
                typeof(frmPivoine).GetField("_repInst", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fenetre, AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
                ((RadioButton)Champ(fenetre, "rdbDGF")).Checked = true;
                ((TextBox)Champ(fenetre, "txtFichierRPS")).Text = fichierRps;
                ((TextBox)Champ(fenetre, "txtFichierRPA")).Text = fichierRpa;
                ((TextBox)Champ(fenetre, "txtFichierAnoHosp")).Text = fichierAnoHosp;
                ((TextBox)Champ(fenetre, "txtFichierHospPmsi")).Text = rps.FichierHospPmsi;
                // GenExp must run before GestFicSauv, because the backup is expected to contain
                // the export zip (see the out/ entry asserted below).
                typeof(frmPivoine).GetMethod("GenExp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fenetre, null);
                typeof(frmPivoine).GetMethod("GestFicSauv", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fenetre, null);
            }

            // The name is first saved FINESS, year and period: 750000001, 2025 and 1 give
            // 750000001.2025.1.
            string nom = "750000001.2025.1";
            // The export zip nests a Data.zip with the data files and an archive.txt descriptor.
            using (ZipArchive archive = ZipFile.OpenRead(Path.Combine(t.Rep, "export", nom + ".rimp.zip")))
            using (ZipArchive donnees = new ZipArchive(archive.GetEntry("Data.zip").Open(), ZipArchiveMode.Read))
            {
                // Each data entry is named with the prefix plus an extension; stripping the prefix
                // and sorting must give exactly these five extensions.
                Assert.Equal(new[] { ".ano", ".ctla", ".ctls", ".r3a", ".rpsa" }, donnees.Entries.Select(e => e.Name.Substring(nom.Length)).OrderBy(e => e));
                string descripteur = new StreamReader(archive.GetEntry("archive.txt").Open()).ReadToEnd();
                // The expected ArchiveID is recomputed by ControlIntegrite.CalculVersion over the
                // five files left in export, passed in the order listed here.
                string[] fichiersArchive = new[] { "rpsa", "ctls", "ano", "r3a", "ctla" }.Select(e => Path.Combine(t.Rep, "export", nom + "." + e)).ToArray();
                Assert.Contains("ArchiveID=" + ControlIntegrite.CalculVersion(fichiersArchive), descripteur);
                Assert.Contains("Periode=03", descripteur);
            }
            // Assert.Single fails on zero or several backups; the fresh directory makes exactly
            // one expected.
            string[] sauvegardes = Directory.GetFiles(Path.Combine(t.Rep, "sauvegarde"), nom + ".*.zip");
            using (ZipArchive sauvegarde = ZipFile.OpenRead(Assert.Single(sauvegardes)))
            {
                // FullName keeps the in/, out/ and log/ folders, so the assertions check placement
                // as well as presence.
                string[] entrees = sauvegarde.Entries.Select(e => e.FullName).ToArray();
                Assert.Contains("in/rps.txt", entrees);
                Assert.Contains("in/hosp_pmsi.autogen.txt", entrees);
                Assert.Contains("in/rpa.ctrl.txt", entrees);
                Assert.Contains("out/" + nom + ".rimp.zip", entrees);
                Assert.Contains("log/rapport_chainage_sejour.txt", entrees);
            }
            // Les fichiers intermédiaires sont supprimés après la sauvegarde
            Assert.False(File.Exists(Path.Combine(t.Fichiers, "rps.ctrl.txt")));
        }

        /// <summary>
        /// La construction écrit dans pivoine.exe.config la signature que le lancement recalcule sur les fichiers installés
        /// </summary>
        [Fact]
        public void La_signature_ecrite_par_la_construction_est_celle_du_lancement()
        {
            // The config file is read from the same folder given to the window, so both sides work
            // on the installed files next to the test binaries.
            string repInst = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            using (frmPivoine fenetre = new frmPivoine())
            {
                typeof(frmPivoine).GetField("_repInst", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fenetre, repInst);
                string signature = (string)typeof(frmPivoine).GetMethod("CalcCtlVersion", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fenetre, null);
                // Single throws if the SIGNATURE key is missing or repeated, which fails the test
                // before the comparison.
                XElement parametre = XDocument.Load(Path.Combine(repInst, "pivoine.exe.config")).Descendants("add").Single(e => (string)e.Attribute("key") == "SIGNATURE");
                Assert.Equal((string)parametre.Attribute("value"), signature);
            }
        }
    }
}
