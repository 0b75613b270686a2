/*
 * Unit tests for the core helpers. They cover AES-GCM frame sealing, packing of the secret and of
 * pointer and key input, JSON message encoding, device IDs, session passwords, version comparison,
 * access ranks and the stored RSA key pair. Each test builds its own inputs and calls the static
 * helpers directly, so the tests share no state. Only the key-pair test touches the disk, and it
 * uses a fresh folder under the temp path.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using NorroZo.Core;
using Xunit;

namespace NorroZo.Tests;

public class CoreTests
{
    /// <summary>
    /// A fixed 32-byte key holding the bytes 1 to 32, shared by the sealing and secret tests.
    /// </summary>
    private static readonly byte[] Key = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();

    [Fact]
    public void Frame_sealed_with_a_key_opens_with_it()
    {
        var sealer = new FrameSealer(Key);
        var frame = sealer.Seal("hello"u8);
        // The 5 bytes of "hello" plus 28 bytes of framing give 33.
        Assert.Equal(33, frame.Length);
        Assert.Equal("hello"u8.ToArray(), sealer.Open(frame));
    }

    [Fact]
    public void Frame_refuses_short_altered_or_foreign_frames_and_bad_keys()
    {
        var sealer = new FrameSealer(Key);
        var frame = sealer.Seal("hello"u8);
        // A 27-byte input is shorter than the 28 bytes of framing alone, so Open refuses it by
        // length before any decryption runs.
        Assert.Throws<InvalidDataException>(() => sealer.Open(new byte[27]));
        var altered = (byte[])frame.Clone();
        // Flipping one bit of the last byte must make authentication fail.
        altered[^1] ^= 1;
        Assert.ThrowsAny<CryptographicException>(() => sealer.Open(altered));
        // Opening with a key other than the sealing key fails just like altered data does.
        Assert.ThrowsAny<CryptographicException>(() => new FrameSealer(new byte[32]).Open(frame));
        // A 16-byte key is refused when the sealer is built, so only 32-byte keys are accepted.
        Assert.Throws<ArgumentException>(() => new FrameSealer(new byte[16]));
    }

    [Fact]
    public void Secret_packs_password_and_key_and_reads_them_back()
    {
        var secret = LinkJson.BuildSecret("abc", Key);
        // The 36 bytes are one length byte, the 3 password bytes and the 32 key bytes.
        Assert.Equal(36, secret.Length);
        var (password, key) = LinkJson.ReadSecret(secret);
        Assert.Equal("abc", password);
        Assert.Equal(Key, key);
    }

    [Fact]
    public void Secret_refuses_bad_lengths()
    {
        // An empty password is refused, and so is a 65-character one.
        Assert.Throws<ArgumentException>(() => LinkJson.BuildSecret("", Key));
        Assert.Throws<ArgumentException>(() => LinkJson.BuildSecret(new string('a', 65), Key));
        Assert.Throws<ArgumentException>(() => LinkJson.BuildSecret("abc", new byte[31]));
        // 32 bytes cannot hold a length byte, a password and a 32-byte key.
        Assert.Throws<InvalidDataException>(() => LinkJson.ReadSecret(new byte[32]));
        var zeroLength = new byte[33];
        // A length byte of zero means an empty password, and reading refuses it as building does.
        Assert.Throws<InvalidDataException>(() => LinkJson.ReadSecret(zeroLength));
        var tooLong = LinkJson.BuildSecret("abc", Key);
        // The length byte now claims 4 password bytes, so the input would need 1 + 4 + 32 = 37
        // bytes but only has 36.
        tooLong[0] = 4;
        Assert.Throws<InvalidDataException>(() => LinkJson.ReadSecret(tooLong));
    }

    [Fact]
    public void Pointer_and_key_input_pack_and_read_back()
    {
        // An x of 1.3 comes back as 1, so the coordinates are clamped, while 0.25, the button byte
        // and the wheel value -120 survive as they are.
        Assert.Equal((1f, 0.25f, (byte)2, (short)-120), LinkJson.ReadPointer(LinkJson.PackPointer(1.3f, 0.25f, 2, -120)));
        Assert.Equal(((byte)1, 0x41, (byte)1), LinkJson.ReadKey(LinkJson.PackKey(1, 0x41, 1)));
    }

    [Fact]
    public void Pointer_and_key_input_refuse_short_payloads()
    {
        // A 10-byte pointer payload and a 5-byte key payload are both too short and are refused
        // rather than read.
        Assert.Throws<InvalidDataException>(() => LinkJson.ReadPointer(new byte[10]));
        Assert.Throws<InvalidDataException>(() => LinkJson.ReadKey(new byte[5]));
    }

    [Fact]
    public void Messages_go_to_camel_case_json_and_back()
    {
        var bytes = LinkJson.Bytes(new JoinMessage("Ali", "data", Ask: true));
        // Property names are written in camel case.
        Assert.Contains("\"name\":\"Ali\"", Encoding.UTF8.GetString(bytes));
        Assert.Equal(new JoinMessage("Ali", "data", Ask: true), LinkJson.Read<JoinMessage>(bytes));
        // Reading matches names regardless of case, so "QUALITY" still fills Quality.
        Assert.Equal(new QualityMessage(60, 24), LinkJson.Read<QualityMessage>("{\"QUALITY\":60,\"Fps\":24}"u8.ToArray()));
    }

    [Fact]
    public void Message_json_null_is_refused()
    {
        // A JSON null is refused with InvalidDataException instead of giving a null message, while
        // broken JSON lets JsonException through.
        Assert.Throws<InvalidDataException>(() => LinkJson.Read<HelloMessage>("null"u8.ToArray()));
        Assert.Throws<JsonException>(() => LinkJson.Read<HelloMessage>("{"u8.ToArray()));
    }

    [Fact]
    public void Device_ids_are_nine_stable_digits_shown_in_threes()
    {
        // The same input always gives the same nine-digit ID with no leading zero, and different
        // inputs give different IDs.
        var id = DeviceIds.FromMaterial("machine-a");
        Assert.Matches("^[1-9][0-9]{8}$", id);
        Assert.Equal(id, DeviceIds.FromMaterial("machine-a"));
        Assert.NotEqual(id, DeviceIds.FromMaterial("machine-b"));
        Assert.Equal("123 456 789", DeviceIds.Format("123456789"));
        // Only nine-digit strings are grouped in threes; shorter ones come back unchanged.
        Assert.Equal("12345", DeviceIds.Format("12345"));
        // Digits drops spaces, dashes and letters and keeps the digits in order.
        Assert.Equal("123456789", DeviceIds.Digits(" 123-456 789x"));
    }

    [Fact]
    public void Session_passwords_use_the_32_letter_alphabet()
    {
        var password = PasswordGenerator.New();
        Assert.Matches("^[A-HJ-NP-Z2-9]{8}$", password);
        Assert.Equal(12, PasswordGenerator.New(12).Length);
    }

    [Fact]
    public void Passwords_compare_equal_only_when_the_same()
    {
        Assert.True(Passwords.Equal("secret", "secret"));
        Assert.False(Passwords.Equal("secret", "secreT"));
        Assert.False(Passwords.Equal("secret", "secret1"));
        // A null password compares equal to an empty one.
        Assert.True(Passwords.Equal(null!, ""));
    }

    [Fact]
    public void Versions_compare_numeric_parts()
    {
        // Parts are compared as numbers, so 10 beats 9. An extra non-zero part makes a version
        // newer, while "1.0" against "1.0.0" and a "-beta" suffix do not.
        Assert.True(Versions.IsNewer("1.10", "1.9"));
        Assert.True(Versions.IsNewer("2.0.1", "2.0"));
        Assert.False(Versions.IsNewer("2.0-beta", "2.0"));
        Assert.False(Versions.IsNewer("1.0", "1.0.0"));
        Assert.False(Versions.IsNewer("1.2", "1.3"));
    }

    [Fact]
    public void Access_ranks_normalize_and_grant()
    {
        // Legacy and an unknown rank of 9 both become Control, and Files stays as it is.
        Assert.Equal(AccessRank.Control, AccessRank.Normalize(AccessRank.Legacy));
        Assert.Equal(AccessRank.Control, AccessRank.Normalize(9));
        Assert.Equal(AccessRank.Files, AccessRank.Normalize(AccessRank.Files));
        Assert.False(AccessRank.CanControl(AccessRank.View));
        Assert.True(AccessRank.CanControl(AccessRank.Legacy));
        Assert.True(AccessRank.CanTransferFiles(AccessRank.Files));
        Assert.True(AccessRank.CanTransferFiles(AccessRank.Legacy));
        // Control alone does not grant file transfer, while Legacy grants both control and file
        // transfer.
        Assert.False(AccessRank.CanTransferFiles(AccessRank.Control));
        // Each rank has its own Arabic label, and the label for Legacy differs from the one for
        // Control.
        Assert.Equal("مشاهدة فقط", AccessRank.Arabic(AccessRank.View));
        Assert.Equal("تحكم", AccessRank.Arabic(AccessRank.Control));
        Assert.Equal("تحكم ونقل الملفات", AccessRank.Arabic(AccessRank.Legacy));
    }

    [Fact]
    public void Key_pair_is_kept_protected_and_seals_secrets()
    {
        // A new GUID folder makes the path unique, and LoadOrCreate has to create that folder
        // itself.
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "keys.bin");
        using var rsa = LinkCrypto.LoadOrCreate(path);
        Assert.True(File.Exists(path));
        using var again = LinkCrypto.LoadOrCreate(path);
        // The second call loads the stored pair instead of making a new one, so both give the same
        // public key.
        Assert.Equal(LinkCrypto.PublicSpki(rsa), LinkCrypto.PublicSpki(again));
        var secret = LinkJson.BuildSecret(PasswordGenerator.New(), Key);
        // A secret sealed with the public key bytes opens with the loaded private key.
        Assert.Equal(secret, LinkCrypto.Unseal(again, LinkCrypto.Seal(LinkCrypto.PublicSpki(rsa), secret)));
        var onDisk = File.ReadAllBytes(path);
        // The file on disk is not the raw PKCS#8 private key, so the key is stored protected.
        Assert.NotEqual(rsa.ExportPkcs8PrivateKey(), onDisk);
    }
}
