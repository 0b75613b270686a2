/*
 * Decides whether a remote dotted version is above the local one by comparing numeric parts from
 * left to right, with missing parts treated as zero.
 */
using System;

namespace NorroZo.Core;

/// <summary>مقارنة إصدارات</summary>
public static class Versions
{
    public static bool IsNewer(string remote, string local)
    {
        var r = Parts(remote);
        var l = Parts(local);
        var n = Math.Max(r.Length, l.Length);
        for (int i = 0; i < n; i++)
        {
            int a = i < r.Length ? r[i] : 0, b = i < l.Length ? l[i] : 0;
            if (a != b) return a > b;
        }
        return false;
    }

    private static int[] Parts(string value)
    {
        // Text after the first '+' or '-' is dropped, so "2.0-beta" equals "2.0", and parts that
        // fail to parse count as 0.
        var v = (value ?? "").Split('+', '-')[0];
        if (v.Length == 0) return Array.Empty<int>();
        var items = v.Split('.');
        var nums = new int[items.Length];
        for (int i = 0; i < items.Length; i++)
            nums[i] = int.TryParse(items[i], out var x) ? x : 0;
        return nums;
    }
}
