/*
 * Converts a postal code into a five-character geographic code. CodePost2CodeGeo first screens the
 * code with a pattern and prefix rules that return without any file access. Otherwise it reads,
 * from the binary table file named by TabBin, a record range for the code's first three
 * characters. It then scans that range for the last two digits and passes the matching record's
 * value to recodeg, which spells it out character by character. A code the table cannot place
 * comes back as its first two characters plus "999".
 */
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;


namespace Quatevia.PIVOINE.SERVICE
{
    /// <summary>
    /// Description résumée de CodeGeo.
    /// </summary>
    public class CodeGeo
    {
        public CodeGeo()
        {
        }

        /// <summary>
        /// Writes trCP in a mixed base: for each weight, the quotient picks one character from the
        /// alphabet string at the same position, and the remainder moves on to the next weight. For
        /// example, trCP = 12 gives quotients 0, 0, 0, 1, 1 and so "00011". A quotient at or beyond
        /// the length of its string makes Substring throw.
        /// </summary>
        private string recodeg(long trCP)
        {
            string sRetour = string.Empty;
            long lRestep;
            long[] poids = { 25289, 1331, 121, 11, 1 };
            string[] cardinal = { "0123456789        ", "0123456789ABCDEFGHJ", "0123456789C      ", "0123456789A       ", "0123456789A       " };

            lRestep = trCP;

            for (int i = 0; i <= 4; i++)
            {
                sRetour += (cardinal[i].Substring((int)(lRestep / poids[i]), 1));
                lRestep %= poids[i];
            }

            return sRetour;
        }

