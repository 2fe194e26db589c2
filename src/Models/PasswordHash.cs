/*
 * Hash draws a fresh random 16-byte salt on every call, so equal passwords give different strings;
 * Verify re-derives 32 bytes from the stored salt with the same 10,000 iterations and SHA-256, so
 * both methods must change together.
 */
using System;
using System.Security.Cryptography;

namespace OSP.Models
{
    // Salted PBKDF2 (SHA-256) hashes of the customers' passwords, stored as "salt:hash" in Base64
    public static class PasswordHash
    {
        public static string Hash(string password)
        {
            // A null password is hashed as the empty string.
            using (var kdf = new Rfc2898DeriveBytes(password ?? "", 16, 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(kdf.Salt) + ":" + Convert.ToBase64String(kdf.GetBytes(32));
        }

        public static bool Verify(string password, string stored)
        {
            // Base64 never contains a colon, so splitting the Hash output yields salt then hash.
            string[] parts = stored.Split(':');
            using (var kdf = new Rfc2898DeriveBytes(password ?? "", Convert.FromBase64String(parts[0]), 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(kdf.GetBytes(32)) == parts[1];
        }
    }
}
