/*
 * Tests of ChainagePsy.Creer_ANO. It links the stays already anonymised by AnoPsy to HOSP-PMSI
 * lines (administrative id padded to 20, then stay number) and to ANO-HOSP lines, and writes one
 * result line per stay. AnoHosp computes the CRC keys with MagicSign, so valid lines never depend
 * on hard-coded keys. ANO-HOSP lines that fail their key check go to erreur_ano_hosp.txt, and
 * their stay gets the placeholder id XXXXXXXXXXXXXXXXX.
 */
using System;
using System.IO;
using System.Text;
using QUATEVIA.API.PP.COMMUN.MAGIC;
using Quatevia.PIVOINE.SERVICE;
using Xunit;

namespace Quatevia.PIVOINE.Tests
{
    public class ChainagePsyTests
    {
        /// <summary>
        /// Ligne ANO-HOSP à deux clés : clé 1, CODESRET, IDADMIN, IDANO, clé 2 (CI_VAR_STC), VAR_STC
        /// </summary>
        internal static string AnoHosp(string idadmin, string idano, string varStc)
        {
            // The body is 4 + 20 + 17 = 41 characters, which is why 41 is passed as the key
            // length; idano must be 17 characters long.
            string corps = "0000" + idadmin.PadRight(20) + idano;
            // Padding to 53 makes the second key cover the full fixed-width variable part, even
            // for the empty VAR_STC used below.
            string variable = varStc.PadRight(53);
            StringBuilder cle1 = new StringBuilder();
            StringBuilder cle2 = new StringBuilder();
            ushort crc = 0;
            MagicSign.CalcCRC16(corps, 41, ref crc, cle1);
            // CalcCRC16 updates crc through ref, so it is reset to 0 first; otherwise the second
            // key would start from the first key's value.
            crc = 0;
            MagicSign.CalcCRC16_cle2(variable, 53, ref crc, cle2);
            // The two keys are concatenated with the text of each StringBuilder: 4 + 41 + 4 + 53
            // gives a 102-character line.
            return cle1 + corps + cle2 + variable;
        }

        [Fact]
        public void Creer_ANO_chaine_les_sejours_aux_patients_anonymes()
        {
            Travail t = new Travail();
            t.Anonymiseur(t.Ecrire("rps.txt",
                Travail.Rps("IPP0001", "15061980", "S0001", "01012025", "31012025"),
                Travail.Rps("IPP0001", "15061980", "S0001", "01022025", "28022025"),
                Travail.Rps("IPP0002", "01011990", "S0002", "01032025", "15032025"))).AnonymiserRPS();
            // The first key is overwritten with 0000, so this line no longer matches its CRC and
            // is expected word for word in erreur_ano_hosp.txt.
            string ligneFausse = "0000" + AnoHosp("A0002", "ANO00000000000002", "").Substring(4);

            ChainagePsy chainage = new ChainagePsy();
            chainage.ConnectionString = t.ConnectionString;
            chainage.ReferenceDir = Travail.RepRef;
            chainage.OutputDir = t.Fichiers;
            chainage.HospPMSI_File = t.Ecrire("hosp_pmsi.txt", "A0001".PadRight(20) + "S0001", "A0002".PadRight(20) + "S0002");
            chainage.AnoHosp_File = t.Ecrire("ano_hosp.txt", AnoHosp("A0001", "ANO00000000000001", "VARIABLES"), ligneFausse);
            chainage.ResultFile = Path.Combine(t.Fichiers, "chainage.ano.txt");
            chainage.FINESS_EJ = "750000001";
            chainage.FINESS_GEO = "750000002";
            chainage.Creer_ANO();

            string[] resultat = File.ReadAllLines(chainage.ResultFile);
            Assert.Equal(2, resultat.Length);
            Assert.StartsWith("750000001750000002012025000000", resultat[0]);
            Assert.Equal("ANO00000000000001", resultat[0].Substring(31, 17));
            // The line ends with the anonymised stay number 000001, followed by VAR_STC, whose
            // padding is trimmed here.
            Assert.EndsWith("000001VARIABLES", resultat[0].TrimEnd());
            // Le séjour S0002 n'a pas de ligne ANO-HOSP valide
            Assert.StartsWith("750000001750000002012025999922", resultat[1]);
            Assert.Equal("XXXXXXXXXXXXXXXXX", resultat[1].Substring(31, 17));
            Assert.EndsWith("000002", resultat[1]);
            // The log may start with a byte order mark, which is stripped before comparing.
            Assert.Equal(ligneFausse + Environment.NewLine, t.Lire("log/erreur_ano_hosp.txt").TrimStart('\uFEFF'));
            Assert.Contains("A0002", t.Lire("log/rapport_chainage_sejour.txt"));
        }

        /// <summary>
        /// Ligne ANO-HOSP de 133 caractères (signature de 8 caractères) : codes retour transcodés, champs remis au
        /// format à deux clés ; ligne HOSP-PMSI trop courte listée en erreur
        /// </summary>
        [Fact]
        public void Creer_ANO_lit_le_format_133_et_rejette_les_lignes_hosp_pmsi_courtes()
        {
            Travail t = new Travail();
            t.Anonymiseur(t.Ecrire("rps.txt", Travail.Rps("IPP0001", "15061980", "S0001", "01012025", "31012025"))).AnonymiserRPS();
            // The parts of fin add up to 117 characters; with the 8-character header and the
            // 8-character signature computed over fin, the line is 133 long.
            string fin = "3110" + "A0001".PadRight(20) + "ANO00000000000001" + "4" + "VAR" + "K" + "IABLES1" + "IDEJ" + "SUIT" + "AL" + "".PadRight(39) + "".PadRight(15);
            string ligne133 = "ENTETE00" + MagicSign.MagicSign_8(fin) + fin;

            ChainagePsy chainage = new ChainagePsy();
            chainage.ConnectionString = t.ConnectionString;
            chainage.ReferenceDir = Travail.RepRef;
            // "A0009" is too short to hold an id padded to 20 plus a stay number, so it is listed
            // in erreur_hosp_pmsi.txt.
            chainage.HospPMSI_File = t.Ecrire("hosp_pmsi.txt", "A0001".PadRight(20) + "S0001", "A0009");
            chainage.AnoHosp_File = t.Ecrire("ano_hosp.txt", ligne133);
            chainage.ResultFile = Path.Combine(t.Fichiers, "chainage.ano.txt");
            chainage.FINESS_EJ = "750000001";
            chainage.FINESS_GEO = "750000002";
            chainage.Creer_ANO();

            string resultat = File.ReadAllLines(chainage.ResultFile)[0];
            // Return codes 3110 come out transcoded in the six characters after 012025.
            Assert.StartsWith("750000001750000002012025442000", resultat);
            Assert.Equal("ANO00000000000001", resultat.Substring(31, 17));
            // The rebuilt variable part joins VAR, IABLES1 and SUIT; K, IDEJ and AL are not
            // copied.
            Assert.EndsWith("000001VARIABLES1SUIT", resultat.TrimEnd());
            Assert.Equal("A0009", t.Lire("log/erreur_hosp_pmsi.txt").Trim('\uFEFF', '\r', '\n'));
        }
    }
}
