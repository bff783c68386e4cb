/*
 * Tests run each service's processing chain in the order btnTraiter_Click uses and check the files
 * and logs it leaves. The RPS test feeds four records, two of which are rejected for FINESS and
 * for period, and checks anonymisation and the chaining keys. The RPA test runs in OQN mode with
 * rejections for date and for length. The last test saves period, year, status and FINESS through
 * Utils and reads them back after a reload.
 */
using System.IO;
using Quatevia.PIVOINE.COMMON;
using Quatevia.PIVOINE.SERVICE;
using Xunit;

namespace Quatevia.PIVOINE.Tests
{
    /// <summary>
    /// La chaîne de traitement telle que btnTraiter_Click l'enchaîne
    /// </summary>
    public class TraitementTests
    {
        [Fact]
        public void Traitement_RPS_du_controle_preliminaire_au_chainage()
        {
            Travail t = new Travail();
            Utils.RepTrav = t.Rep;
            Utils.SaveFINESS("750000001", "750000001", "750000002");
            // Built as fields so the first field can be replaced, giving a FINESS different from
            // the saved 750000001.
            string[] autreFiness = Travail.ChampsRps("IPP0003", "15061982", "S0003", "01012025", "31012025");
            autreFiness[0] = "760000001";

            TraitementRPS rps = new TraitementRPS();
            rps.BDgf = true;
            rps.Annee = 2025;
            rps.IndexCombo = 0;
            rps.RepTrav = t.Rep;
            // Records 1 and 2 end in January and February and are kept. Record 3 is rejected for
            // its FINESS, and record 4 for ending on 15042025, outside period 1.
            rps.FichierRPS = t.Ecrire("rps.txt",
                Travail.Rps("IPP0001", "15061980", "S0001", "01012025", "31012025"),
                Travail.Rps("IPP0002", "15061981", "S0002", "01022025", "28022025"),
                Travail.Ligne("rps", autreFiness),
                Travail.Rps("IPP0004", "15061983", "S0004", "01042025", "15042025"));
            // Only S0001 is linked to an anonymised key in this file; S0002 has no entry.
            rps.FichierAnoHosp = t.Ecrire("ano_hosp.txt", ChainagePsyTests.AnoHosp("S0001", "ANO00000000000001", ""));
            rps.Tt_Preli_RPS();
            rps.Creer_HOSP_PMSI();
            rps.Anonymiser_RPS();
            rps.Chainer_RPS();

            string controle = t.Lire("fichiers/rps.ctrl.txt");
            Assert.Contains("S0002", controle);
            Assert.DoesNotContain("S0003", controle);
            Assert.DoesNotContain("S0004", controle);
            string rejets = t.Lire("log/erreur_preliminaire_rps.txt");
            Assert.Contains("Enregistrement 3 rejeté (FINESS 760000001 différent du FINESS 750000001)", rejets);
            Assert.Contains("Enregistrement 4 rejeté (DATFINSEQ 15042025 hors de la période 1 de 2025)", rejets);
            // The preliminary report counts 4 read, 2 kept (S0001, S0002) and 2 rejected.
            Assert.Contains("Enregistrements lus : 4 - retenus : 2 - rejetés : 2", t.Lire("log/rapport_preliminaire_rps.txt"));
            Assert.True(File.Exists(Path.Combine(t.Fichiers, "hosp_pmsi.autogen.txt")));
            Assert.EndsWith("hosp_pmsi.autogen.txt", rps.FichierHospPmsi);

            // One .rpsa line per kept record.
            Assert.Equal(2, File.ReadAllLines(Path.Combine(t.Fichiers, "rps.rpsa")).Length);
            Assert.True(File.Exists(Path.Combine(t.Fichiers, "rps.ctls")));
            string[] chainage = File.ReadAllLines(Path.Combine(t.Fichiers, "chainage.ano.txt"));
            // The key from ano_hosp appears at columns 31 to 47 of the first chaining line.
            Assert.Equal("ANO00000000000001", chainage[0].Substring(31, 17));
            // The second chaining line, for S0002 with no ano_hosp entry, carries 999922 at
            // columns 24 to 29.
            Assert.Equal("999922", chainage[1].Substring(24, 6));
            Assert.True(File.Exists(Path.Combine(t.Rep, "log", "rapport_chainage_sejour.txt")));
            Assert.NotNull(rps.CtlsLog);
        }

        [Fact]
        public void Traitement_RPA_controle_en_OQN_puis_anonymise()
        {
            Travail t = new Travail();
            Utils.RepTrav = t.Rep;
            Utils.SaveFINESS("750000002", "750000001", "750000002");

            TraitementRPA rpa = new TraitementRPA();
            // BDgf false selects the OQN mode named in the test.
            rpa.BDgf = false;
            rpa.Annee = 2025;
            // Index 4 is reported in the messages as period 0.
            rpa.IndexComboTrimestre = 4;
            rpa.RepTrav = t.Rep;
            // Record 1 is kept. Record 2 is dated in 2024 and rejected for its period. Record 3 is
            // cut to 50 characters, shorter than the 90-character fixed part.
            rpa.FichierRPA = t.Ecrire("rpa.txt",
                Travail.Rpa("IPP0003", "01011970", "10112025", "F101"),
                Travail.Rpa("IPP0004", "01011971", "11012024"),
                Travail.Rpa("IPP0005", "01011972", "12012025").Substring(0, 50));
            rpa.Tt_Preli_RPA();
            rpa.Anonymiser_RPA();

            string rejets = t.Lire("log/erreur_preliminaire_rpa.txt");
            Assert.Contains("Enregistrement 2 rejeté (DATACT 11012024 hors de la période 0 de 2025)", rejets);
            Assert.Contains("Enregistrement 3 rejeté (longueur de 50 caractères, inférieure aux 90 de la partie fixe)", rejets);
            // Only the first record reaches the .r3a file.
            Assert.Single(File.ReadAllLines(Path.Combine(t.Fichiers, "rpa.r3a")));
            Assert.True(File.Exists(Path.Combine(t.Fichiers, "rpa.ctla")));
            Assert.NotNull(rpa.CtlaLog);
        }

        [Fact]
        public void Utils_relit_les_parametres_sauvegardes()
        {
            Travail t = new Travail();
            Utils.RepTrav = t.Rep;
            int periode;
            // Index 1 yields period 2, as the reads below confirm.
            Utils.CalcNoTrimestre(out periode, 1);
            Utils.SaveParams(periode, 2025, 1);
            Utils.SaveFINESS("750000002", "750000001", "750000002");

            // Relecture du fichier .ini, comme à un nouveau lancement
            Utils.RepTrav = string.Empty;
            Utils.RepTrav = t.Rep;
            // Values come back as written: period 2, year 2025, status 1.
            Assert.Equal("2", Utils.LireTRIMESTRE());
            Assert.Equal("2025", Utils.LireANNEE());
            Assert.Equal(1, Utils.LireStatut());
            Assert.Equal("750000001", Utils.LireFINESSEtab());
            // Built from the first FINESS argument, the year and the period: 750000002.2025.2.
            Assert.Equal("750000002.2025.2", Utils.ReturnParams());
            Utils.CalcNoTrimestre(out periode, 4);
            // Index 4 yields period 0.
            Assert.Equal(0, periode);
            // After the reset, the FINESS reads back as an empty string.
            Utils.RAZ_FINESS();
            Assert.Equal(string.Empty, Utils.LireFINESS());
        }
    }
}
