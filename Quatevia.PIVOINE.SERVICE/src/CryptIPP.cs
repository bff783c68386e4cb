using System;
using System.Security.Cryptography;
using System.Text;
using Quatevia.PIVOINE.COMMON;

namespace Quatevia.PIVOINE.SERVICE
{
    /// <summary>
    /// Nom    : CryptIPP
    /// Objet  : Cryptage irréversible de l'IPP : empreinte SHA-256 de l'IPP, en hexadécimal.
    ///          Le même IPP donne toujours la même valeur.
    /// </summary>
    public class CryptIPP
    {
        public string GetIPPCrypt(string IPP)
        {
            try
            {
                using (SHA256 sha = SHA256.Create())
                {
                    byte[] empreinte = sha.ComputeHash(Encoding.UTF8.GetBytes(IPP));
                    return BitConverter.ToString(empreinte).Replace("-", string.Empty);
                }
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "GetIPPCrypt");
            }
        }
    }
}
