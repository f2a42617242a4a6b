using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
/// Represents an API object type for a user.
/// </summary>
[SuppressMessage("Usage", "CA2225: Operator overloads have named alternates")]
public record UserJson : JsonBase<string>
{
    /// <summary>
    /// Gets the value of the udtCreated property.
    /// </summary>
    /// <value>
    /// The value of the property.
    /// </value>
    public DateOnly udtCreated { get; init; }

    /// <summary>
    /// Gets the value of the udtModified property.
    /// </summary>
    /// <value>
    /// The value of the property.
    /// </value>
    public DateOnly udtModified { get; init; }

    /// <summary>
    /// Gets the value of the Rate property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public decimal? Rate { get; init; }

    /// <summary>
    /// Gets the value of the Name property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public string? Name { get; init; }

    /// <summary>
    /// Gets the value of the Initials property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public string? Initials { get; init; }

    /// <summary>
    /// Gets the value of the Number property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public string? Number { get; init; }

    /// <summary>
    /// Gets the value of the Username property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public string? Username { get; init; }

    /// <summary>
    /// Gets the value of the Password property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public string? Password { get; init; }

    /// <summary>
    /// Gets the value of the EmailAddress property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public string? EmailAddress { get; init; }

    /// <summary>
    /// Gets the value of the UserRole property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public UserRoleJson? UserRole { get; init; }

    /// <summary>
    /// Gets the value of the Enabled property.
    /// </summary>
    /// <value>
    /// The value of the property.
    /// </value>
    public bool Enabled { get; init; }

    /// <summary>
    /// Gets the value of the Created property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
    public DateTimeOffset? Created { get; init; }

    /// <summary>
    /// Gets the value of the Modified property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public DateOnly? Modified { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Username)
            .Status.IsEnabled(Enabled);
}
