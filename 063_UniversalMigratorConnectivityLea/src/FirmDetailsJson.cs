/*
 * Holds a firm's settings and address as read from or written to JSON, one init-only property per
 * key, with the keys mapped by JsonPropertyName. Strings default to empty, lists to empty arrays,
 * and the currency to a zeroed object, so a key that is missing from the payload leaves a usable
 * value rather than null or an uninitialised array. The debugger view is built by chaining the
 * base record's display builder and then adding the Id and FirmName.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// UM Class: FirmDetailsJson
/// </summary>
[DebuggerDisplay ("{" + nameof (GetDebuggerDisplay) + ",nq}")]
[SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Json")]
public record FirmDetailsJson : DisplayRecord
{
    /// <summary>
    /// Each property binds to the exact key in its attribute, so renaming the C# property keeps the
    /// wire format. Editing the attribute string changes which payload key is matched.
    /// </summary>
    [JsonPropertyName ("by_lawyers")]
    public bool ByLawyers { get; init; }

    /// <summary>
    /// The [] initializer matters because a default ImmutableArray is uninitialised and throws when
    /// enumerated. With it, a payload with no branch_list gives an empty array. The same holds for
    /// the other list properties.
    /// </summary>
    [JsonPropertyName ("branch_list")]
    public ImmutableArray<string> BranchList { get; init; } = [];

    [JsonPropertyName ("auto_numbering")]
    public bool AutoNumbering { get; init; }

    [JsonPropertyName ("auto_numbering_format")]
    public string AutoNumberingFormat { get; init; } = "";

    [JsonPropertyName ("firm_name")]
    public string FirmName { get; init; } = "";

    [JsonPropertyName ("firm_displayname")]
    public string FirmDisplayName { get; init; } = "";

    [JsonPropertyName ("externalPlatform")]
    public long ExternalPlatform { get; init; }

    [JsonPropertyName ("gst_rate")]
    public decimal GstRate { get; init; }

    [JsonPropertyName ("staff_list")]
    public ImmutableArray<string> StaffList { get; init; } = [];

    /// <summary>
    /// When the payload has no currency key, this default object stands in, with id 0, empty texts
    /// and IsDefault false. Code that reads Currency therefore never has to check for null in that
    /// case.
    /// </summary>
    [JsonPropertyName ("currency")]
    public CurrencyJson Currency { get; init; } = new () { CurrencyId = 0, Code = "", Symbol = "", Word = "", FractionalWord = "", IsDefault = false };

    [JsonPropertyName ("countryCode")]
    public long CountryCode { get; init; }

    [JsonPropertyName ("state")]
    public string State { get; init; } = "";

    [JsonPropertyName ("default_search_provider")]
    public string DefaultSearchProvider { get; init; } = "";

    [JsonPropertyName ("matter_addins")]
    public ImmutableArray<string> MatterAddins { get; init; } = [];

    [JsonPropertyName ("super_diary")]
    public bool SuperDiary { get; init; }

    [JsonPropertyName ("phone")]
    public string Phone { get; init; } = "";

    [JsonPropertyName ("zip")]
    public string Zip { get; init; } = "";

    [JsonPropertyName ("street_name")]
    public string StreetName { get; init; } = "";

    [JsonPropertyName ("street_number")]
    public string StreetNumber { get; init; } = "";

    [JsonPropertyName ("addressee_include_middle")]
    public bool AddresseeIncludeMiddle { get; init; }

    [JsonPropertyName ("addressee_include_both")]
    public bool AddresseeIncludeBoth { get; init; }

    [JsonPropertyName ("addressee_initials_or_name")]
    public string AddresseeInitialsOrName { get; init; } = "";

    [JsonPropertyName ("addressee_initials_separator")]
    public string AddresseeInitialsSeparator { get; init; } = "";

    [JsonPropertyName ("addressee_sample_single_name")]
    public string AddresseeSampleSingleName { get; init; } = "";

    [JsonPropertyName ("addressee_sample_mr_mrs_name")]
    public string AddresseeSampleMrMrsName { get; init; } = "";

    [JsonPropertyName ("fax")]
    public string Fax { get; init; } = "";

    [JsonPropertyName ("website")]
    public string Website { get; init; } = "";

    [JsonPropertyName ("unit_suite_or_office")]
    public string UnitSuiteOrOffice { get; init; } = "";

    [JsonPropertyName ("city")]
    public string City { get; init; } = "";

    [JsonPropertyName ("county")]
    public string County { get; init; } = "";

    /// <summary>
    /// The JSON keys start with an underscore, so the C# names differ from the keys. Only the
    /// attribute links _class to ClassName and _id to Id.
    /// </summary>
    [JsonPropertyName ("_class")]
    public string ClassName { get; init; } = "";

    [JsonPropertyName ("_id")]
    public string Id { get; init; } = "";

    [JsonPropertyName ("region")]
    public string Region { get; init; } = "";

    [JsonPropertyName ("ENV")]
    public string Env { get; init; } = "";

    [JsonPropertyName ("isTestFirm")]
    public bool IsTestFirm { get; init; }

    /// <summary>
    /// Unlike the string lists, each entry here is a nested record deserialized through
    /// PersonLabelJson's own key mappings.
    /// </summary>
    [JsonPropertyName ("personLabels")]
    public ImmutableArray<PersonLabelJson> PersonLabels { get; init; } = [];

    /// <summary>
    /// Adds to whatever the base builder produced: the Id goes in the id section and the FirmName
    /// in the data section, so a debugger row shows which firm it is.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder)
        .Id.Add (Id)
        .Data.Add (FirmName);

}
