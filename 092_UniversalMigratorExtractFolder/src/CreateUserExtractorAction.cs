/*
 * Turns one extracted user entry into a UserPacket frame. The user name field is first split into
 * name parts with ContactPacket.ParseName, then the frame is built. The base Invoke collects the
 * single yielded frame after filtering nulls.
 */
namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents an extractor action that creates a packet type.
/// </summary>
public record CreateUserExtractorAction : CreateEntityExtractorAction
{
    /// <summary>
    /// Creates a sequence of frames.
    /// </summary>
    /// <param name="Context">The extractor action context.</param>
    /// <returns>The sequence of frames.</returns>
    protected override IEnumerable<Frame> CreateEntities(ExtractorActionContext Context)
    {
        // The new user's id is keyed by the full path. The Created.By value below comes from a
        // separate GetUserId call that takes no argument.
        var Id = Context.Context.GetUserId(Context.Context.FullPath);
        var FullName = Context.Context.GetField(StringFieldName.User_Name);
        // ParseName hands back the parts through out parameters. Below, MiddleName is passed
        // through JoinSpace, while the other parts are stored as returned.
        ContactPacket.ParseName(FullName, out var Kind, out var Prefix, out var FirstName, out var MiddleName, out var LastName, out var Suffix);
        // FullName keeps the unsplit field text next to the parsed parts, so the original spelling
        // is stored whatever ParseName returns.
        var User = new Frame<UserPacket>
        {
            Original =
            {
                Id = Id,
                ReferenceCode = Context.Context.GetField(StringFieldName.User_Code),
                FullName = FullName,
                Prefix = Prefix,
                FirstName = FirstName,
                MiddleName = MiddleName.JoinSpace(),
                LastName = LastName,
                Suffix = Suffix,
                Created =
                {
                    At = Context.Context.GetCreatedAt(DateFieldName.User_CreatedAt),
                    By = PolymorphicIds.FromUser(Context.Context.GetUserId()),
                },
                Updated =
                {
                    At = Context.Context.GetUpdatedAt(DateFieldName.User_UpdatedAt)
                },
            },
            Source =
            {
                Content = GetSourceContent(Context),
                View_Url = Context.Context.FullPath
            }
        };

        // One frame is yielded for each call. Invoke gathers it with the results of other actions'
        // calls.
        yield return User.Create();
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Builds "CreateUserExtractorAction { ... }". The trailing space is added only when
        // PrintMembers, which defers to the base record, reports members.
        var Builder = new StringBuilder();
        Builder.Append(nameof(CreateUserExtractorAction));
        Builder.Append(" {");
        if (PrintMembers(Builder)) { Builder.Append(" "); }
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    /// <inheritdoc />
    public override int GetHashCode() => base.GetHashCode();

    /// <inheritdoc />
    public virtual bool Equals(CreateUserExtractorAction? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
}
