/*
 * Tests of AnoPsy's anonymisation of RPS and RPA files. Each test writes input lines built by the
 * Travail helpers and runs AnonymiserRPS or AnonymiserRPA. It then reads back the anonymised file,
 * the control file (.ctls or .ctla) with one line per error, the CtlsLog or CtlaLog tables and the
 * text logs. Lines in error still reach the anonymised file, and each control line ends with the
 * error code found.
 */
using System;
using System.IO;
using System.Linq;
using Quatevia.PIVOINE.SERVICE;
using Xunit;

namespace Quatevia.PIVOINE.Tests
{
    public class AnoPsyTests
    {
        [Fact]
        public void AnonymiserRPS_ecrit_RPSA_CTLS_et_Ctls_xml()
        {
            // Each test gets its own Travail; its Fichiers folder receives the outputs read back
            // below, and Lire reads files relative to that working set.
            Travail t = new Travail();
            // Deux séjours : S0001 en deux séquences, S0002 dont la date de naissance est incorrecte (code 5)
            string rps = t.Ecrire("rps.txt",
                Travail.Rps("IPP0001", "15061980", "S0001", "01012025", "31012025", "F101"),
                Travail.Rps("IPP0001", "15061980", "S0001", "01022025", "28022025", "F101", "Z000"),
                Travail.Rps("IPP0002", "32011990", "S0002", "01032025", "15032025"));

            // AnonymiserRPS must have run before any output file or CtlsLog table is read.
            AnoPsy ano = t.Anonymiseur(rps);
            ano.AnonymiserRPS();

            string[] rpsa = File.ReadAllLines(Path.Combine(t.Fichiers, "rps.rpsa"));
            Assert.Equal(3, rpsa.Length);
            // The expected pseudonym is built with the same CryptIPP call: the IPP left-padded to
            // 20 characters, encrypted, and its first 16 characters kept. The test therefore
            // checks where the value is placed, not the algorithm.
            string ippCrypte = new CryptIPP().GetIPPCrypt("IPP0001".PadLeft(20)).Substring(0, 16);
            Assert.StartsWith("750000001P25P14750000002" + ippCrypte, rpsa[0]);
            Assert.DoesNotContain("IPP0001", rpsa[0]);
            // Code géographique, n° de séjour (6) puis n° de séquence (3) après les informations de mouvement
            Assert.Equal("75112", rpsa[0].Substring(51, 5));
            // The stay number counts stays, not lines: both sequences of S0001 give 000001 and
            // S0002 gives 000002. The sequence number at offset 75 goes 001, 002 within S0001.
            Assert.Equal("000001", rpsa[0].Substring(58, 6));
            Assert.Equal("001", rpsa[0].Substring(75, 3));
            Assert.Equal("000001", rpsa[1].Substring(58, 6));
            Assert.Equal("002", rpsa[1].Substring(75, 3));
            Assert.Equal("000002", rpsa[2].Substring(58, 6));
            // The text after F200 is a count followed by each extra diagnosis padded to six
            // characters: 2 for F101 and Z000, and 0 when Rps gets none.
            Assert.EndsWith("F200   2F101  Z000  ", rpsa[1]);
            Assert.EndsWith("F200   0", rpsa[2]);

            // Only S0002 is listed, with its stay and sequence numbers as written in rpsa, and
            // code 5 because day 32 of 32011990 is not a valid date.
            Assert.Equal(new[] { "750000001;750000002;1;2025;000002;001;1;5" }, File.ReadAllLines(Path.Combine(t.Fichiers, "rps.ctls")));
            Assert.Equal("S0002", ano.CtlsLog.ERREUR.Rows[0]["NumSejour"]);
            Assert.Equal("1", ano.CtlsLog.TYPE_ERR.Rows[0]["NbTotal"]);
            Assert.Contains("<CodeErreur>5</CodeErreur>", t.Lire("fichiers/Ctls.xml"));
            // Three lines are read, and only the one with the bad birth date counts as an error.
            Assert.Contains("Enregistrements lus : 3 - corrects : 2 - en erreur : 1", t.Lire("log/rapport_format_rps.txt"));
            Assert.Contains("Champ DATNAISS (code 5) incorrect : [32011990]", t.Lire("log/erreur_format_rps.txt"));
        }

