// Stand-in de ControlIntegrite.dll (bibliothèque extérieure) : empreinte d'intégrité d'une liste de fichiers,
// SHA-256 de leurs octets mis bout à bout dans l'ordre donné, en hexadécimal. Un fichier absent lève une exception.
using System;
using System.IO;
using System.Security.Cryptography;

namespace UtilPOP
{
    public static class ControlIntegrite
    {
        public static string CalculVersion(string[] fichiers)
        {
            using (SHA256 sha = SHA256.Create())
            {
                foreach (string fichier in fichiers)
                {
                    byte[] contenu = File.ReadAllBytes(fichier);
                    sha.TransformBlock(contenu, 0, contenu.Length, null, 0);
                }
                sha.TransformFinalBlock(new byte[0], 0, 0);
                return BitConverter.ToString(sha.Hash).Replace("-", string.Empty);
            }
        }
    }
}
