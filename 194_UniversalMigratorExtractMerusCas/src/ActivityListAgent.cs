/*
 * Turns activity list entries into migration output: each entry is classed as a communication, a
 * document or a plain note, and its matter id is resolved first. A note frame is then emitted when
 * the matter-note include allows that class. For communications the message is fetched and handed
 * to the communications extension; for documents the entry itself goes to the documents extension.
 * Both extensions receive the same activity list id that keys the note.
 */
using static UniversalMigrator.Storage.Frame;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class ActivityListAgent : Agent<ActivityListJson, Include_Any>
{
    public required Include_MatterNote	    Include_MatterNote			{ protected get; init; }
    public required ActivityListApiCache    Cache						{ protected get; init; }
    public required ActivityTypeListApiCache ActivityTypes				{ protected get; init; }
    public required AgentExtensions_Communications AgentExtensions_Communications
                                                                        { protected get; init; }
    public required AgentExtensions_Documents AgentExtensions_Documents
                                                                        { protected get; init; }

    /// <summary>
    /// Also enabled when only an extension is on, so entries are still read to feed communications
    /// or documents even if the agent's own include is off.
    /// </summary>
    protected override Boolean IsEnabled() => base.IsEnabled() || AgentExtensions_Communications.IsEnabled() || AgentExtensions_Documents.IsEnabled();

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(ActivityListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var ActivityListId = GetActivityListId(Input.Id, Input.From_Matter_Id);

        String EntityType = MigrationDbContextTables.NotePacket;
        (var MatterId, var MatterType) = PolymorphicIds.FirstValidOrBlank([($"{Input.From_Matter_Id}", MigrationDbContextTables.MatterPacket)]);
        var ActivityTypeIds = Input.ActivityTypeIds ?? [];
        // Message is tested before document, so an entry carrying both a message id and a document
        // id is classed as a communication and never reaches the documents branch.
        if (ActivityTypeIds.Contains(Connectivity.MerusCase.ActivityTypeIds.Message)
            || Input.Message_Id.IsNotBlank()
            )
            EntityType = MigrationDbContextTables.CommunicationPacket;
        else if (ActivityTypeIds.Contains(Connectivity.MerusCase.ActivityTypeIds.Document)
            || Input.DocumentId.IsNotBlank()
            )
            EntityType = MigrationDbContextTables.DocumentFilePacket;

        // The note is gated on the computed class, e.g. a document activity yields a note only if
        // the matter-note include accepts the document file child.
        if (Include_MatterNote.Includes_Child(EntityType))
        {
            // Type ids missing from the type cache or with blank names are dropped before the
            // names are combined into the subject.
            var ActivityTypes = ActivityTypeIds.Select(_ => this.ActivityTypes.ById.TryGetValue(_)?.Name)
                .OfType<String>()
                .Where(_ => _.IsNotBlank())
                .ToList();
            var Subject = ActivityTypes.AggregateId();
            var Note = new Frame<NotePacket>
            {
                Original =
                {
                    Id					= AggregateId([ActivityListId]),
                    Subject				= Subject,
                    Description			= Input.Description.FromText(),
                    Date				= Input.Created,
                    Parent              = PolymorphicIds.From(MatterId, MatterType),
                    Created				= { By = PolymorphicIds.FromUser($"{Input.UserId}") },
                },
                Source =
                {
                    Content				= Input.Serialize()
                },
            }.Create();
            yield return Note;
        }

        if (EntityType == MigrationDbContextTables.CommunicationPacket && Input.Message_Id.IsNotBlank())
        {
            // When the fetch yields no data, nothing is added for the communication, though the
            // note above may already have been yielded.
            CommunicationItemJson? Item = (await ApiClient.CommunicationItem.TryGetAsync(Input.Message_Id, Input.Case_File_Id).DefaultAwait())?.Data;
            if (Item is not null)
                await foreach (var Object in AgentExtensions_Communications.ConvertItemAsync(ActivityListId, Item, InputContext, ApiClient).DefaultAwait())
                    yield return Object;
        }

        if (EntityType == MigrationDbContextTables.DocumentFilePacket && Input.DocumentId.IsNotBlank())
        {
            await foreach (var Object in AgentExtensions_Documents.ConvertItemAsync(ActivityListId, Input, InputContext, ApiClient).DefaultAwait())
                yield return Object;
        }
    }

    /// <summary>
    /// Entries are streamed straight from the activity list cache.
    /// </summary>
    protected override IAsyncEnumerable<ActivityListJson> GetItemsAsync(CancellationToken Token) => Cache;
}
