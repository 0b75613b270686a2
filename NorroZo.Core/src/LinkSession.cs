/*
 * Derives nine-digit device codes from hashed machine data, formats and filters them for display
 * and input, makes random session passwords, and holds the shared JSON settings. Messages go out
 * through Bytes and come back through Read, with both using the same camelCase, case-insensitive
 * options.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace NorroZo.Core;

public readonly record struct LinkFrame(FrameType Type, byte[] Payload);

public static class DeviceIds
{
    public static string FromMaterial(string material)
    {
        var digest = SHA256.HashData(Encoding.UTF8.GetBytes("NORROZO-v1|" + material));
        // The first four digest bytes become a UInt32; taking it modulo 900000000 gives 0 to
        // 899999999, and adding 100000000 keeps every code at exactly nine digits, so 5 becomes
        // 100000005.
        var value = BitConverter.ToUInt32(digest, 0) % 900000000U + 100000000U;
        return value.ToString();
    }

    public static string Format(string id)
    {
        // Only nine-character strings are split, so "123456789" becomes "123 456 789"; any other
        // length comes back unchanged.
        return id.Length == 9 ? $"{id[..3]} {id.Substring(3, 3)} {id[6..]}" : id;
    }

    public static string Digits(string text)
    {
        if (string.IsNullOrEmpty(text)) return "";
        // The digit count cannot exceed the input length, so the buffer fits.
        Span<char> buf = stackalloc char[text.Length];
        var count = 0;
        foreach (var c in text)
            if (char.IsDigit(c)) buf[count++] = c;
        return new string(buf[..count]);
    }
}

public static class PasswordGenerator
{
    /// <summary>
    /// The alphabet has 32 characters and leaves out I, O, 0 and 1.
    /// </summary>
    private const string Alphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

    public static string New(int length = 8)
    {
        Span<byte> bytes = stackalloc byte[length];
        RandomNumberGenerator.Fill(bytes);
        Span<char> chars = stackalloc char[length];
        // 256 is a multiple of 32, so the modulo spreads byte values evenly over the alphabet.
        for (var i = 0; i < length; i++) chars[i] = Alphabet[bytes[i] % Alphabet.Length];
        return new string(chars);
    }
}

public static partial class LinkJson
{
    public static readonly JsonSerializerOptions Options = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true
    };

    /// <summary>
    /// Serializing as object writes the properties of the runtime type, not those of the declared
    /// type.
    /// </summary>
    public static byte[] Bytes(object value) => JsonSerializer.SerializeToUtf8Bytes<object>(value, Options);

    public static T Read<T>(byte[] utf8)
    {
        var message = JsonSerializer.Deserialize<T>(utf8, Options);
        // A JSON null literal deserializes to null, so it is turned into an error here.
        if (message is null) throw new InvalidDataException("إطار فارغ.");
        return message;
    }
}
