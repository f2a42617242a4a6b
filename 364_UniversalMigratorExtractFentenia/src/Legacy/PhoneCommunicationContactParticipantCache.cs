/*
 * Caches participating contacts and, after the base cache loads, groups them by phone
 * communication id.
 */
namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

internal class PhoneCommunicationContactParticipantCache
    : Cache<PhoneCommunicationParticipatingContact>
{
    /// <inheritdoc />
    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync();

        ByPhoneCommunicationId = Values.ToLookup(
            x => x.PhoneCommunicationId
        );
    }

    /// <summary>
    ///     Gets the current <see cref="ILookup{TKey,TElement}"/> instance.
    /// </summary>
    public ILookup<Guid?, PhoneCommunicationParticipatingContact> ByPhoneCommunicationId
    {
        get;
        // Before InitializeAsync this lookup is empty, so any id yields an empty sequence.
        private set;
    } = ILookups<Guid?, PhoneCommunicationParticipatingContact>.Empty;
}
