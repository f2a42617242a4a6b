/*
 * Defines the JSON record shapes for captions, custom fields and document categories, plus helpers
 * around them. Customs recognises custom field names: a name counts only if its digits parse and
 * rebuilding the name from that number gives back the same text. CaptionJson.IsCustom relies on
 * this check through its Id. Caption locales get a fixed sort order, and locales not in the list
 * are placed after the listed ones.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.IManageWork;

public record ResultJson<TData> : ResultJson
{
    public TData Results { get; init; }
}
public record CaptionJson : JsonRecord<string>
{
    public string Type { get; init; }
    public string Database { get; init; }
    public string Label { get; init; }
    public CaptionLocale Locale { get; init; }
    public long Num { get; init; }
    public long SS_Num { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.Type).Data.Add(this.Label).Postfix.Add(this.Locale);
    }
}
public static class CaptionJsonExtensions
{
    /// <summary>
    /// True only when the caption's Id passes the round-trip check in Customs.GetCustomNumber; any
    /// other Id gives false.
    /// </summary>
    public static bool IsCustom(this CaptionJson This)
    {
        return Customs.GetCustomNumber(This.Id) is not null;
    }
}
public static class CaptionLocales
{
    /// <summary>
    /// Listed locales map to 1 through 8. Any other value maps to 10000 plus its underlying enum
    /// number, which keeps those values after the listed ones and in enum order among themselves.
    /// For example, an unlisted member with value 12 sorts as 10012.
    /// </summary>
    public static long GetSortOrder(this CaptionLocale This)
    {
        return This switch
        {
            CaptionLocale.en_US => 1,
            CaptionLocale.es_ES => 2,
            CaptionLocale.pt_BR => 3,
            CaptionLocale.de_DE => 4,
            CaptionLocale.fr_FR => 5,
            CaptionLocale.fr_CA => 6,
            CaptionLocale.zh_CN => 7,
            CaptionLocale.ja_JP => 8,
            _ => 10000L + (long)This,
        };
    }
}
public record CustomJson : JsonRecord<string>
{
    public string Database { get; init; }
    public string Description { get; init; }
    public bool Enabled { get; init; }
    public bool Hipaa { get; init; }
    public IdRecord<string> Parent { get; init; }
    public WsType WsType { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.WsType).Data.Add(this.Description).Status.IsEnabled(this.Enabled);
    }
}
public static class CustomJsonExtensions
{
    extension(CustomJson This)
    {
        // The three properties pass straight through to the WsType helpers, so each is null
        // whenever that helper finds no index.
        public int? CustomIndex
        {
            get
            {
                return This.WsType.TryGetCustomIndex();
            }
        }
        public int? ParentCustomIndex
        {
            get
            {
                return This.WsType.TryGetParentCustomIndex();
            }
        }
        public int? ChildCustomIndex
        {
            get
            {
                return This.WsType.TryGetChildCustomIndex();
            }
        }
    }
}
public static partial class Customs
{
    /// <summary>
    /// Min and Max are inclusive bounds, so numbers 1 to 31 are the only ones that produce a
    /// numbered name.
    /// </summary>
    public const int Min = 1;
    public const int Max = 31;
    [GeneratedRegex("^custom(?<Value>\\d+)$", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
    private static partial Regex GetCustomRegex { get; }
    /// <summary>
    /// Takes the first Value capture of the case-insensitive pattern and parses it as an int. The
    /// method returns null if nothing matches or the digits don't parse.
    /// </summary>
    public static int? GetCustomNumber(this string Name)
    {
        int? index = null;
        var value = Name.Parse().AsValues(GetCustomRegex).FirstOrDefault();
        if (value is not null)
        {
            var i = value.Parse().AsInt().TryGetValue();
            if (i is not null)
            {
                // The round trip rejects any Name that differs from the form GetCustomName builds
                // for the same number, including numbers outside Min to Max.
                if (GetCustomName(i.Value).AsText().Equals(Name))
                {
                    index = i;
                }
            }
        }
        return index;
    }
    public static string GetCustomName(int Index)
    {
        // Out-of-range indexes get the fallback value rather than an exception, so callers must
        // compare the result instead of catching.
        if (Index >= Min && Index <= Max)
        {
            return $"{@baw}{Index}";
        }
        else
        {
            return @avb;
        }
    }
}
public record DocumentCategoryJson : JsonRecord<string>
{
    public long DocumentCategoryIndex { get; init; }
    public long? ParentDocumentCategoryIndex { get; init; }
    public IdRecord<string> Parent { get; init; }
    public string Description { get; init; }
    public long Field_Required { get; init; }
    public ImmutableArray<string>? Required_Fields { get; init; }
    public bool Indexable { get; init; }
    public bool Shadow { get; init; }
    public long Retain { get; init; }
    public string Default_Security { get; init; }
    public bool Hipaa { get; init; }
    public bool SubClass_Required { get; init; }
    public bool Sub_Class_Required { get; init; }
    public string Database { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description);
    }
}
