using System.Text;
using System.Text.Json;


namespace UniversalMigrator.Connectivity.DropBox;


/// <summary>
/// Response model for the user's root info: a tagged record carrying the root and home namespace
/// IDs. Both are plain strings and are printed as they stand, so null shows as nothing.
/// </summary>
public record UserJsonRootInfo : TagJsonRecord
{
    /// <summary>
    /// The namespace ID of the user's root namespace.
    /// Note that when a user's account is upgraded to a team account, their existing data is copied over into a new root namespace
    /// to be shared with the rest of the team.
    /// This ID will not change over a user's lifetime.
    /// </summary>
    public string Root_Namespace_Id { get; init; }


    /// <summary>
    /// The namespace ID for user's home namespace.
    /// It will be the same as root_namespace_id if the user's root folder is their home namespace.
    /// If this ID is different from root_namespace_id, the user's home folder is inside a shared namespace.
    /// You can switch to the user's home namespace entering homeNamespaceId instead of
    /// rootNamespaceId in  Dropbox-API-Path-Root header.
    /// On the other hand if user's home namespace ID is different from root_namespace_id and you do not set the header, you'll
    /// still point to the user's root namespace. User home and root `namespaces` just provide an easy way to access user own's files
    /// via Dropbox API  2. But moreover, the home/root namespace of a user is an access point to a structure which is often combination
    /// of user's namespaces, team folders and group folders. The Dropbox-API-Path-Root header can be used to navigate this structure.
    /// </summary>
    public string Home_Namespace_Id { get; init; }


    /// <inheritdoc/>
    public override string ToString() {

        // Hand-written record ToString that keeps the compiler's "Name { members }" layout. An
        // empty member list still prints "{ }".
        var res = new StringBuilder();
        res.Append(nameof(UserJsonRootInfo));
        res.Append(" { ");

        // The space before the closing brace is only added when PrintMembers reports that it wrote
        // something.
        if (PrintMembers(res))
            res.Append(' ');

        res.Append('}');

        return res.ToString();
    }


    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder) {

        // The base members come first, and the comma separator is only added when the base wrote
        // anything, so there is never a leading ", ".
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(Root_Namespace_Id)} = ");
        builder.Append(Root_Namespace_Id);
        builder.Append($", {nameof(Home_Namespace_Id)} = ");
        builder.Append(Home_Namespace_Id);

        // Always true, because both namespace fields are always written, even when they are null.
        return true;
    }
}
