/*
 * Signs a request: the object is serialized to JSON with Json.NET, the key is appended, and the
 * UTF-8 bytes are hashed with SHA-256.
 */
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Renvetra.Gems.Utils
{
    internal class ChecksumGenerator
    {
        public string GenerateChecksum(object bodyModel, string serverKey)
        {
            var sha256 = new SHA256Managed();
            var hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyModel) + serverKey));
            // The 32 hash bytes become 64 lowercase hex characters, two per byte.
            var stringBuilder = new StringBuilder(hash.Length * 2);
            foreach (var hashByte in hash)
                stringBuilder.Append(hashByte.ToString("x2"));
            return stringBuilder.ToString();
        }
    }
}
