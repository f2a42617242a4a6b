/*
 * Builds fixed catalogues of file extensions for two platforms, grouped by kind, with each kind
 * held in a frozen set compared case-insensitively under the invariant culture, so ".PDF" and
 * ".pdf" both match. The two platform catalogues are built in static initializers, and a third
 * catalogue merges them kind by kind. The merged one reads the other two while it is built, so it
 * relies on the order in which they are declared.
 */
using System.Collections.Frozen;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Case-insensitive sets of normalized (<c>.xyz</c>, lower-case) file
/// extensions, grouped by kind: <see cref="Document"/>, <see cref="Email"/>,
/// <see cref="Image"/>, <see cref="Video"/>, <see cref="Audio"/>,
/// <see cref="Sheet"/> spreadsheet, and <see cref="Pdf"/>.
/// </summary>
public class DocumentExtensionSet {
    /// <summary>
    /// Every kind must be set when the object is created, and the frozen sets cannot be changed
    /// afterwards, so a catalogue stays the same for the life of the process.
    /// </summary>
    public required FrozenSet<string> Document { get; init; }
    public required FrozenSet<string> Email { get; init; }
    public required FrozenSet<string> Image { get; init; }
    public required FrozenSet<string> Video { get; init; }
    public required FrozenSet<string> Audio { get; init; }
    public required FrozenSet<string> Sheet { get; init; }
    public required FrozenSet<string> Pdf { get; init; }
}

/// <summary>
/// Catalogues of the normalized (<c>.xyz</c>, lower-case) file extensions
/// per platform (<see cref="PC"/>, <see cref="MAC"/>), plus <see cref="All"/>
/// combining both.
/// </summary>
public static class DocumentExtensionSets {
    public static DocumentExtensionSet PC { get; } = new DocumentExtensionSet {
        Document = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".doc", ".docx"),
        Email = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".msg"),
        Image = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".jpg", ".jpeg", ".png", ".webp"),
        Video = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".mp4", ".m4v", ".avi", ".mov"),
        Audio = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".mp3", ".aac", ".wav"),
        Sheet = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".xls", ".xlsx", ".csv"),
        Pdf = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".pdf"),
    };

    /// <summary>
    /// Here ".m4a" is listed under both Video and Audio, so a lookup of that extension matches both
    /// kinds.
    /// </summary>
    public static DocumentExtensionSet MAC { get; } = new DocumentExtensionSet {
        Document = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".doc", ".docx"),
        Email = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".emlx"),
        Image = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".heic", ".jpg", ".jpeg", ".png"),
        Video = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".mov", ".hevc", ".m4a", ".mp4"),
        Audio = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".aac", ".m4a", ".mp3"),
        Sheet = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".csv", ".numbers", ".xlsx"),
        Pdf = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, ".pdf"),
    };

    /// <summary>
    /// Static initializers run in textual order, so this must stay below PC and MAC, or they would
    /// still be null when read here. Each kind is the union of both platforms, and the set drops
    /// duplicates: Image becomes .heic, .jpg, .jpeg, .png and .webp, five entries rather than
    /// eight.
    /// </summary>
    public static DocumentExtensionSet All { get; } = new DocumentExtensionSet {
        Document = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, MAC.Document.Concat(PC.Document).ToArray()),
        Email = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, MAC.Email.Concat(PC.Email).ToArray()),
        Image = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, MAC.Image.Concat(PC.Image).ToArray()),
        Video = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, MAC.Video.Concat(PC.Video).ToArray()),
        Audio = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, MAC.Audio.Concat(PC.Audio).ToArray()),
        Sheet = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, MAC.Sheet.Concat(PC.Sheet).ToArray()),
        Pdf = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase, MAC.Pdf.Concat(PC.Pdf).ToArray()),
    };
}
