// Replacement for the maker's shared library Obremex.CommonLib (not to be had): small base and
// helper types.
using System;

namespace Obremex.CommonLib.Architecture
{
    /// <summary>
    /// Base of the generated entity classes.
    /// </summary>
    [Serializable]
    public class ModelObject
    {
    }
}

namespace Obremex.CommonLib.App.Cryptography
{
    public static class MD5
    {
        /// <summary>
        /// The 16 middle characters of the 32-digit hex MD5 of the UTF-8 text.
        /// </summary>
        public static string Encrypt16(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash, 4, 8).Replace("-", "").ToLower();
            }
        }
    }
}
