namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents an extractor action that creates a contact from the contact fields of the location.
/// </summary>
public record CreateContactExtractorAction : CreateEntityExtractorAction
{
    /// <summary>
    /// Creates a sequence of frames.
    /// </summary>
    /// <param name="Context">The extractor action context.</param>
    /// <returns>The sequence of frames.</returns>
    protected override IEnumerable<Frame> CreateEntities(ExtractorActionContext Context)
    {
        // As for matters, the id falls back to the full path when no contact id, code or name is
        // set.
        var FullName = Context.Context.GetField(StringFieldName.Contact_Name);
        ContactPacket.ParseName(FullName, out var Kind, out var Prefix, out var FirstName, out var MiddleName, out var LastName, out var Suffix);
        var Contact = new Frame<ContactPacket>
        {
            Original =
            {
                Id = Context.Context.GetContactId(Context.Context.FullPath),
                ReferenceCode = Context.Context.GetField(StringFieldName.Contact_Code),
                Kind = Kind,
                FullName = FullName,
                Prefix = Prefix,
                FirstName = FirstName,
                MiddleName = MiddleName,
                LastName = LastName,
                Suffix = Suffix,
                Created =
                {
                    At = Context.Context.GetCreatedAt(DateFieldName.Contact_CreatedAt),
                    By = PolymorphicIds.FromUser(Context.Context.GetUserId()),
                },
                Updated =
                {
                    At = Context.Context.GetUpdatedAt(DateFieldName.Contact_UpdatedAt)
                },
            },
            Source =
            {
                Content = GetSourceContent(Context),
                View_Url = Context.Context.FullPath
            }
        };

        yield return Contact.Create();
    }
}
