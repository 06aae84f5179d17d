// STAND-IN: the obfuscated build's string loader, which decrypted the library's hidden strings
// from a payload that is not part of this source. It decodes nothing: each hidden string becomes
// a placeholder made from its key alone, so the code that asks for it runs.
namespace Loader
{
    internal static class PayloadLoader
    {
        /// <summary>
        /// Returns "_" and the key's digits: a valid XML name with no format items.
        /// </summary>
        internal static string DecryptString(int key)
        {
            return "_" + key;
        }

        /// <summary>
        /// There is no block to decrypt, so this is always false.
        /// </summary>
        internal static bool TryDecryptBlock(int key)
        {
            return false;
        }
    }
}
