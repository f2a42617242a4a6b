using System;

namespace UniversalMigrator.Extract.Affinity.Legacy;

/// <summary>Selection modes for contact types.</summary>
public enum ContactTypeOptionVisibility
{

    /// <remarks>The contact type is not available for display.</remarks>
    Unknown,

    /// <remarks>The contact type is edited in the background.</remarks>
    Hidden,

    /// <remarks>The contact type may be edited.</remarks>
    Optional,

    /// <remarks>The contact type must be edited.</remarks>
    Required,

}

/// <summary>
/// Provides factory features for the <see cref="ContactTypeOptionVisibility" /> enumeration.
/// </summary>
internal static class ContactTypeOptionVisibilities
{

    /// <summary>
    /// Converts text to the <see cref="ContactTypeOptionVisibility" /> enumeration.
    /// </summary>
    /// <param name="Input">Text to be converted to a <see cref="ContactTypeOptionVisibility" /> value.</param>
    /// <returns>Value of the <see cref="ContactTypeOptionVisibility" /> enumeration corresponding to <paramref name="Input" />.</returns>
    public static ContactTypeOptionVisibility Parse(string? Input) =>
        Input?.ToUpperInvariant() switch
        {
            "0" => ContactTypeOptionVisibility.Hidden,
            "1" => ContactTypeOptionVisibility.Optional,
            "2" => ContactTypeOptionVisibility.Required,
            _ => ContactTypeOptionVisibility.Unknown,
        };

}
