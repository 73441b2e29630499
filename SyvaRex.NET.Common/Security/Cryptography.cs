using System;
using System.IO;
using System.Security.Cryptography;

namespace SyvaRex.NET.Common.Security
{
    /// <summary>
    /// Holds the server's private key provider and session key provider, read from key files.
    /// </summary>
    public class Cryptography
    {
        private static readonly Cryptography _Instance = new Cryptography();
        private RSACryptoServiceProvider _PrivateKeyProvider;
        private SymmetricAlgorithm _SessionKeyProvider;

        private Cryptography()
        {
        }

        public static Cryptography GetInstance()
        {
            return _Instance;
        }

        /// <summary>
        /// The private key file holds the XML that RSA.ToXmlString(true) writes; the session key
        /// file holds the Base64 key on its first line and the Base64 IV on its second. Relative
        /// paths are taken from the application base directory. A missing or unreadable file throws.
        /// </summary>
        public void ConfigurePrivateAndSessionProviders(string privateKeyFile, string sessionKeyFile)
        {
            RSACryptoServiceProvider privateKeyProvider = new RSACryptoServiceProvider();
            privateKeyProvider.FromXmlString(File.ReadAllText(FullPath(privateKeyFile)));
            string[] sessionKey = File.ReadAllLines(FullPath(sessionKeyFile));
            SymmetricAlgorithm sessionKeyProvider = Rijndael.Create();
            sessionKeyProvider.Key = Convert.FromBase64String(sessionKey[0]);
            sessionKeyProvider.IV = Convert.FromBase64String(sessionKey[1]);
            _PrivateKeyProvider = privateKeyProvider;
            _SessionKeyProvider = sessionKeyProvider;
        }

        private static string FullPath(string file)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }
    }
}
