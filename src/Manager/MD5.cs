using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Hashes of a client's local files, as lowercase hex, for comparing with the reference lists.
    /// </summary>
    public static class MD5
    {
        public static string GetFilesMd5Hash(string path)
        {
            using (HashAlgorithm algorithm = System.Security.Cryptography.MD5.Create())
            {
                return GetFileHash(algorithm, path);
            }
        }

        public static string GetFilesSha1Hash(string path)
        {
            using (HashAlgorithm algorithm = SHA1.Create())
            {
                return GetFileHash(algorithm, path);
            }
        }

        private static string GetFileHash(HashAlgorithm algorithm, string path)
        {
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return ToHex(algorithm.ComputeHash(file));
            }
        }

        internal static string ToHex(byte[] bytes)
        {
            StringBuilder hex = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                hex.Append(b.ToString("x2"));
            }
            return hex.ToString();
        }
    }
}
