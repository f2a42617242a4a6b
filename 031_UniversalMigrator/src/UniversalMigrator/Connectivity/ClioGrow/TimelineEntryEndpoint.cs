/*
 * Base for timeline entry listings scoped to one parent record. Any TimelineEntryJson passed
 * through Customize is copied with its Parent set to the required ParentId.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public abstract class TimelineEntryEndpoint : Endpoint<TimelineEntryJson>
{
    public required SlugJson ParentId { get; init; }

    protected override T Customize<T>(T Input)
    {
        var Response1 = base.Customize(Input);

        if (Input is TimelineEntryJson EntryJson1)
        {
            EntryJson1 = EntryJson1 with
            {
                Parent = ParentId,
            };

            // The cast goes through object because T is not known to be TimelineEntryJson at
            // compile time.
            Response1 = (T)(object)EntryJson1;
        }

        return Response1;
    }
}
