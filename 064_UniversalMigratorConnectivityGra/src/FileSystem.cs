/*
 * Makes a file name usable by running it through the base SafeFileName helper, then applying a
 * fixed table of substring replacements matched case-insensitively, then trimming whitespace.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.Graph;

public static class FileSystem
{
    /// <summary>
    /// Built once as a frozen dictionary; ToFrozenDictionary throws on duplicate keys, so every
    /// entry's key must stay distinct.
    /// </summary>
    public static FrozenDictionary<String, String> InvalidCharacterReplacements { get; } = new List<KeyValuePair<String, String>>
        {
            KeyValuePair.Create("Ö\x2215Ö", "Ö+Ö"),
            KeyValuePair.Create("Ö∕Ö", "Ö+Ö")
        }.ToFrozenDictionary();


    public static String SafeFileName(String FileName)
    {
        return RemoveInvalidCharacters(System.IO.FileSystem.SafeFileName(FileName));
    }

    private static String RemoveInvalidCharacters(String FileName)
    {
        var ret = FileName;
        foreach (var item in InvalidCharacterReplacements)
        {
            // Each entry rewrites the result of the previous one, so a replacement value can
            // itself be matched by a later key.
            ret = ret.Replace(item.Key, item.Value, StringComparison.InvariantCultureIgnoreCase);
        }

        // Trimming comes last, so whitespace at either end is removed even if a replacement leaves
        // it there.
        ret = ret.Trim();
        return ret;
    }
}
