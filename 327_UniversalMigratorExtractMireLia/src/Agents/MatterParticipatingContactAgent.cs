/*
 * Turns each legacy row linking a contact to a matter into one participant frame, emitted only
 * when its include switch is enabled. The creator and updater reference codes are resolved to user
 * ids through the user cache set at construction. The timestamps are shifted into the target time
 * zone.
 */
using System;
using System.Collections.Generic;
using Legacy = UniversalMigrator.Extract.MireLia.Legacy;

namespace UniversalMigrator.Extract.MireLia.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

internal class MatterParticipatingContactAgent : Agent<Legacy.MatterParticipatingContact, Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }


	public required Legacy.UserCache_ByReferenceCode UserCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
	{
		string Id = $"{Input.Id}";

		string Contact_Id = $"{Input.Contact_Id}";
		string Matter_Id = $"{Input.Matter_Id}";

		string Created_By_UserId = GetUserId_ByReferenceCode(Input.Created_By, UserCache);
		string Updated_By_UserId = GetUserId_ByReferenceCode(Input.Updated_By, UserCache);


		if (Include_MatterParticipatingContact.IsEnabled())
		{
			// Aggregating the row, matter and contact ids gives each link its own key. The
			// participant type is the contact packet table name rather than a role such as the
			// attorney type used for matters.
			Frame<MatterParticipatingEntityPacket>? Contact = new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Id, Matter_Id, Contact_Id),
					Matter = { Id = Matter_Id },
					Participant = { Type = MigrationDbContextTables.ContactPacket, Id = Contact_Id },
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Created_By_UserId),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Updated_By_UserId),
					},
				},
			}.CreateIfValid();

			yield return Contact!;
		}
	}
}
