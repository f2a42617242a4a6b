/*
 * Maps department and employee JSON records to .NET records for reading, and builds the body for
 * department write requests. Each read property takes its JSON key from JsonPropertyName, so the
 * C# name can differ from the key. DepartmentRequest works the other way: it holds Optional fields
 * and turns only the set ones into an ExpandoObject in GetNextContent. The debugger display
 * overrides add one name each to the base type's display data.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// Read side of a department. Name and Name_FullyQualified start as null! because a deserialized
/// record is expected to carry both keys.
/// </summary>
public record DepartmentJson : JsonBase
{
    [JsonPropertyName("Name")]
    public string Name
    {
        get;
        init;
    } = null!;

    [JsonPropertyName("FullyQualifiedName")]
    public string Name_FullyQualified
    {
        get;
        init;
    } = null!;

    [JsonPropertyName("Active")]
    public bool IsActive
    {
        get;
        init;
    }

    /// <summary>
    /// The ParentRef key is read as a RefJson object, not as a plain id string, despite the
    /// property name.
    /// </summary>
    [JsonPropertyName("ParentRef")]
    public RefJson? ParentDepartmentId
    {
        get;
        init;
    }

    /// <summary>
    /// Maps the SubDepartment flag. Like IsActive, it reads false when the key is absent.
    /// </summary>
    [JsonPropertyName("SubDepartment")]
    public bool ParentDepartmentId_Exists
    {
        get;
        init;
    }

    /// <summary>
    /// Adds the fully qualified name after the base record's display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name_FullyQualified);

    public DepartmentJson() : base()
    {
    }
}


/// <summary>
/// Write side of a department, paired through IRequest with DepartmentJson. Every field is
/// Optional, so a request can carry only the fields being changed.
/// </summary>
public record DepartmentRequest : RequestBase, IRequest<DepartmentJson>
{
    public Optional<string> SyncToken
    {
        get;
        init;
    }

    /// <summary>
    /// A plain id string here, which GetNextContent sends through AddRef under the ParentRef key,
    /// unlike the RefJson read on DepartmentJson.
    /// </summary>
    public Optional<string> ParentDepartmentId
    {
        get;
        init;
    }

    public Optional<string> Name
    {
        get;
        init;
    }

    public Optional<bool> IsActive
    {
        get;
        init;
    }

    /// <summary>
    /// Each field is written only when its Optional is set, so an unset field is left out of the
    /// request body rather than sent as null or default. Most keys come from nameof, so renaming
    /// such a property changes the JSON key sent.
    /// </summary>
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddProperty(SyncToken, $"{nameof(SyncToken)}")
            .AddRef(ParentDepartmentId, "ParentRef")
            .AddProperty(Name, $"{nameof(Name)}")
            .AddProperty(IsActive, "Active");

    public DepartmentRequest() : base()
    {
    }
}


/// <summary>
/// Read side of an employee. Only Name_Display is non-nullable; every other reference or value
/// property may be null when its key is absent.
/// </summary>
public record EmployeeJson : JsonBase
{
    [JsonPropertyName("DisplayName")]
    public string Name_Display
    {
        get;
        init;
    } = null!;

    [JsonPropertyName("Title")]
    public string? Name_Title
    {
        get;
        init;
    }

    [JsonPropertyName("GivenName")]
    public string? Name_First
    {
        get;
        init;
    }

    [JsonPropertyName("MiddleName")]
    public string? Name_Middle
    {
        get;
        init;
    }

    [JsonPropertyName("FamilyName")]
    public string? Name_Last
    {
        get;
        init;
    }

    [JsonPropertyName("Suffix")]
    public string? Name_Suffix
    {
        get;
        init;
    }

    [JsonPropertyName("PrintOnCheckName")]
    public string? Name_OnCheck
    {
        get;
        init;
    }

    /// <summary>
    /// A custom converter reads this key into a string property instead of a nested type.
    /// </summary>
    [JsonPropertyName("PrimaryEmailAddr")]
    [JsonConverter(converterType: typeof(EmailAddressJsonToStringConverter))]
    public string? Email_Primary
    {
        get;
        init;
    }

    [JsonPropertyName("PrimaryPhone")]
    [JsonConverter(converterType: typeof(PhoneNumberJsonToStringConverter))]
    public string? Phone_Primary
    {
        get;
        init;
    }

    [JsonPropertyName("Mobile")]
    [JsonConverter(converterType: typeof(PhoneNumberJsonToStringConverter))]
    public string? Phone_Mobile
    {
        get;
        init;
    }

    [JsonPropertyName("PrimaryAddr")]
    public PostalAddressJson? Address_Primary
    {
        get;
        init;
    }

    /// <summary>
    /// These bools have no nullable form, so an absent key and an explicit false both read as
    /// false.
    /// </summary>
    [JsonPropertyName("Active")]
    public bool IsActive
    {
        get;
        init;
    }

    [JsonPropertyName("Organization")]
    public bool IsCompany
    {
        get;
        init;
    }

    [JsonPropertyName("BillableTime")]
    public bool CanBillTime
    {
        get;
        init;
    }

    /// <summary>
    /// Nullable dates stay null when the key is missing or null.
    /// </summary>
    [JsonPropertyName("BirthDate")]
    public DateOnly? Profile_Born_On
    {
        get;
        init;
    }

    [JsonPropertyName("HiredDate")]
    public DateOnly? Profile_Hired_On
    {
        get;
        init;
    }

    [JsonPropertyName("ReleasedDate")]
    public DateOnly? Profile_Terminated_On
    {
        get;
        init;
    }

    [JsonPropertyName("Gender")]
    public Gender? Profile_Gender
    {
        get;
        init;
    }

    [JsonPropertyName("SSN")]
    public string? Identifier_SocialSecurityNumber
    {
        get;
        init;
    }

    [JsonPropertyName("EmployeeNumber")]
    public string? Identifier_EmployeeNumber
    {
        get;
        init;
    }

    /// <summary>
    /// Nullable rates keep a missing rate apart from a rate of zero.
    /// </summary>
    [JsonPropertyName("CostRate")]
    public decimal? Rate_Cost
    {
        get;
        init;
    }

    [JsonPropertyName("BillRate")]
    public decimal? Rate_Bill
    {
        get;
        init;
    }

    /// <summary>
    /// Adds the display name after the base record's display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name_Display);

    public EmployeeJson() : base()
    {
    }
}
