/*
 * Detects which known SQL type factory name appears inside a piece of text.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Jalravel.Xml;

internal static class SqlClassValues
{
    public const string RowVersion = "ROWVERSIONSQLTYPEFACTORY";
    public const string Boolean = "BOOLSQLTYPEFACTORY";
    public const string ContactEntity = "CONTACTENTITYSQLTYPEFACTORY";
    public const string Contact = "CONTACTSQLTYPEFACTORY";
    public const string Decimal = "DECIMALSQLTYPEFACTORY";
    public const string Division = "DIVISIONSQLTYPEFACTORY";
    public const string Long = "INTSQLTYPEFACTORY";
    public const string ManyToMany = "ONETOMANYSQLTYPEFACTORY";
    public const string PrimaryKey = "PRIMARYKEYSQLTYPEFACTORY";
    public const string SmallDateTime = "SMALLDATETIMESQLTYPEFACTORY";
    public const string String = "STRINGSQLTYPEFACTORY";
    public const string User = "USERSQLTYPEFACTORY";

    public static ImmutableArray<string> All { get; } = [
        RowVersion,
        Boolean,
        ContactEntity,
        Contact,
        Decimal,
        Division,
        Long,
        ManyToMany,
        PrimaryKey,
        SmallDateTime,
        String,
        User
    ];

    /// <summary>
    /// Scans every entry and keeps the longest one contained in the input, so a name that embeds a
    /// shorter entry still resolves to itself. Equal lengths keep the earlier entry, and no match
    /// returns an empty string. Unlike the class-model parser, no alias mapping is applied.
    /// </summary>
    public static string Parse(string Input)
    {
        string Output = "";
        foreach (string Item in All)
            if (Input.AsText().Contains(Item) && Item.Length > Output.Length)
                Output = Item;
        return Output;
    }
}
