using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// Defines the columns in a Worldox user CSV export.
/// </summary>
public static class UserCsvColumns
{
    /// <summary>
    /// Column which indicates the user's ID.
    /// </summary>
    public static ImmutableArray<string> UserCodeColumn { get; } =
        ImmutableCollectionsMarshal.AsImmutableArray((string[])
        ["UsrCode"]);

    /// <summary>
    /// Column which indicates the user's display name.
    /// </summary>
    public static ImmutableArray<string> UserNameColumn { get; } =
        ImmutableCollectionsMarshal.AsImmutableArray((string[])
        ["UsrName"]);

    /// <summary>
    /// Column which indicates the user's username.
    /// </summary>
    public static ImmutableArray<string> LoginNameColumn { get; } =
        ImmutableCollectionsMarshal.AsImmutableArray((string[])
        ["UserRead"]);

    /// <summary>
    /// Column which indicates the user's email.
    /// </summary>
    public static ImmutableArray<string> EmailColumn { get; } =
        ImmutableCollectionsMarshal.AsImmutableArray((string[])
        ["WorkMail"]);

    /// <summary>
    /// Column which indicates whether the record is active.
    /// </summary>
    public static ImmutableArray<string> ActiveColumn { get; } =
        ImmutableCollectionsMarshal.AsImmutableArray((string[])
        ["Inactive"]);
}
