/*
 * Turns each legacy matter row into up to five output packets: the matter itself, its responsible
 * user as a participant, two custom field values, and a link to its office. Each packet kind has
 * its own include switch, so any mix can be turned off. All of them key off the same output_id,
 * the matter's Id as text, which lets later stages join them. The matter's status depends on a
 * stage name looked up in MatterStageCache by MatterStageId.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents;

internal class MatterAgent : Agent<
	Matter, Include_Any
>
{
	/// <summary>
	/// The include switches are required and init-only, so whoever builds the agent must supply
	/// them; only this class and its subclasses can read them.
	/// </summary>
	public required Include_Matter Include_Matter
    {
        protected get;
        init;
    }

	public required Include_MatterParticipatingUser Include_MatterParticipatingUser
    {
        protected get;
        init;
    }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue
    {
        protected get;
        init;
    }

	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter
    {
        protected get;
        init;
    }

	/// <summary>
	/// This is read only to turn MatterStageId into a stage name for the status.
	/// </summary>
	public required MatterStageCache MatterStages
    {
        protected get;
        init;
    }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(
		Matter Input,
		QueryExtractorInputContext InputContext
	)
    {
		var output_id =
			$"{Input.Id}";

		if (Include_Matter.IsEnabled())
        {
			// A stage that is not in the cache, or has no name, becomes an empty string rather
			// than null before it is parsed.
			var status = MatterStages.ById.TryGetValue(Input.MatterStageId)?.Name
				?? "";

			// Deletion wins over archiving, and archiving wins over the stage name. A stage that
			// is missing or that PacketStatuses.Parse cannot map falls back to Active, as the
			// matter is neither deleted nor archived.
			var packet_status =
				Input.Deleted_At.HasValue ? PacketStatus.Deleted :
				Input.IsArchived ? PacketStatus.Archived :
				PacketStatuses.Parse(status) ?? PacketStatus.Active;

			var packet = new Frame<MatterPacket> ()
			{
				Original =
				{
					Status = packet_status,
					Id = output_id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
					ClientContact = { Id = $"{Input.ContactId}" },
					MatterStage = { Id = $"{Input.MatterStageId}" },
					PracticeArea = { Id = $"{Input.MatterTypeId}" },
					Created =
					{
						At = Input.Created_At,
					},
					Updated =
					{
						At = Input.Updated_At,
					},
				},
				Source =
				{
					Content = Serialize(Input),
				},
			}
				.Create();

			yield return packet;
		}

		if (Include_MatterParticipatingUser.IsEnabled())
        {
			// The record's own Id reuses the matter id, which gives one responsible-user link per
			// matter; the participant is ResponsibleUserId.
			var packet = new Frame<MatterParticipatingEntityPacket>()
			{
				Original =
				{
					Id = output_id,
					Matter =
					{
						Id = output_id,
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = $"{Input.ResponsibleUserId}",
						Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
					},
				},
			}
				.CreateIfValid();

			yield return packet;
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
        {
			// Both definitions are always emitted, so a matter with null Settings still yields two
			// values, each set to an empty string.
			var values = new [] {
				(MatterTableCustomFieldDefinitionPacketNames.ZenleVik_Uid, Input.Settings?.ZenleVik_Uid),
				(MatterTableCustomFieldDefinitionPacketNames.InsZoom_Uid, Input.Settings?.InsZoom_Uid),
			};

            foreach (var (definition_id, value) in values)
            {
				var packet = new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(new[] { output_id, MigrationDbContextTables.MatterPacket, definition_id }),
						Value = value ?? "",
						Parent = PolymorphicIds.From(output_id, MigrationDbContextTables.MatterPacket),
						CustomFieldDefinition = {
							Id = Frame.AggregateId(new[] { MigrationDbContextTables.MatterPacket, definition_id }),
						},
					},
				}
					.CreateIfValid();

				yield return packet;
			}
        }

		if (Include_OfficeParticipatingMatter.IsEnabled())
        {
			var packet = new Frame<OfficeParticipatingEntityPacket> ()
			{
				Original =
				{
					Id = Frame.AggregateId(new [] { MigrationDbContextTables.MatterPacket, output_id }),
					Office = { Id = GetOfficeId(Input.OfficeId) },
					Participant =
					{
						Type = MigrationDbContextTables.MatterPacket,
						Id = output_id,
					},
				},
			}
				.CreateIfValid();

			yield return packet;
		}
	}
}
