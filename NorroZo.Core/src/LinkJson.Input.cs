/*
 * Packs a session password and a 32-byte key into one buffer and splits it apart again. The layout
 * is a length byte, then the UTF-8 password, then the key.
 */
using System;
using System.IO;
using System.Text;

namespace NorroZo.Core;

public static partial class LinkJson
{
    public static byte[] BuildSecret(string password, ReadOnlySpan<byte> key)
    {
        var passwordBytes = Encoding.UTF8.GetBytes(password);
        // The 1 to 64 limit counts UTF-8 bytes, not characters, so the length also fits in the
        // single leading byte.
        if (passwordBytes.Length is < 1 or > 64) throw new ArgumentException("طول كلمة المرور غير مقبول.");
        if (key.Length != 32) throw new ArgumentException("مفتاح الجلسة يجب أن يكون 32 بايت.");
        // For the password "abc" the buffer is 1 + 3 + 32 = 36 bytes: 3, 'a', 'b', 'c', then the
        // key.
        var bytes = new byte[1 + passwordBytes.Length + 32];
        bytes[0] = (byte)passwordBytes.Length;
        passwordBytes.CopyTo(bytes, 1);
        key.CopyTo(bytes.AsSpan(1 + passwordBytes.Length));
        return bytes;
    }

    public static (string Password, byte[] Key) ReadSecret(ReadOnlySpan<byte> plain)
    {
        // At least 33 bytes are needed, one for the length and 32 for the key, before the length
        // byte is read.
        if (plain.Length < 33) throw new InvalidDataException("سر الجلسة ناقص.");
        var passwordLength = plain[0];
        // Bytes after the key are ignored.
        if (passwordLength < 1 || plain.Length < 1 + passwordLength + 32) throw new InvalidDataException("سر الجلسة غير مفهوم.");
        var password = Encoding.UTF8.GetString(plain.Slice(1, passwordLength));
        var key = plain.Slice(1 + passwordLength, 32).ToArray();
        return (password, key);
    }
}
