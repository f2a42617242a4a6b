/*
 * Turns each cached meeting-to-contact association into one calendar-entry participation frame
 * whose participant is typed as a contact, yielded only when the contact-participation option is
 * enabled. The meeting and person ids are derived from the association's from and to object ids,
 * and the frame id combines both with the association definition id.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.HubSpot.Caching;

namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class MeetingParticipatingPersonAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required MeetingPersonAssociationValueCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AssociationValueJson Input, QueryExtractorInputContext InputContext)
    {
        var CalendarEntryId = GetMeetingId(Input.FromObjectId);
        var PersonId        = GetPersonId(Input.ToObjectId);
        // The definition id keeps keys apart when the same meeting and contact are linked under
        // different association definitions; when no definition is attached, null is passed in its
        // place.
        var Id              = Frame.AggregateId(CalendarEntryId, PersonId, Input.AssociationDefinition?.Id);

        if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingContact))
        {
            yield return new Frame<CalendarEntryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    CalendarEntry =
                    {
                        Id = CalendarEntryId,
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = PersonId,
                    },
                },
            }.CreateIfValid();
        }
    }
    /// <summary>
    /// The injected cache is returned unchanged as the item stream.
    /// </summary>
    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
