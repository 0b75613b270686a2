/*
 * Encodes pointer and key input as fixed little-endian byte layouts and decodes them again.
 * Pointer frames take 11 bytes and key frames take 6. Readers accept longer payloads and ignore
 * the extra bytes.
 */
using System;
using System.Buffers.Binary;
using System.IO;

namespace NorroZo.Core;

public static partial class LinkJson
{
    public static byte[] PackPointer(float nx, float ny, byte buttons, short wheel)
    {
        // Layout: bytes 0-3 hold X, 4-7 hold Y, 8 holds the buttons and 9-10 hold the wheel.
        var bytes = new byte[11];
        // Coordinates are clamped to 0..1, so 1.3 is sent as 1.
        BinaryPrimitives.WriteSingleLittleEndian(bytes, Math.Clamp(nx, 0, 1));
        BinaryPrimitives.WriteSingleLittleEndian(bytes.AsSpan(4), Math.Clamp(ny, 0, 1));
        bytes[8] = buttons;
        BinaryPrimitives.WriteInt16LittleEndian(bytes.AsSpan(9), wheel);
        return bytes;
    }

    public static (float X, float Y, byte Buttons, short Wheel) ReadPointer(ReadOnlySpan<byte> payload)
    {
        // Coordinates are not clamped again on read, so they arrive exactly as written.
        if (payload.Length < 11) throw new InvalidDataException("مؤشر ناقص.");
        return (BinaryPrimitives.ReadSingleLittleEndian(payload),
            BinaryPrimitives.ReadSingleLittleEndian(payload[4..]),
            payload[8], BinaryPrimitives.ReadInt16LittleEndian(payload[9..]));
    }

    public static byte[] PackKey(byte mode, int value, byte down)
    {
        // Layout: byte 0 holds the mode, bytes 1-4 the value and byte 5 the down flag.
        var bytes = new byte[6];
        bytes[0] = mode;
        BinaryPrimitives.WriteInt32LittleEndian(bytes.AsSpan(1), value);
        bytes[5] = down;
        return bytes;
    }

    public static (byte Mode, int Value, byte Down) ReadKey(ReadOnlySpan<byte> payload)
    {
        if (payload.Length < 6) throw new InvalidDataException("مفتاح ناقص.");
        return (payload[0], BinaryPrimitives.ReadInt32LittleEndian(payload[1..]), payload[5]);
    }
}
