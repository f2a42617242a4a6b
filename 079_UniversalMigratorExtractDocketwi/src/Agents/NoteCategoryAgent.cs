/*
 * Builds note categories from the notes held in NoteCache. It emits one NoteCategoryFrame for each
 * distinct non-blank category, but only when Include_NoteCategory is enabled. The category text
 * serves as both the id and the subject.
 */
namespace UniversalMigrator.Extract.Docketwise.Agents;

class NoteCategoryAgent : Agent<string, Include_Any>
{
    public required Include_NoteCategory Include_NoteCategory { protected get; init; }

    public required NoteCache Notes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        if (Include_NoteCategory.IsEnabled())
        {
            NoteCategoryFrame frame = new()
            {
                Original =
                {
                    Id = Input ?? FallbackToUndefined,
                    Subject = Input ?? FallbackToUndefined,
                },

                Source =
                {
                    Content = Serialize(Input),
                },
            };

            yield return frame.Create();
        }
    }
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        // Categories that differ only in letter case collapse into one entry, and the first one
        // seen is kept. For example, "Billing" followed by "billing" yields only "Billing".
        return Notes.SafeValues
            .Select(x => x.Category)
            .WhereIsNotBlank()
            .Distinct(StringComparer.InvariantCultureIgnoreCase)
            .ToAsyncEnumerable();
    }
}
