/*
 * Turns each legacy contact outcome into one note packet attached to that outcome's contact,
 * carrying its type, description and the creation and update stamps.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EltaRa.Agents;

internal class ContactOutcomeNoteAgent : Agent<Legacy.ContactOutcome, Include_ContactNote>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ContactOutcome Input, QueryExtractorInputContext InputContext)
    {
        string myId = Frame.AggregateId(o.ContactOutcomeNote(), $"{Input.Id}");
        var p = new Frame<NotePacket>();
        p.Original.Id = myId;
        p.Original.Subject = new[]{ Input.Type, o.NoteValue() }.WhereIsNotBlank().JoinSpace();
        p.Original.Description = TextMember.FromText(Input.Description);
        p.Original.Parent = PolymorphicIds.FromContact(Input.ContactId);
        // The null-conditional call leaves At null when the legacy timestamp is missing, instead
        // of throwing.
        p.Original.Created.At = Input.Created_At?.ToDateTime();
        // Interpolation turns Created_By into a string whatever its legacy type before it reaches
        // FromUser.
        p.Original.Created.By = PolymorphicIds.FromUser($"{Input.Created_By}");
        p.Original.Updated.At = Input.Updated_At?.ToDateTime();
        p.Original.Updated.By = PolymorphicIds.FromUser($"{Input.Updated_By}");
        // The single yield means each outcome produces exactly one packet.
        yield return p.Create();
    }
}
