/*
 * Keeps the local RSA key pair on disk, encrypted with DPAPI for the current user, and passes
 * short secrets to a peer. PublicSpki publishes the public key as Base64, Seal encrypts to it with
 * OAEP-SHA256, and Unseal decrypts with the private key.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace NorroZo.Core;

/// <summary>تشفير بـ RSA-OAEP مع حفظ المفتاح الخاص محمياً للمستخدم الحالي</summary>
public static class LinkCrypto
{
    /// <summary>تحميل زوج المفاتيح من الملف أو توليده</summary>
    public static RSA LoadOrCreate(string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        if (File.Exists(path))
        {
            var der = ProtectedData.Unprotect(File.ReadAllBytes(path), null, DataProtectionScope.CurrentUser);
            var rsa = RSA.Create();
            rsa.ImportPkcs8PrivateKey(der, out _);
            return rsa;
        }
        // A missing file leads to a new 2048-bit pair, which is saved before returning so later
        // runs reload the same keys.
        var fresh = RSA.Create(2048);
        var blob = ProtectedData.Protect(fresh.ExportPkcs8PrivateKey(), null, DataProtectionScope.CurrentUser);
        File.WriteAllBytes(path, blob);
        return fresh;
    }

    public static string PublicSpki(RSA rsa) => Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo());

    /// <summary>تشفير للجهة الأخرى</summary>
    public static string Seal(string spkiBase64, ReadOnlySpan<byte> plain)
    {
        using var rsa = RSA.Create();
        rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(spkiBase64), out _);
        // With a 2048-bit key, OAEP-SHA256 fits at most 190 plaintext bytes, so only short secrets
        // can be sealed.
        return Convert.ToBase64String(rsa.Encrypt(plain.ToArray(), RSAEncryptionPadding.OaepSHA256));
    }

    public static byte[] Unseal(RSA rsa, string blobBase64) =>
        rsa.Decrypt(Convert.FromBase64String(blobBase64), RSAEncryptionPadding.OaepSHA256);
}
