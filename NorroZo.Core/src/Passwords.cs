/*
 * Compares the UTF-8 bytes of two strings in fixed time, treating null as empty.
 */
using System.Security.Cryptography;
using System.Text;

namespace NorroZo.Core;

/// <summary>مقارنة كلمات السر دون تسرّب زمني (تفادياً لهجمات التوقيت)</summary>
public static class Passwords
{
    public static bool Equal(string a, string b)
    {
        a ??= ""; b ??= "";
        var ea = Encoding.UTF8.GetBytes(a);
        var eb = Encoding.UTF8.GetBytes(b);
        if (ea.Length != eb.Length)
        {
            // وقت ثابت، ومن غير رمي استثناء عند اختلاف الطول
            CryptographicOperations.FixedTimeEquals(ea, ea);
            return false;
        }
        return CryptographicOperations.FixedTimeEquals(ea, eb);
    }
}
