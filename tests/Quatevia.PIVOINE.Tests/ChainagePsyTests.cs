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
            string corps = "0000" + idadmin.PadRight(20) + idano;
            string variable = varStc.PadRight(53);
            StringBuilder cle1 = new StringBuilder();
            StringBuilder cle2 = new StringBuilder();
            ushort crc = 0;
            MagicSign.CalcCRC16(corps, 41, ref crc, cle1);
            crc = 0;
            MagicSign.CalcCRC16_cle2(variable, 53, ref crc, cle2);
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
            Assert.EndsWith("000001VARIABLES", resultat[0].TrimEnd());
            // Le séjour S0002 n'a pas de ligne ANO-HOSP valide
            Assert.StartsWith("750000001750000002012025999922", resultat[1]);
            Assert.Equal("XXXXXXXXXXXXXXXXX", resultat[1].Substring(31, 17));
            Assert.EndsWith("000002", resultat[1]);
            Assert.Equal(ligneFausse + Environment.NewLine, t.Lire("log/erreur_ano_hosp.txt").TrimStart('\uFEFF'));
            Assert.Contains("A0002", t.Lire("log/rapport_chainage_sejour.txt"));
        }
    }
}