        /// <summary>
        /// Convertit un code postal en Code Geo 
        /// </summary>
        public String CodePost2CodeGeo(string CodePost, string TabBin)
        {
            string sCodePostal;
            // A code starting with "99" is returned unchanged only when it is listed here, and any
            // other "99" code maps to "99999".
            string[] TabGeoExceptions = {
                "99100", "99101", "99102", "99103", "99104", "99105", "99106", "99107",
                "99108", "99109", "99110", "99111", "99112", "99113", "99114", "99116",
                "99117", "99118", "99119", "99121", "99122", "99123", "99125", "99126",
                "99127", "99128", "99129", "99130", "99131", "99132", "99133", "99134",
                "99135", "99136", "99137", "99138", "99139", "99140", "99144", "99145",
                "99148", "99151", "99155", "99156", "99201", "99203", "99204", "99205",
                "99206", "99207", "99208", "99212", "99213", "99214", "99215", "99216",
                "99217", "99219", "99220", "99222", "99223", "99224", "99225", "99226",
                "99227", "99229", "99231", "99232", "99234", "99235", "99236", "99237",
                "99238", "99239", "99240", "99241", "99242", "99243", "99246", "99247",
                "99248", "99249", "99250", "99251", "99252", "99253", "99254", "99255",
                "99256", "99257", "99258", "99259", "99260", "99261", "99301", "99302",
                "99303", "99304", "99306", "99308", "99309", "99310", "99311", "99312",
                "99313", "99314", "99315", "99316", "99317", "99318", "99319", "99321",
                "99322", "99323", "99324", "99326", "99327", "99328", "99329", "99330",
                "99331", "99332", "99333", "99334", "99335", "99336", "99337", "99338",
                "99339", "99340", "99341", "99342", "99343", "99344", "99345", "99346",
                "99347", "99348", "99350", "99351", "99352", "99389", "99390", "99391",
                "99392", "99393", "99394", "99395", "99396", "99397", "99398", "99399",
                "99401", "99404", "99405", "99406", "99407", "99408", "99409", "99410",
                "99411", "99412", "99413", "99414", "99415", "99416", "99417", "99418",
                "99419", "99420", "99421", "99422", "99423", "99424", "99425", "99426",
                "99427", "99428", "99429", "99430", "99431", "99432", "99433", "99434",
                "99435", "99436", "99437", "99438", "99439", "99440", "99441", "99442",
                "99501", "99502", "99503", "99505", "99506", "99507", "99508", "99509",
                "99510", "99511", "99512", "99513", "99514", "99515", "99516", "99517",
                "99999"
            };
            // Upper-casing lets "2a" and "2b" pass the pattern and match the letter prefixes
            // later. A null CodePost fails here, before the try.
            sCodePostal = CodePost.ToUpper();
            try
            {
                // Exactly five characters are accepted: two digits or 2A/2B, then three digits.
                // For example, "2B123" passes, while "7501" and "2C123" return "99999".
                if (System.Text.RegularExpressions.Regex.IsMatch(sCodePostal, "^(\\d{2}|[2][AB])\\d{3}$") == false)
                {
                    /* Code postal invalide */
                    return "99999";
                }

                // Code Postaux specifiques. 
                // Traiter ces codes postaux de facon spécifique
                // le fichier tabbin ne contient pas d'infos sur ces codes departements
                if (sCodePostal.StartsWith("96"))
                {
                    return "99999";
                }
                if ((sCodePostal.StartsWith("99")))
                {
                    if (Array.IndexOf(TabGeoExceptions, sCodePostal) == -1)
                    {
                        return "99999";
                    }
                    else
                    {
                        return sCodePostal;
                    }
                }

                // The table file is opened only after the early returns, so invalid, "96" and "99"
                // codes never need TabBin to exist.
                FileStream FichierTabBin = new FileStream(TabBin, FileMode.Open, FileAccess.Read, FileShare.Read);
                BinaryReader lecteur = new BinaryReader(FichierTabBin, Encoding.Default);
                try
                {
                    int D1postbin = 64;          // ecart pour les 20 premieres valeurs de VAL (1/* Dep+20 (en octet))
                    int D2postbin = 2;           // Taille Tableau Val (2 octets - entier long)
                    int D3postbin = 0;           // Position dans le tableau val pour le departement concerné
                    int debut_TABB2 = (1020);    // Valeur obtenue à partir d'un fichier Binaire VB 1020 soit 3060/3
                    int octet_TABB2 = (4);       // 4 octets par valeur TabBin2

                    int Nval;                    // Ecart à positionner pour le Deb du tabB2 (A partir d'un tableauBin)

                    // The slot index comes from the first three characters. Prefixes from "30" up
                    // take their number plus 20, "2A" and "2B" become 30x and 31x, and lower
                    // prefixes keep their number. For example, "75001" gives 770, "2A004" gives
                    // 300 and "13001" gives 130.
                    if (String.Compare(sCodePostal, 0, "30", 0, 2) >= 0)
                    {
                        D3postbin = System.Convert.ToInt32(sCodePostal.Substring(0, 3)) + 20;
                    }
                    else if (String.Compare(sCodePostal, 0, "2A", 0, 2) == 0)
                    {
                        D3postbin = System.Convert.ToInt32("30" + sCodePostal.Substring(2, 1));
                    }
                    else if (String.Compare(sCodePostal, 0, "2B", 0, 2) == 0)
                    {
                        D3postbin = System.Convert.ToInt32("31" + sCodePostal.Substring(2, 1));
                    }
                    else
                    {
                        D3postbin = System.Convert.ToInt32(sCodePostal.Substring(0, 3));
                    }

                    // Each index owns a 2-byte slot after a 64-byte start, so "75001" seeks to
                    // (770 - 1) * 2 + 64 = 1602.
                    Nval = (D3postbin - 1) * D2postbin + D1postbin;

                    FichierTabBin.Seek(Nval, SeekOrigin.Begin);

                    // Both values are big-endian 16-bit numbers, and the second one is the next
                    // slot's value. Together they bound this prefix's records as the range from
                    // debuttrou up to but not including fintrou.
                    int debuttrou = lecteur.ReadByte() * 256 + lecteur.ReadByte();
                    int fintrou = lecteur.ReadByte() * 256 + lecteur.ReadByte();

                    if (fintrou - debuttrou != 0)
                    {
                        byte[] TABBIN = new byte[(fintrou - debuttrou) * octet_TABB2];

                        // Records follow the 64-byte start and 1020 two-byte slots, at byte 2104,
                        // at 4 bytes each, so record debuttrou sits at 2104 + debuttrou * 4.
                        FichierTabBin.Seek(debut_TABB2 * D2postbin + debuttrou * octet_TABB2 + D1postbin, SeekOrigin.Begin);

                        TABBIN = lecteur.ReadBytes((fintrou - debuttrou) * octet_TABB2);

                        // The last two digits are compared with the first byte of each record; for
                        // example, "75001" looks for a byte equal to 1.
                        int CommuneG = System.Convert.ToInt32(sCodePostal.Substring(3, 2));
                        int K = 0;
                        // K steps one whole record at a time and stops at the first match, or at
                        // or past the buffer end when nothing matches.
                        bool encoreune = (TABBIN[K] != CommuneG);
                        while (encoreune && K < (fintrou - debuttrou) * octet_TABB2)
                        {
                            K = K + octet_TABB2;
                            if (K < (fintrou - debuttrou) * octet_TABB2)
                            {
                                encoreune = (TABBIN[K] != CommuneG);
                            }
                        }
                        if (K < (fintrou - debuttrou) * octet_TABB2)
                        {
                            // Bytes 1 to 3 of the matched record form a big-endian 24-bit value;
                            // for example, 0x00 0x01 0x02 gives 258.
                            Int64 tempCode = (TABBIN[K + 1] * 256 * 256) + (TABBIN[K + 2] * 256) + TABBIN[K + 3];
                            return recodeg(tempCode);
                        }
                        else
                        {
                            // No record matches the last two digits, so the code keeps its prefix,
                            // as in "75999".
                            return sCodePostal.Substring(0, 2) + "999";
                        }
                    }
                    else
                    {
                        return sCodePostal.Substring(0, 2) + "999";
                    }
                }
                finally
                {
                    // Closing in finally releases the file on every path, including the returns
                    // above and any read failure.
                    lecteur.Close();
                    FichierTabBin.Close();
                }
            }
            catch (Exception e)
            {
                // Any failure inside the try surfaces as a plain Exception with the original
                // message and the original's inner exception.
                throw new Exception(e.Message, e.InnerException);
            }
        }


    }
}
