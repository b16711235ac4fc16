/*
 * Turns any value into a Base64 string and back: it is serialized to JSON, encrypted in CBC mode
 * under the key file's bytes, and stored with its IV in front. Decrypt undoes these steps in
 * reverse order for the type asked.
 */
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Windows.Storage;

namespace NorneVex.Services;

/// <summary>
/// AES encryption of the files FileStorageService keeps; the key is made on first use and kept in
/// the app's local folder.
/// </summary>
public static class Crypto
{
    private static byte[] Key
    {
        get
        {
            var path = Path.Combine(ApplicationData.Current.LocalFolder.Path, "crypto.key");
            // The 32 random bytes make a 256-bit key, and the file is read again on each use, so a
            // lost key file means earlier strings can't be decrypted.
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path)!);
                File.WriteAllBytes(path, RandomNumberGenerator.GetBytes(32));
            }
            return File.ReadAllBytes(path);
        }
    }

    public static string Encrypt(object value)
    {
        using var aes = Aes.Create();
        aes.Key = Key;
        var data = aes.EncryptCbc(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), aes.IV);
        return Convert.ToBase64String([.. aes.IV, .. data]);
    }

    public static T? Decrypt<T>(string text)
    {
        var bytes = Convert.FromBase64String(text);
        using var aes = Aes.Create();
        aes.Key = Key;
        // The first 16 bytes are the IV that Encrypt put in front, and the rest is the ciphertext.
        var json = aes.DecryptCbc(bytes[16..], bytes[..16]);
        return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(json));
    }
}