        [Fact]
        public void AnonymiserRPA_ecrit_R3A_et_CTLA()
        {
            Travail t = new Travail();
            // Le second acte a un diagnostic de la partie variable incorrect (code 19), le troisième un nombre
            // d'intervenants non numérique (code 15) : deux erreurs sur les caractéristiques de l'acte
            string[] nbIntervenants = Travail.ChampsRpa("IPP0005", "01011972", "12012025");
            // Field 14 is the number of participants; "A" is not numeric, which gives code 15.
            nbIntervenants[14] = "A";
            string rpa = t.Ecrire("rpa.txt",
                Travail.Rpa("IPP0003", "01011970", "10012025", "F101"),
                Travail.Rpa("IPP0004", "01011971", "11012025", "1234"),
                Travail.Ligne("rpa", nbIntervenants));

            AnoPsy ano = t.Anonymiseur(rpa);
            ano.AnonymiserRPA();

            string[] r3a = File.ReadAllLines(Path.Combine(t.Fichiers, "rpa.r3a"));
            Assert.Equal(3, r3a.Length);
            Assert.StartsWith("750000001P26P15750000002" + new CryptIPP().GetIPPCrypt("IPP0003".PadLeft(20)).Substring(0, 16), r3a[0]);
            Assert.EndsWith("00000001012025EL01M1 F320  1F101  ", r3a[0]);
            // Control lines number the acts on eight digits (00000002, 00000003): the second act
            // fails on diagnosis 1234 (code 19), the third on field 14 (code 15).
            Assert.Equal(new[] { "750000001;750000002;1;2025;00000002;1;19", "750000001;750000002;1;2025;00000003;1;15" }, File.ReadAllLines(Path.Combine(t.Fichiers, "rpa.ctla")));
            Assert.Equal("IPP0004", ano.CtlaLog.ERREUR.Select("CodeErreur = '19'")[0]["Ipp"]);
            // Les totaux par type d'erreur suivent le type de chaque erreur : identification, caractéristiques de l'acte, morbidité
            Assert.Equal(new[] { "0", "2", "0" }, ano.CtlaLog.TYPE_ERR.Rows.Cast<System.Data.DataRow>().Select(r => r["NbTotal"].ToString()));
            Assert.True(File.Exists(Path.Combine(t.Fichiers, "Ctla.xml")));
        }

        /// <summary>
        /// Règles du contrôle de format (liste de référence, champ obligatoire, partie variable, champ optionnel blanc)
        /// et contrôle de cohérence des dates des séquences, relevés dans le CTLS
        /// </summary>
        [Fact]
        public void AnonymiserRPS_releve_les_erreurs_de_format_et_de_dates()
        {
            Travail t = new Travail();
            string[] sexeHorsListe = Travail.ChampsRps("IPP0001", "15061980", "S0001", "01012025", "31012025");
            sexeHorsListe[5] = "3";
            string[] uniteManquante = Travail.ChampsRps("IPP0002", "15061981", "S0002", "01012025", "31012025");
            uniteManquante[15] = "";
            string rps = t.Ecrire("rps.txt",
                Travail.Ligne("rps", sexeHorsListe),
                Travail.Ligne("rps", uniteManquante),
                Travail.Rps("IPP0003", "15061982", "S0003", "15122024", "31012025"),
                Travail.Rps("IPP0004", "15061983", "S0004", "01012025", "31012025", "123"),
                Travail.Rps("IPP0005", "15061984", "S0005", "01012025", "31012025", "F101"));

            t.Anonymiseur(rps).AnonymiserRPS();

            // Stays 1 to 4 each get one error: sex 3 outside the list (6), empty unit (16),
            // S0003's sequence dates starting in 2024 (102), diagnosis 123 (32). S0005 is absent.
            Assert.Equal(new[] {
                "750000001;750000002;1;2025;000001;001;1;6",
                "750000001;750000002;1;2025;000002;001;1;16",
                "750000001;750000002;1;2025;000003;001;1;102",
                "750000001;750000002;1;2025;000004;001;1;32" }, File.ReadAllLines(Path.Combine(t.Fichiers, "rps.ctls")));
            // The format report counts only format errors. S0003 passes the format check, so S0003
            // and S0005 make the two correct lines even though the CTLS lists four errors.
            Assert.Contains("Enregistrements lus : 5 - corrects : 2 - en erreur : 3", t.Lire("log/rapport_format_rps.txt"));
        }
    }
}
