using System.IO;
using Quatevia.PIVOINE.SERVICE;
using Xunit;

namespace Quatevia.PIVOINE.Tests
{
    public class CodeGeoTests
    {
        /// <summary>
        /// Transcodage par la table codegeog.tab livrée : commune connue, commune absente de son département,
        /// département sans commune, code étranger listé, code invalide
        /// </summary>
        [Theory]
        [InlineData("75012", "75112")]
        [InlineData("20000", "2A004")]
        [InlineData("75099", "75999")]
        [InlineData("01000", "01999")]
        [InlineData("99100", "99100")]
        [InlineData("7501A", "99999")]
        public void CodePost2CodeGeo_transcode_par_la_table(string codePostal, string codeGeo)
        {
            Assert.Equal(codeGeo, new CodeGeo().CodePost2CodeGeo(codePostal, Path.Combine(Travail.RepRef, "codegeog.tab")));
        }

        /// <summary>
        /// La table est lue pendant qu'une autre conversion la tient ouverte en lecture
        /// </summary>
        [Fact]
        public void CodePost2CodeGeo_lit_la_table_ouverte_par_une_autre_conversion()
        {
            string table = Path.Combine(Travail.RepRef, "codegeog.tab");
            using (new FileStream(table, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.Equal("75112", new CodeGeo().CodePost2CodeGeo("75012", table));
            }
        }
    }
}
