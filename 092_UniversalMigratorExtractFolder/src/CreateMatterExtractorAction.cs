/*
 * Turns one extracted matter entry into a MatterPacket frame. When a user id is known, it also
 * yields a second frame that links that user to the matter as responsible attorney. The
 * Matter_CreatedAt and Matter_UpdatedAt fields fill both the opened and closed dates and the audit
 * timestamps. The base Invoke drains this iterator and drops any null frame, so only non-null
 * frames reach the action result.
 */
namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents an extractor action that creates a packet type.
/// </summary>
public record CreateMatterExtractorAction : CreateEntityExtractorAction
{
    /// <summary>
    /// Creates a sequence of frames.
    /// </summary>
    /// <param name="Context">The extractor action context.</param>
    /// <returns>The sequence of frames.</returns>
    protected override IEnumerable<Frame> CreateEntities(ExtractorActionContext Context)
    {
        // The matter id is keyed by the full path. The user id is read without an argument and is
        // reused both as creator and as participant.
        var Id = Context.Context.GetMatterId(Context.Context.FullPath);
        var UserId = Context.Context.GetUserId();
        var Matter = new Frame<MatterPacket>
        {
            Original =
            {
                Id = Id,
                PracticeArea = { Id = Context.Context.GetPracticeAreaId() },
                ClientContact = { Id = Context.Context.GetContactId() },
                ReferenceCode = Context.Context.GetField(StringFieldName.Matter_Code),
                Subject = Context.Context.GetField(StringFieldName.Matter_Name),
                Date_Opened = Context.Context.GetField(DateFieldName.Matter_CreatedAt),
                Date_Closed = Context.Context.GetField(DateFieldName.Matter_UpdatedAt),
                Created =
                {
                    At = Context.Context.GetCreatedAt(DateFieldName.Matter_CreatedAt),
                    By = PolymorphicIds.FromUser(UserId),
                },
                Updated =
                {
                    At = Context.Context.GetUpdatedAt(DateFieldName.Matter_UpdatedAt)
                },
            },
            Source =
            {
                Content = GetSourceContent(Context),
                View_Url = Context.Context.FullPath
            }
        };

        yield return Matter.Create();

        // Only a non-blank user id produces the participation frame. With a blank one the matter
        // is yielded alone.
        if (UserId.IsNotBlank())
        {
            // The participation record reuses the matter id as its own Id and as its Matter
            // reference. This action therefore emits at most one such record for each matter.
            var MatterParticipatingEntity = new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    Matter = { Id = Id },
                    Participant =
                    {
                        Id = UserId,
                        Type = MigrationDbContextTables.UserPacket,
                        Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney
                    }
                }
            };

            // CreateIfValid is used here instead of Create, so this frame goes through the
            // packet's validity check. Any null result is removed by Invoke.
            yield return MatterParticipatingEntity.CreateIfValid();
        }
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Builds "CreateMatterExtractorAction { ... }". The space is added only when PrintMembers
        // reports members.
        var Builder = new StringBuilder();
        Builder.Append(nameof(CreateMatterExtractorAction));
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
    public virtual bool Equals(CreateMatterExtractorAction? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
}
