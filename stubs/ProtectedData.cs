/*
 * Stand-in for DPAPI (System.Security.Cryptography.ProtectedData), which exists on Windows only.
 * NorroZo.Core compiles this file instead of the real package on other systems. It holds only
 * what LinkCrypto calls. Data is sealed with AES-GCM (FrameSealer) under a 32-byte key of the
 * current user, kept in ~/.norrozo-dpapi/user.key, made on first use and readable by that user
 * alone; Unprotect throws on altered data. LinkCrypto passes no entropy, and none is used here.
 */
using System.IO;
using NorroZo.Core;

// This file is compiled only on systems other than Windows, where the Unix file modes apply.
#pragma warning disable CA1416

namespace System.Security.Cryptography;

public enum DataProtectionScope
{
    CurrentUser = 0,
}

public static class ProtectedData
{
    public static byte[] Protect(byte[] userData, byte[]? optionalEntropy, DataProtectionScope scope) =>
        new FrameSealer(UserKey()).Seal(userData);

    public static byte[] Unprotect(byte[] encryptedData, byte[]? optionalEntropy, DataProtectionScope scope) =>
        new FrameSealer(UserKey()).Open(encryptedData);

    private static byte[] UserKey()
    {
        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".norrozo-dpapi");
        var path = Path.Combine(folder, "user.key");
        if (File.Exists(path)) return File.ReadAllBytes(path);
        Directory.CreateDirectory(folder, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        var key = RandomNumberGenerator.GetBytes(32);
        using (var file = new FileStream(path, new FileStreamOptions
               {
                   Mode = FileMode.CreateNew, Access = FileAccess.Write,
                   UnixCreateMode = UnixFileMode.UserRead | UnixFileMode.UserWrite
               }))
            file.Write(key);
        return key;
    }
}
