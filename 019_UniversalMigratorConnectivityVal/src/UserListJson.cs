using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// Represents a mini user list item from the <c>UserListChangesJson</c>.
/// </summary>
/// <seealso cref="System.Text.Json.JsonRecord{T}" />
public record UserListJson : System.Text.Json.JsonRecord<string>
{

    /// <summary>
    /// Gets or initializes the staff code.
    /// </summary>
    /// <value>
    /// The staff code.
    /// </value>
    [JsonPropertyName( "StaffCode" )]
    public string? StaffCode { get; init; }

    /// <summary>
    /// Gets or initializes the alternate staff code.
    /// </summary>
    /// <value>
    /// The alternate staff code.
    /// </value>
    [JsonPropertyName( "AlternateStaffCode" )]
    public string? AlternateStaffCode { get; init; }

    /// <summary>
    /// Gets or initializes a value indicating whether this staff member is active.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this staff member is active; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "Active" )]
    public bool Active { get; init; }

    /// <summary>
    /// Gets or initializes the full name.
    /// </summary>
    /// <value>
    /// The full name.
    /// </value>
    [JsonPropertyName( "FullName" )]
    public string FullName { get; init; }

    /// <summary>
    /// Gets or initializes the email.
    /// </summary>
    /// <value>
    /// The email.
    /// </value>
    [JsonPropertyName( "Email" )]
    public string Email { get; init; }

    /// <summary>
    /// Gets or initializes a value indicating whether to track time for this staff member.
    /// </summary>
    /// <value>
    ///   <c>true</c> if time is being tracked for this staff member; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "TrackTime" )]
    public bool TrackTime { get; init; }

    /// <summary>
    /// Gets or initializes a value indicating whether this staff member is logged in.
    /// </summary>
    /// <value>
    ///   <c>true</c> if logged in; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "LoggedIn" )]
    public bool LoggedIn { get; init; }

    /// <summary>
    /// Gets or initializes a value indicating whether the login user.
    /// </summary>
    /// <value>
    ///   <c>true</c> if the login user; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "LoginUser" )]
    public bool LoginUser { get; init; }

    /// <summary>
    /// Gets or initializes the last modified.
    /// </summary>
    /// <value>
    /// The last modified.
    /// </value>
    [JsonPropertyName( "LastModified" )]
    public DateTime LastModified { get; init; }

    /// <summary>
    /// Gets or initializes the title.
    /// </summary>
    /// <value>
    /// The title.
    /// </value>
    [JsonPropertyName( "JobTitle" )]
    public string JobTitle { get; init; }

    /// <summary>
    /// Gets or initializes the mobile phone.
    /// </summary>
    /// <value>
    /// The mobile phone.
    /// </value>
    [JsonPropertyName( "MobilePhone" )]
    public string MobilePhone { get; init; }

    /// <summary>
    /// Gets or initializes a value indicating whether two factor authentication is enabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if two factor authentication is enabled; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "TwoFactorEnabled" )]
    public bool TwoFactorEnabled { get; init; }

    /// <summary>
    /// Gets or initializes the last login UTC.
    /// </summary>
    /// <value>
    /// The last login UTC.
    /// </value>
    [JsonPropertyName( "LastLoginUtc" )]
    public DateTime? LastLoginUtc { get; init; }

    /// <summary>
    /// Gets or initializes a value indicating whether this staff member is registered with office 365.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this staff member is registered with office 365; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "IsRegisteredWithOffice365" )]
    public bool IsRegisteredWithOffice365 { get; init; }

    /// <summary>
    /// Gets or initializes a value indicating whether this the system staff member.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this the system staff member; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "IsSystemStaff" )]
    public bool IsSystemStaff { get; init; }

    /// <inheritdoc/>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder( System.DisplayBuilder Builder )
    {
        // The debugger display adds the full name as data and the Active flag as enabled status,
        // on top of whatever the base builder shows. Other members, such as staff codes, email,
        // sign-in state and timestamps, are left out of the display. This keeps the view short in
        // lists of many staff users. If a field is needed when debugging a listing, add it here
        // after the base call so the base output stays first. LastModified is a plain DateTime
        // with no kind set by this code, while LastLoginUtc is nullable and may be absent for
        // users who have never signed in. FullName, Email, JobTitle and MobilePhone are declared
        // non-nullable but may still be null after deserialization if the JSON leaves them out.
        return base.GetDebuggerDisplayBuilder( Builder )
            .Data.Add( FullName )
            .Status.IsEnabled( Active );
    }
}
