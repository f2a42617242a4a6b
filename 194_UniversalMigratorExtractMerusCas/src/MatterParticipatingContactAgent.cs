/*
 * Turns each cached matter participating contact record into extracted frames. If the participant
 * include is on, the record becomes a participant frame that links the matter to the contact, with
 * a role. If the contact note include is on, its non-blank Notes and Testimony text each become a
 * note frame on the contact. The two includes are checked separately, so one record can yield
 * zero, one, two or three frames.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContactListJson, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required MatterParticipatingContactApiCache Cache { protected get; init; }
    public required PeopleTypeListApiCache Roles { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContactListJson Input,
        QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // The participant id combines the packet table name with the record id. It is computed
        // whether or not participants are emitted, because the note ids below are built from it.
        string matterParticipatingId = Frame.AggregateId(MigrationDbContextTables.MatterParticipatingContactPacket, $"{Input.Id}");
        string matterId = $"{Input.MatterId}";
        string contactId = $"{Input.ContactId}";
        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // The role joins the role type looked up by role id (null when the id is unknown) with
            // the detail text, after dropping blank parts. A missing lookup therefore leaves just
            // the detail.
            string role = Frame.AggregateId(new[]
            {
                Roles.ById.TryGetValue(Input.MatterParticipatingContactRoleId, null)?.Type,
                Input.People_Type_Detail
            }.WhereIsNotBlank());
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = matterParticipatingId,
                    Matter = { Id = matterId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = contactId,
                        Role = role
                    }
                },
                Source = { Content = Input.Serialize() }
            }.Create();
        }
        if (Include_ContactNote.IsEnabled())
        {
            // Each text is paired with the prefix that will tell its note id apart. Blank texts
            // are filtered out, so a record with no notes or testimony emits no note frames.
            var notes = new[]
            {
                (MigrationDbContextTables.NotePacket, Input.Notes.Coalesce([])),
                (nameof(Input.Testimony), Input.Testimony.Coalesce([]))
            }.Where(x => x.Item2.IsNotBlank()).ToArray();
            foreach (var (prefix, content) in notes)
            {
                // The note is parented to the contact, not the matter. Its id is the participant
                // id plus the prefix, so the two notes from one record get different ids.
                yield return new Frame<NotePacket>
                {
                    Original =
                    {
                        Id =
                            Frame.AggregateId(matterParticipatingId, prefix),
                        Subject = MigrationDbContextTables.NotePacket,
                        Description = content.FromText(),
                        Parent = PolymorphicIds.FromContact(contactId)
                    }
                }.Create();
            }
        }
    }

    /// <summary>
    /// Items are streamed straight from the injected cache.
    /// </summary>
    protected override IAsyncEnumerable<MatterParticipatingContactListJson> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
