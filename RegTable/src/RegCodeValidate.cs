using System;
using System.Security.Cryptography;
using System.Text;
using RegTable;

namespace CreateCode
{
    /// <summary>
    /// Judges the registration code stored in the registry against the code that this machine's
    /// machine code calls for.
    /// </summary>
    public static class RegCodeValidate
    {
        /// <summary>
        /// The code RegForm shows, taken from this machine's name.
        /// </summary>
        public static string GetMachineCode()
        {
            return Hash(MD5.Create(), Environment.MachineName, 16);
        }

        /// <summary>
        /// False when no code is stored, when it can't be read, or when it is not the one this
        /// machine calls for.
        /// </summary>
        public static bool ISValidate()
        {
            try
            {
                string stored = new Opperations().ReadRegCode().Trim();
                return string.Equals(stored, Hash(SHA256.Create(), GetMachineCode(), 20), StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        private static string Hash(HashAlgorithm algorithm, string text, int length)
        {
            byte[] hash = algorithm.ComputeHash(Encoding.UTF8.GetBytes(text));
            return BitConverter.ToString(hash).Replace("-", "").Substring(0, length);
        }
    }
}
