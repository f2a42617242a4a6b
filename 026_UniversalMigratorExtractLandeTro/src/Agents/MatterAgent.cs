/*
 * Reads matters from the shared MatterCache and emits up to two kinds of packets for each one. The
 * first is a matter packet, whose client contact is found by the matter's client reference code.
 * The second is one participant packet per user listed under the responsible-attorney reference
 * code. Each output has its own include switch, and each switch is off unless enabled. Client and
 * user records are converted to packet ids before they are linked to the matter id.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LandeTro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LandeTro.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	public required ClientCache_ByReferenceCode Clients { protected get; init; }
	public required UserCache_ByReferenceCode Users { protected get; init; }

	public required MatterCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetMatterId(Input.Id);

		if (Include_Matter.IsEnabled(false))
		{
			// Only the first client that shares the reference code becomes the matter's contact.
			var Client = Clients.ByIds.TryGetValue(Input.Client_ReferenceCode, null).FirstOrDefault();

			// A matter is closed once Closed_At is set, and Updated falls back to Opened_At while
			// it is open. The first description line becomes the subject and the remaining lines
			// become the description.
			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Status = Input.Closed_At == null ? PacketStatus.Open : PacketStatus.Closed,
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Description.Skip(0).Coalesce(),
					Description = Input.Description.Skip(1).JoinLine(1),
					ClientContact = { Id = GetClientId(Client?.Id) },
					Created = { At = Input.Opened_At },
					Updated = { At = Input.Closed_At ?? Input.Opened_At }
				}
			}.Create();
		}

		if (Include_MatterParticipatingUser.IsEnabled(false))
		{
			// Each tuple pairs a role with the users found for its reference code. Inside the
			// loop, Users is that result, not the user cache property.
			foreach (var (Role, Users) in new[] { (CustomFieldDefinitionPacketNames.ResponsibleAttorney, Users.ByIds.TryGetValue(Input.ResponsibleAttorneyUser_ReferenceCode, null)) })
			{
				foreach (var DocumentUser in Users)
				{
					var UserId = GetUserId(DocumentUser.Id);

					// The id is built from the matter id, role and user id, so one user in one
					// role on one matter always maps to the same participant id.
					yield return new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Id, Role, UserId),
							Matter = { Id = Id },
							Participant =
							{
								Type = MigrationDbContextTables.UserPacket,
								Id = UserId,
								Role = Role
							}
						}
					}.CreateIfValid();
				}
			}
		}
	}

	protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
