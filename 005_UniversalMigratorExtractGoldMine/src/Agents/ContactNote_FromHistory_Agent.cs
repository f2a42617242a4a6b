/*
 * Turns a legacy contact history entry into a note packet, but only when the entry names a contact
 * and its derived content text is not blank; otherwise it yields nothing. Timestamps move to the
 * target time zone, and creator and updater become user-typed ids.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.GoldMine.Agents;



internal class ContactNote_FromHistory_Agent : Agent<ContactHistory, Include_ContactNote>
{
    protected async override IAsyncEnumerable<object> ConvertItemAsync(ContactHistory Input, QueryExtractorInputContext InputContext)
    {
		// The text is derived from both the raw content and its content type.
		var content = AgentHelpers.ContentText(Input.Content, Input.ContentType);
		// Both checks run on derived values, so a history row whose content text comes out blank
		// yields no note.
		if (Input.ContactId.IsNotBlank() && content.IsNotBlank())
		{
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Input.Id ?? RandomId.From16(),
					Description = content,
					Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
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
}
