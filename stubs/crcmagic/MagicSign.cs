// Stand-in de crcmagic.dll (bibliothèque externe des clés de contrôle des lignes ANO-HOSP).
// Algorithmes : CalcCRC16 = CRC-16/XMODEM (polynôme 0x1021, non réfléchi),
//               CalcCRC16_cle2 = CRC-16/ARC (polynôme 0x8005, réfléchi),
//               MagicSign_8 = CRC-32 IEEE 802.3 (polynôme 0x04C11DB7, réfléchi, valeur initiale et finale 0xFFFFFFFF).
// Chaque clé est écrite en hexadécimal majuscule ; les caractères sont pris sur un octet.
using System;
using System.Text;

namespace QUATEVIA.API.PP.COMMUN.MAGIC
{
    public static class MagicSign
    {
        /// <summary>
        /// CRC-16/XMODEM des len premiers caractères de buf, à partir de wCRC ; la clé (4 caractères) remplace le contenu de strCRC
        /// </summary>
        public static void CalcCRC16(string buf, int len, ref ushort wCRC, StringBuilder strCRC)
        {
            for (int i = 0; i < Math.Min(len, buf.Length); i++)
            {
                wCRC ^= (ushort)((byte)buf[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                {
                    wCRC = (wCRC & 0x8000) != 0 ? (ushort)((wCRC << 1) ^ 0x1021) : (ushort)(wCRC << 1);
                }
            }
            strCRC.Length = 0;
            strCRC.Append(wCRC.ToString("X4"));
        }

        /// <summary>
        /// CRC-16/ARC des len premiers caractères de buf, à partir de wCRC ; la clé (4 caractères) remplace le contenu de strCRC
        /// </summary>
        public static void CalcCRC16_cle2(string buf, int len, ref ushort wCRC, StringBuilder strCRC)
        {
            for (int i = 0; i < Math.Min(len, buf.Length); i++)
            {
                wCRC ^= (byte)buf[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    wCRC = (wCRC & 1) != 0 ? (ushort)((wCRC >> 1) ^ 0xA001) : (ushort)(wCRC >> 1);
                }
            }
            strCRC.Length = 0;
            strCRC.Append(wCRC.ToString("X4"));
        }

        /// <summary>
        /// Signature de 8 caractères : CRC-32 de buf
        /// </summary>
        public static string MagicSign_8(string buf)
        {
            uint crc = 0xFFFFFFFF;
            foreach (char c in buf)
            {
                crc ^= (byte)c;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return (~crc).ToString("X8");
        }
    }
}
