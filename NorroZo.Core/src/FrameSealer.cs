/*
 * Encrypts and authenticates single messages with one shared 32-byte AES-GCM key. Seal lays out
 * nonce, tag and ciphertext, and Open reads back the same offsets, so the two must change
 * together.
 */
using System;
using System.Security.Cryptography;

namespace NorroZo.Core;

/// <summary>
/// رفرفة مشفّرة بـ AES-256-GCM — تعطي سرية وسلامة وتوثيقاً معاً.
/// الشكل: [12 بايت IV] [16 بايت وسم] [بيانات]
/// GCM بنونس عشوائي لكل رفرفة.
/// </summary>
public sealed class FrameSealer
{
    private readonly byte[] _key;

    public FrameSealer(byte[] key)
    {
        if (key.Length != 32) throw new ArgumentException("مفتاح AES يجب أن يكون 32 بايت.");
        // Keeps the caller's array itself, so later changes to that array alter the key.
        _key = key;
    }

    public byte[] Seal(ReadOnlySpan<byte> plain)
    {
        var iv = RandomNumberGenerator.GetBytes(12);
        var cipher = new byte[plain.Length];
        var tag = new byte[16];
        using var gcm = new AesGcm(_key, 16);
        gcm.Encrypt(iv, plain, cipher, tag);
        // A 5-byte message gives a 33-byte frame: 12 + 16 + 5.
        var outp = new byte[12 + 16 + cipher.Length];
        iv.CopyTo(outp, 0);
        tag.CopyTo(outp, 12);
        cipher.CopyTo(outp, 28);
        return outp;
    }

    public byte[] Open(ReadOnlySpan<byte> body)
    {
        if (body.Length < 28) throw new System.IO.InvalidDataException("إطار مشفّر ناقص.");
        var iv = body.Slice(0, 12);
        var tag = body.Slice(12, 16);
        var cipher = body.Slice(28);
        var plain = new byte[cipher.Length];
        using var gcm = new AesGcm(_key, 16);
        // A wrong key or an altered frame makes the tag check throw instead of returning data.
        gcm.Decrypt(iv, cipher, tag, plain);
        return plain;
    }
}
