/*
 * Lists the message kinds of the link as one-byte codes from 1 to 16.
 */
namespace NorroZo.Core;

/// <summary>أنواع رفرفات بروتوكول الاتصال</summary>
public enum FrameType : byte
{
    Hello = 1, Join = 2, Accept = 3, Reject = 4, Video = 5, Pointer = 6,
    Key = 7, Chat = 8, FileOffer = 9, FileAnswer = 10, FileChunk = 11,
    FileDone = 12, Clipboard = 13, Quality = 14, Bye = 15, Pending = 16,
}
