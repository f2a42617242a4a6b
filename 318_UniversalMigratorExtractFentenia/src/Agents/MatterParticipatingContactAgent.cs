/*
 * Converts each matter-contact row into a matter participation packet for that contact, when the
 * include switch is enabled. The packet's role text is built from the role lexicon and any
 * represented people.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.Fentenia.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact
	{ protected get; init; }

	public required MatterParticipatingContactRoleLexiconCache Roles { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterParticipatingContact Input,
		QueryExtractorInputContext InputContext)
	{
		var id
			= $"{Input.Id}";

		if (Include_MatterParticipatingContact.IsEnabled())
		{
			// Takes the subjects of the lexicon entries for the row's role id, drops the blank
			// ones, and reduces what remains with Coalesce.
			var replyPhrase
				= Roles.ByIds[Input.MatterParticipatingContactRoleId]
				.Select(it => it.Subject)
					.WhereIsNotBlank()
				.Coalesce();

			var role
				= new List<string?>
				{
					replyPhrase,
				}
				.Op(it =>
				{
					// The representation words are added only when the represented-people text is
					// present; otherwise the role is the lexicon phrase alone, and the list is
					// then joined with spaces.
					if (Input.RepresentingPeopleString.IsNotBlank())
					{
						it.Add(A.ReferenceCopyEdits.representing);
						it.AddLast(Input.RepresentingPeopleString);
					}
				})
				.JoinSpace();

			var participant
				= Frame.CreateEmpty<MatterParticipatingEntityPacket>()
				.With(it =>
				{
					it.Id = id;

					it.Matter.Id = $"{Input.MatterId}";

					it.Participant.Type = MigrationDbContextTables.ContactPacket;
					it.Participant.Id = $"{Input.ContactId}";

					it.Participant.Role = role;

					// Both timestamps are shifted from UTC into the target time zone, which is
					// assumed to be set here.
					it.Created.At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone!.Value);
					it.Updated.At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone!.Value);
				})
				.Create();

			yield return participant;
		}
	}
}
