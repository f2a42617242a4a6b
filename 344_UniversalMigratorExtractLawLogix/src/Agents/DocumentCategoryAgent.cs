/*
 * Turns each legacy document category row into at most one DocumentCategoryPacket frame. Nothing
 * is emitted when Include_DocumentCategory is disabled.
 */
namespace UniversalMigrator.Extract.LawLogix.Agents;

internal class DocumentCategoryAgent : Agent<Legacy.DocumentCategory, Include_Any>
{
    public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.DocumentCategory Input, QueryExtractorInputContext InputContext)
    {
        // The id is built from the legacy key's Level and Description, not from Type1 and Type2.
        var id = Frame.AggregateId([Input.Id.Level, Input.Id.Description]);

        if (Include_DocumentCategory.IsEnabled())
        {
            // Blank types are dropped before aggregating, so a row with only Type2 gets a subject
            // built from Type2 alone.
            var subject = Frame.AggregateId(new[] { Input.Type1, Input.Type2 }.WhereIsNotBlank());
            // Type2 is listed before Type1, so Type2 comes first among the non-blank values handed
            // to Coalesce.
            var referenceCode = ((string?[])[Input.Type2, Input.Type1]).WhereIsNotBlank().Coalesce();

            yield return new Frame<DocumentCategoryPacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = referenceCode,
                    Subject = subject,
                },
            }.Create();
        }
    }
}
