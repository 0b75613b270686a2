/*
 * Defines the records exchanged when greeting, joining, accepting or rejecting a session, offering
 * files and setting quality, plus rules that map an access number to its permissions and label.
 */
namespace NorroZo.Core;

public sealed record HelloMessage(string Name, string Pub, string Kind = "");
public sealed record JoinMessage(string Name, string Data, string Kind = "", string Peer = "", bool Ask = false);
public sealed record AcceptMessage(string Name, int Access = 0);
public sealed record RejectMessage(string Reason);
public sealed record FileOffer(string Id, string Name, long Size);
public sealed record FileAnswer(string Id, bool Ok);
public sealed record QualityMessage(int Quality, int Fps);

public static class AccessRank
{
    public const int Legacy = 0;
    public const int View = 1;
    public const int Control = 2;
    public const int Files = 3;

    /// <summary>
    /// Legacy 0 and any out-of-range value both become Control.
    /// </summary>
    public static int Normalize(int value) => value is View or Control or Files ? value : Control;
    /// <summary>
    /// Every value except View allows control, including Legacy and unknown numbers.
    /// </summary>
    public static bool CanControl(int access) => access != View;
    /// <summary>
    /// Only Legacy and Files allow file transfer.
    /// </summary>
    public static bool CanTransferFiles(int access) => access is Legacy or Files;

    /// <summary>
    /// Legacy and any unknown value fall through to the control-and-files label.
    /// </summary>
    public static string Arabic(int access) => access switch
    {
        View => "مشاهدة فقط",
        Control => "تحكم",
        _ => "تحكم ونقل الملفات"
    };
}
