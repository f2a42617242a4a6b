/*
 * Converts each Matter from MatterCache into up to four kinds of packets, each emitted only when
 * its own include switch is enabled: the matter itself, its rate class assignment, three user
 * participants and an office participant. All packets for one matter share a single matter id, so
 * they refer to the same record. Packets are yielded lazily, one conversion at a time.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }
	public required MatterCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		// When the source has no Id, a fresh one is generated here once and reused below, so every
		// packet from this matter points at the same matter.
		string matterId = Input.Id ?? Frame.NewId();
		string matterType = MigrationDbContextTables.MatterPacket;

		if(Include_Matter.IsEnabled())
		{
			// The discard arm catches every status not listed, so any unlisted value ends up
			// Terminated, just like Closed or Declined; for example, Pending becomes Suspended and
			// OpenForCosts becomes Active.
			PacketStatus status = Input.Status switch
			{
				MatterStatus.Open
				or MatterStatus.OpenForTime
				or MatterStatus.OpenForCosts
				or MatterStatus.InProgress => PacketStatus.Active,

				MatterStatus.Pending
				or MatterStatus.Miscellaneous
				or MatterStatus.Inactive => PacketStatus.Suspended,

				MatterStatus.Closed
				or MatterStatus.Declined
				or _ => PacketStatus.Terminated
			};

			// MatterStage takes the source Status written as text, not the mapped PacketStatus, so
			// stage and lifecycle status are kept apart.
			Frame<MatterPacket> p = new()
			{
				Original =
				{
					Status = status,
					Id = matterId,
					ReferenceCode = Input.DisplayNumber,
					Description = Input.Description.JoinLine(),
					Date_Closed = Input.DateClosed,
					Date_Opened = Input.DateOpened,
					Date_Pended = Input.DatePended,
					ClientContact = { Id = GetClientContactId(Input.ClientContactId) },
					MatterStage = { Id = $"{Input.Status}" },
					PracticeArea = { Id = Input.PracticeAreaId },
					Created = { At = Input.Created_At, By = PolymorphicIds.FromUser(Input.Created_By) },
					Updated = { At = Input.Updated_At, By = PolymorphicIds.FromUser(Input.Updated_By) },
				}
			};

			yield return p.Create();
		}

		if(Include_RateClassAssignedToMatter.IsEnabled())
		{
			// This packet reuses matterId as its own Id, and AssignedTo pairs that id with the
			// matter table name.
			Frame<RateClassAssignedToEntityPacket> p = new()
			{
				Original =
				{
					Id = matterId,
					RateClass = { Id = $"{Input.RateClassId}" },
					AssignedTo = PolymorphicIds.From(matterId, matterType)
				}
			};

			yield return p.Create();
		}

		if(Include_MatterParticipatingUser.IsEnabled())
		{
			// There are three user IDs on each matter to convert to a matter participant.
			(string user, string role)[] models =
			[
				(Input.BillingUserId, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
				(Input.OriginatingUserId, CustomFieldDefinitionPacketNames.OriginatingAttorney),
				(Input.SupervisingUserId, CustomFieldDefinitionPacketNames.SupervisingAttorney)
			];

			foreach((string user, string role) in models)
			{
				// The Id joins matterId with the role, so the billing, originating and supervising
				// users each get a distinct participant row for the same matter.
				Frame<MatterParticipatingEntityPacket> p = new()
				{
					Original =
					{
						Id = Frame.AggregateId(matterId, role),
						Matter = { Id = matterId },
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = user,
							Role = role
						}
					}
				};

				yield return p.CreateIfValid();
			}
		}

		if(Include_OfficeParticipatingMatter.IsEnabled())
		{
			// The Id joins the matter table name with matterId, giving one office participant per
			// matter.
			Frame<OfficeParticipatingEntityPacket> p = new()
			{
				Original =
				{
					Id = Frame.AggregateId(matterType, matterId),
					Office = { Id = GetOfficeId(Input.OfficeId) },
					Participant =
					{
						Type = matterType,
						Id = matterId,
					}
				}
			};

			yield return p.CreateIfValid();
		}
	}

	/// <summary>
	/// Matters are streamed straight from the cache, which is itself the async sequence.
	/// </summary>
	protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token) => Cache;
}
