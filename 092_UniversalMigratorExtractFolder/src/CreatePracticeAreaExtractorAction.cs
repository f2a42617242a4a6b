/*
 * Turns one extracted practice-area entry into a single PracticeAreaPacket frame. The id is keyed
 * by the entry's full path, the code and name come from string fields, and the audit dates come
 * from the PracticeArea date fields. Unlike the folder action, it sets no parent and no folder
 * path.
 */
namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents an extractor action that creates a packet type.
/// </summary>
public record CreatePracticeAreaExtractorAction : CreateEntityExtractorAction
{
    /// <summary>
    /// Creates a sequence of frames.
    /// </summary>
    /// <param name="Context">The extractor action context.</param>
    /// <returns>The sequence of frames.</returns>
    protected override IEnumerable<Frame> CreateEntities(ExtractorActionContext Context)
    {
        // The creator is the user id read without a path argument, while the practice area's own
        // id comes from the full path. Source keeps the serialized context and the path for
        // tracing back to the entry.
        var PracticeArea = new Frame<PracticeAreaPacket>
        {
            Original =
            {
                Id = Context.Context.GetPracticeAreaId(Context.Context.FullPath),
                ReferenceCode = Context.Context.GetField(StringFieldName.PracticeArea_Code),
                Subject = Context.Context.GetField(StringFieldName.PracticeArea_Name),
                Created =
                {
                    At = Context.Context.GetCreatedAt(DateFieldName.PracticeArea_CreatedAt),
                    By = PolymorphicIds.FromUser(Context.Context.GetUserId()),
                },
                Updated =
                {
                    At = Context.Context.GetUpdatedAt(DateFieldName.PracticeArea_UpdatedAt)
                },
            },
            Source =
            {
                Content = GetSourceContent(Context),
                View_Url = Context.Context.FullPath
            }
        };

        // One frame is yielded for each call. Invoke collects it into an immutable array after
        // removing nulls.
        yield return PracticeArea.Create();
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Builds "CreatePracticeAreaExtractorAction { ... }". The space is added only when
        // PrintMembers reports members.
        var Builder = new StringBuilder();
        Builder.Append(nameof(CreatePracticeAreaExtractorAction));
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
    public virtual bool Equals(CreatePracticeAreaExtractorAction? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
}
