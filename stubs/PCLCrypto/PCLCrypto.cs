// Stand-in for PCLCrypto: the calls that EvdaLor's Utils/Crypto.cs makes, handed on to
// System.Security.Cryptography (AES-CBC with PKCS7 padding, PBKDF2 key derivation).
using System.Security.Cryptography;

namespace PCLCrypto
{
    public enum SymmetricAlgorithm
    {
        AesCbcPkcs7
    }

    public interface ICryptographicKey
    {
    }

    internal class AesKey : ICryptographicKey
    {
        public readonly byte[] Material;

        public AesKey(byte[] material)
        {
            Material = material;
        }
    }

    public class SymmetricKeyAlgorithmProvider
    {
        /// <summary>
        /// The algorithm argument is ignored and this same provider comes back, so every key it
        /// makes is used as AES-CBC with PKCS7 padding, whereas PCLCrypto opens a provider for the
        /// algorithm named.
        /// </summary>
        public SymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm) => this;

        public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial) => new AesKey(keyMaterial);
    }

    public class CryptographicEngine
    {
        /// <summary>Without an IV, a zero IV is used, as PCLCrypto does for CBC.</summary>
        public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
        {
            using (var aes = Create(key, iv))
            using (var encryptor = aes.CreateEncryptor())
                return encryptor.TransformFinalBlock(data, 0, data.Length);
        }

        public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv = null)
        {
            using (var aes = Create(key, iv))
            using (var decryptor = aes.CreateDecryptor())
                return decryptor.TransformFinalBlock(data, 0, data.Length);
        }

        private static Aes Create(ICryptographicKey key, byte[] iv)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = ((AesKey)key).Material;
            aes.IV = iv ?? new byte[16];
            return aes;
        }
    }

    public static class WinRTCrypto
    {
        public static SymmetricKeyAlgorithmProvider SymmetricKeyAlgorithmProvider { get; } = new SymmetricKeyAlgorithmProvider();
        public static CryptographicEngine CryptographicEngine { get; } = new CryptographicEngine();
    }

    public class DeriveBytes
    {
        public byte[] GetBytes(string password, byte[] salt, int iterations, int countBytes)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
                return pbkdf2.GetBytes(countBytes);
        }
    }

    public static class NetFxCrypto
    {
        public static DeriveBytes DeriveBytes { get; } = new DeriveBytes();
    }
}
