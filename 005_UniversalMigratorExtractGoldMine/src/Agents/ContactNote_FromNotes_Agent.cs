/*
 * Turns each legacy contact note into one note packet. Unlike the history-based agent, it applies
 * no checks, so a note with blank content still yields a packet. Missing ids are replaced with
 * generated ones, and timestamps are moved to the target time zone.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.GoldMine.Agents;

internal class ContactNote_FromNotes_Agent : Agent<ContactNote, Include_ContactNote>
{
    protected async override IAsyncEnumerable<object> ConvertItemAsync(ContactNote Input, QueryExtractorInputContext InputContext)
    {
		var content = AgentHelpers.ContentText(Input.Content, Input.ContentType);
		// No Date is set here, so only Created and Updated carry timestamps.
		yield return new Frame<NotePacket>
		{
			Original =
			{
				Id = Input.Id ?? RandomId.From16(),
				Description = content,
				Parent = PolymorphicIds.FromContact(Input.ContactId ?? RandomId.From16()),
				Created =
				{
					At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
					By = PolymorphicIds.FromUser(Input.Created_By)
				},
				Updated =
				{
					At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
					By = PolymorphicIds.FromUser(Input.Updated_By)
				}
			}
		}.Create();
	}
}
