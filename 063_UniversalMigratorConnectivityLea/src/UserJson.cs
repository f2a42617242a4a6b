namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Represents a user in the LEAP system.
/// </summary>
public record UserJson : DisplayRecord
{
    /// <summary>
    /// Gets the unique identifier of the branch associated with the user.
    /// </summary>
    [JsonPropertyName("branch_guid")]
    public string BranchGuid { get; init; } = "";

    /// <summary>
    /// Gets the email address of the user.
    /// </summary>
    [JsonPropertyName("email")]
    public string Email { get; init; } = "";

    /// <summary>
    /// Gets a value indicating whether login functionality is enabled.
    /// </summary>
    [JsonPropertyName("enable_login")]
    public bool EnableLogin { get; init; }

    /// <summary>
    /// Gets the unique identifier of the firm associated with the user.
    /// </summary>
    [JsonPropertyName("firm_guid")]
    public string FirmGuid { get; init; } = "";

    /// <summary>
    /// Gets the unique user identifier.
    /// </summary>
    [JsonPropertyName("guid")]
    public string Guid { get; init; } = "";

    /// <summary>
    /// Gets the initials of the user.
    /// </summary>
    [JsonPropertyName("initials")]
    public string Initials { get; init; } = "";

    /// <summary>
    /// Gets the first name of the user.
    /// </summary>
    [JsonPropertyName("name_first")]
    public string FirstName { get; init; } = "";

    /// <summary>
    /// Gets the middle name of the user.
    /// </summary>
    [JsonPropertyName("name_middle")]
    public string MiddleName { get; init; } = "";

    /// <summary>
    /// Gets the last name of the user.
    /// </summary>
    [JsonPropertyName("name_last")]
    public string LastName { get; init; } = "";

    /// <summary>
    /// Gets the status code of the user.
    /// </summary>
    [JsonPropertyName("status")]
    public int Status { get; init; }

    /// <summary>
    /// Gets the type code of the user.
    /// </summary>
    [JsonPropertyName("type")]
    public int Type { get; init; }

    /// <summary>
    /// Gets the phone number of the user.
    /// </summary>
    [JsonPropertyName("phone")]
    public string Phone { get; init; } = "";

    /// <inheritdoc/>
    /// <remarks>
    /// Represents the ID and user name aggregates.
    /// user name aggregates include [FirstName, MiddleName, LastName].
    /// </remarks>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Status is added twice to the Status section: first the numeric status code, then whether
        // login is enabled. A user can therefore show an active status code while still being
        // unable to sign in. The three name parts are passed together as one array, so a missing
        // middle name stays as an empty string in that array. The email address is placed last, as
        // a postfix after the name.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id
                .Add(Guid)
            .Type
                .Add(Type)
            .Status
                .Add(Status)
            .Status
                .IsEnabled(EnableLogin)
            .Data
                .Add([FirstName, MiddleName, LastName])
            .Postfix
                .Add(Email);
    }
}
