/*
 * Detects which known UI renderer name appears inside a piece of text, using the same
 * longest-match scan as the SQL factory lookup.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Jalravel.Xml;

internal static class UiClassValues
{
    public const string RateAdjustmentWorksheetRenderer = "RATEADJUSTMENTWORKSHEETRENDERER";
    public const string CheckBox = "CHECKBOXTYPERENDERER";
    public const string ComboBox = "COMBOTYPERENDERER";
    public const string Contact = "CONTACTENTITYTYPERENDERER";
    public const string ContactFromCategory = "CONTACTCATEGORYTYPERENDERER";
    public const string Currency = "CURRENCYTYPERENDERER";
    public const string Date = "DATETYPERENDERER";
    public const string DateTime = "TIMETYPERENDERER";
    public const string Decimal = "DECIMALTYPERENDERER";
    public const string Division = "DIVISIONTYPERENDERER";
    public const string Hyperlink = "HYPERLINKTYPERENDERER";
    public const string Long = "INTTYPERENDERER";
    public const string Memo = "MEMOTYPERENDERER";
    public const string OneToManyListView = "ONETOMANYLISTVIEWTYPERENDERER";
    public const string OneToManyString = "ONETOMANYSTRINGTYPERENDERER";
    public const string OneToOne = "ONETOONETYPERENDERER";
    public const string Section = "SECTIONTYPERENDERER";
    public const string String = "STRINGTYPERENDERER";
    public const string User = "USERCOMBOTYPERENDERER";

    /// <summary>
    /// Several entries embed shorter ones, such as USERCOMBOTYPERENDERER containing
    /// COMBOTYPERENDERER, so Parse compares lengths instead of taking the first hit.
    /// </summary>
    public static ImmutableArray<string> All { get; } = [
        RateAdjustmentWorksheetRenderer,
        CheckBox,
        ComboBox,
        Contact,
        ContactFromCategory,
        Currency,
        Date,
        DateTime,
        Decimal,
        Division,
        Hyperlink,
        Long,
        Memo,
        OneToManyListView,
        OneToManyString,
        OneToOne,
        Section,
        String,
        User
    ];

    /// <summary>
    /// For example, ONETOMANYSTRINGTYPERENDERER contains both STRINGTYPERENDERER (18 characters)
    /// and itself (27). Output therefore keeps the longer value, and the result is OneToManyString
    /// whatever the list order. Text with no renderer name returns an empty string.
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
