using System.Collections.Immutable;
using System.Text;
using System.Text.Json;


namespace UniversalMigrator.Connectivity.DropBox;


/// <summary>
/// Response model for a file's revision listing: the deleted flag plus the revisions.
/// </summary>
public record VersionResponseJson : JsonRecord<string>
{
    /// <summary>
    /// <see langword="true"/> if the given/explored file is deleted.
    /// <see langword="false"/> if the file exists.
    /// </summary>
    public bool Is_Deleted { get; init; }


    /// <summary>
    /// The revisions of the given/explored file.
    /// </summary>
    public ImmutableArray<VersionJson>? Entries { get; init; }


    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(Entries, nameof(Entries));


    /// <inheritdoc/>
    public override string ToString() {

        var res = new StringBuilder();
        res.Append(nameof(VersionResponseJson));
        res.Append(" { ");

        // Same layout as the record default: "VersionResponseJson { ... }".
        if (PrintMembers(res))
            res.Append(' ');

        res.Append('}');

        return res.ToString();
    }


    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder) {

        // The base members print first, and the separator only follows when the base wrote
        // something.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(Is_Deleted)} = ");
        builder.Append(Is_Deleted.ToString());
        builder.Append($", {nameof(Entries)} = ");
        // Entries is a nullable ImmutableArray, so ToString on the null case gives an empty
        // string. With a value, the array's own ToString prints its type name, not its items.
        builder.Append(Entries.ToString());

        return true;
    }
}



/// <summary>
/// One file revision as returned by the service. Name, paths and hash are nullable strings, and the
/// two times are nullable offsets.
/// </summary>
public record VersionJson : JsonRecord<string>
{
    /// <summary>
    /// The last component of the path (including extension).
    /// This never contains a slash.
    /// </summary>
    public string Name { get; init; }


    /// <summary>
    /// The lowercased full path in the user's Dropbox.
    /// This always starts with a slash.
    /// This field will be null if the file or folder is not mounted.
    /// </summary>
    public string Path_Lower { get; init; }


    /// <summary>
    /// The cased path to be used for display purposes only. In rare instances the casing will not correctly match the user's filesystem, but this behavior will match the path
    /// provided in the Core API v1, and at least the last path component will have the correct casing. Changes to only the casing of paths won't be returned by <c>list_folder/continue</c>.
    /// This field will be null if the file or folder is not mounted.
    /// </summary>
    public string Path_Display { get; init; }


    /// <summary>
    /// For files, this is the modification time set by the desktop client when the file was added to Dropbox.
    /// Since this time is not verified (the Dropbox server stores whatever the desktop client sends up), this should only be used for display purposes (such as sorting) and not, for example, to determine if a file has changed or not.
    /// </summary>
    public DateTimeOffset? Client_Modified { get; init; }


    /// <summary>
    /// The last time the file was modified on Dropbox.
    /// </summary>
    public DateTimeOffset? Server_Modified { get; init; }


    /// <summary>
    /// A unique identifier for the current revision of a file.
    /// This field is the same rev as elsewhere in the API and can be used to detect changes and avoid conflicts.
    /// </summary>
    public string Rev { get; init; }


    /// <summary>
    /// The file size in bytes.
    /// </summary>
    public long Size { get; init; }


    /// <summary>
    /// If true, file can be downloaded directly; else the file must be exported.
    /// </summary>
    public bool Is_Downloadable { get; init; }


    /// <summary>
    /// <see href="https://www.dropbox.com/developers/reference/content-hash"/>
    /// </summary>
    public string Content_Hash { get; init; }


    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.AddExpression(Size, nameof(Size));


    /// <inheritdoc/>
    public override string ToString() {

        // Builds "VersionJson { members }" the same way as the other response records.
        var res = new StringBuilder();
        res.Append(nameof(VersionJson));
        res.Append(" { ");

        if (PrintMembers(res))
            res.Append(' ');

        res.Append('}');

        return res.ToString();
    }


    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder) {

        // The separator only goes in when the base printed members, so the list never starts with
        // a comma.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(Name)} = ");
        builder.Append(Name);
        builder.Append($", {nameof(Path_Lower)} = ");
        builder.Append(Path_Lower);
        builder.Append($", {nameof(Path_Display)} = ");
        builder.Append(Path_Display);
        builder.Append($", {nameof(Client_Modified)} = ");
        // Nullable DateTimeOffset.ToString gives an empty string when no time was sent, so the
        // label stays but the value is blank.
        builder.Append(Client_Modified.ToString());
        builder.Append($", {nameof(Server_Modified)} = ");
        builder.Append(Server_Modified.ToString());
        builder.Append($", {nameof(Rev)} = ");
        builder.Append(Rev);
        builder.Append($", {nameof(Size)} = ");
        // Size is a plain long, so a missing size prints as 0 rather than blank.
        builder.Append(Size.ToString());
        builder.Append($", {nameof(Is_Downloadable)} = ");
        builder.Append(Is_Downloadable.ToString());
        builder.Append($", {nameof(Content_Hash)} = ");
        builder.Append(Content_Hash);

        // Always true, because every field is written whether or not it has a value.
        return true;
    }
}
