using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Keap;

/// <summary>
/// A JSON record that encapsulates a user.
/// </summary>
public record UserJson
    : JsonBase
{
    /// <summary>
    /// Initializes a new <see cref="UserJson"/> record.
    /// </summary>
    public UserJson() { }

    /// <summary>
    /// Gets the user's mailing address.
    /// </summary>
    public PostalAddressJson? Address
    {
        // Null when the reply carries no address.
        get;
        init;
    }

    /// <summary>
    /// Gets the user's website.
    /// </summary>
    public string? Website
    {
        get;
        init;
    }

    /// <summary>
    /// Gets the flag which indicates whether this user is a partner.
    /// </summary>
    public bool Partner
    {
        // An absent flag reads as false, so a missing value cannot be told apart from an explicit
        // false.
        get;
        init;
    }

    /// <summary>
    /// The user's status.
    /// </summary>
    public UserJsonStatus Status
    {
        // Being a non-nullable value type, an absent status reads as the enum's default value.
        get;
        init;
    }

    /// <summary>
    /// The user's company name.
    /// </summary>
    public string? Company_Name
    {
        get;
        init;
    }

    /// <summary>
    /// The user's primary email address.
    /// </summary>
    public string? Email_Address
    {
        get;
        init;
    }

    /// <summary>
    /// The user's phone numbers.
    /// </summary>
    public ImmutableArray<PhoneNumberJson>? Phone_Numbers
    {
        // Null means the list was absent, which differs from an empty array; callers must check
        // HasValue before enumerating.
        get;
        init;
    }

    /// <summary>
    /// The user's fax numbers.
    /// </summary>
    public ImmutableArray<PhoneNumberJson>? Fax_Numbers
    {
        // Same absent-versus-empty rule as the phone numbers.
        get;
        init;
    }

    /// <summary>
    /// The user's given name.
    /// </summary>
    public string? Given_Name
    {
        get;
        init;
    }

    /// <summary>
    /// The user's family name.
    /// </summary>
    public string? Family_Name
    {
        get;
        init;
    }

    /// <summary>
    /// The user's middle name.
    /// </summary>
    public string? Middle_Name
    {
        get;
        init;
    }

    /// <summary>
    /// The user's preferred name.
    /// </summary>
    public string? Preferred_Name
    {
        get;
        init;
    }

    /// <summary>
    /// The user's timezone.
    /// </summary>
    public string? Time_Zone
    {
        get;
        init;
    }

    /// <summary>
    /// The user's job title.
    /// </summary>
    public string? Job_Title
    {
        get;
        init;
    }

    /// <summary>
    /// The user's InfusionSoft identifier.
    /// </summary>
    public string? Infusionsoft_Id
    {
        // Kept as text, while the current user's global identifier is a long.
        get;
        init;
    }

    /// <summary>
    /// Gets a new <see cref="DisplayBuilder"/> instance for debugging.
    /// </summary>
    /// <param name="Builder">The initial <see cref="DisplayBuilder"/> instance.</param>
    /// <returns>The debugging display builder for this instance.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(new[]{Given_Name, Family_Name})
            .Postfix.Add(Email_Address)
            ;
}  
