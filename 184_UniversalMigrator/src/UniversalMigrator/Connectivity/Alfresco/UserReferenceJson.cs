using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// The user reference json record - holds the user reference json data.
/// </summary>
/// <seealso cref="JsonReference{PersonJson}" />
/// <seealso cref="IEquatable{T}" />
public record UserReferenceJson : JsonReference<PersonJson>
{
    #region Properties
    #region DisplayName
    /// <summary>
    /// Null when the server leaves out the display name.
    /// </summary>
    [JsonPropertyName("displayName")]
    public string? DisplayName { get; init; }
    #endregion
    #endregion

    #region Methods
    /// <summary>
    /// The debugger view adds the display name after the base data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);
    #endregion
}
