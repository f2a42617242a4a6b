/*
 * Turns each matter record from the matter query into a stream of migration packets: the matter
 * itself, links to its contacts and assigned users, and its custom field values. GetItemsAsync
 * hands the base agent the cached query as the item source, and ConvertItemAsync yields packets
 * for one item at a time, with each group gated by its own include setting. The stage and location
 * caches are looked up by id while converting, so they need to be filled before items are
 * converted. Every child packet points back to the matter through the same id string built from
 * the matter's id.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ClioGrow;
using Caching = UniversalMigrator.Common.ClioGrow.Caching;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

internal class MatterAgent : Agent<MatterJson, Include_Any>
{
	/// <summary>
	/// Each include setting decides whether one group of packets is produced in ConvertItemAsync.
	/// </summary>
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	/// <summary>
	/// Cache is enumerated directly as the item source, while Locations and Stages serve only as
	/// id-keyed lookups.
	/// </summary>
	public required Caching.MatterApiQuery Cache { protected get; init; }
	public required Caching.MatterLocationApiCache Locations { protected get; init; }
	public required Caching.MatterStageApiCache Stages { protected get; init; }

	/// <summary>
	/// Sections run in order: matter, participants, then custom values. Participants and custom
	/// values do not depend on the matter include, so children can be yielded even when the matter
	/// packet is not. A participant row is skipped only when neither the contact nor the user
	/// include accepts its table name. Distinct drops repeated ids, so a contact listed twice gives
	/// one link.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
	{
		// variables
		var packetId = $"{Input.Id}";
		// Used as the parent type, so every custom value attaches to the matter table under
		// packetId.
		var tableName = MigrationDbContextTables.MatterPacket;

		// create packets
		if (Include_Matter.IsEnabled())
		{
			// get the matter stage category
			var stage = Stages.ById.TryGetValue(Input.Matter_Status?.Id);
			var location = Locations.ById.TryGetValue(Input.Location?.Id);
			// Example: a stage whose category is Hired makes the matter Active, and Declined makes
			// it Archived. Intake, an unknown category or no stage at all gives Prospective.
			var status = stage?.Category switch
			{
				IntakeStatus.Intake => PacketStatus.Prospective,
				IntakeStatus.Hired => PacketStatus.Active,
				IntakeStatus.Declined => PacketStatus.Archived,
				_ => PacketStatus.Prospective,
			};

			// matter
			var packet = new Frame<MatterPacket>
			{
				Original =
				{
					Status = status,
					Id = packetId,
					ReferenceCode = Input.Slug.Coalesce(),
					Subject = Input.Full_Name.Coalesce(),
					Description = Input.Description.Coalesce(),
					ClientContact = { Id = $"{Input.Primary_Contact?.Id}" },
					MatterStage = { Id = $"{Input.Matter_Status?.Id}" },
					PracticeArea = { Id = $"{Input.Matter_Type?.Id}" },
					Created = { At = Input.Created_At?.Iso },
					Updated = { At = Input.Updated_At?.Iso },
				},

				// source
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			};

			yield return packet.Create();
		}

		// participant role
		var participants = new (string TableName, ImmutableArray<string> PacketIds, string Role)[]
		{
			(
				TableName: MigrationDbContextTables.ContactPacket,
				PacketIds: [.. Input.Contacts.EmptyIfNull().Select(x => $"{x.Id}").Distinct()],
				Role: CustomFieldDefinitionPacketNames.ResponsibleAttorney
			),
			(
				TableName: MigrationDbContextTables.UserPacket,
				PacketIds: [.. Input.Assigned_Users.EmptyIfNull().Select(x => $"{x.Id}").Distinct()],
				Role: CustomFieldDefinitionPacketNames.ResponsibleAttorney
			)
		};

		// build
		foreach (var participant in participants)
		{
			// filter
			if (Include_MatterParticipatingContact.Includes_Child(Value: participant.TableName) is false)
				if (Include_MatterParticipatingUser.Includes_Child(Value: participant.TableName) is false)
					continue;

			// build
			foreach (var participantId in participant.PacketIds)
			{
				// create
				var frame = new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(packetId, participant.TableName, participantId),
						Matter = { Id = packetId },
						Participant = { Type = participant.TableName, Id = participantId, Role = participant.Role },
					},
				};

				// create
				yield return frame.CreateIfValid();
			}
		}

		// custom field value
		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// single-assignment custom fields
			foreach (var custom in Input.Custom_Values.EmptyIfNull())
			{
				// variables
				var customFieldDefinitionId = $"{custom.Lex_Custom?.Id}";
				// The custom value is first reduced to a string. For drop-down fields it is then
				// passed through Frame.PrefixId with the definition id, so the stored value is
				// tied to that definition.
				var customFieldValue = CustomFieldValuePacket.StringValue(custom.GetValue());

				// exceptions
				if (custom.Lex_Custom?.Field_Type is CustomFieldDefinitionFieldType.DropDown)
					customFieldValue = Frame.PrefixId(customFieldDefinitionId, customFieldValue);

				// create
				var frame = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = $"{custom.Id}",
						Value = customFieldValue,
						Parent = PolymorphicIds.From(packetId, Type: tableName),
						CustomFieldDefinition = { Id = customFieldDefinitionId },
					},
				};

				// These packets keep the source custom value id. The status fields below build
				// their ids instead.
				yield return frame.CreateIfValid();
			}

			// custom status fields
			{
				// variables
				var matterLocationName = Locations.ById.TryGetValue(Input.Location?.Id)?.Name;
				// Input.Value is formatted as text and parsed as a decimal, so the estimated value
				// is stored in decimal form rather than as the raw input.
				var matterEstimatedValue = $"{Input.Value}".Parse().AsDecimal().TryGetValue();

				// create
				var customFields = new (PacketStatus Status, string Name, string Value)[]
				{
					(Status: PacketStatus.Active, Name: CustomFieldDefinitionPacketNames.Location, Value: CustomFieldValuePacket.StringValue(matterLocationName)),
					(Status: PacketStatus.Active, Name: CustomFieldDefinitionPacketNames.Intake_EstimatedValue, Value: CustomFieldValuePacket.StringValue(matterEstimatedValue)),
					(Status: PacketStatus.Active, Name: CustomFieldDefinitionPacketNames.Intake_Status, Value: GetIntakeStatusId(Input.Matter_Status?.Category)),
					(Status: PacketStatus.Active, Name: CustomFieldDefinitionPacketNames.Clio_Id, Value: CustomFieldValuePacket.StringValue(Input.Clio_Id)),
				};

				// create
				foreach (var customField in customFields)
				{
					// The id is aggregated from the matter id and field name, giving one value per
					// matter per field. The definition id is aggregated from the matter table name
					// and field name, so it refers to a matter-level definition.
					var frame = new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Status = customField.Status,
							Id = Frame.AggregateId(packetId, customField.Name),
							Value = customField.Value,
							Parent = PolymorphicIds.From(packetId, Type: tableName),
							CustomFieldDefinition = { Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, customField.Name) },
						},
					};

					yield return frame.CreateIfValid();
				}
			}
		}
	}
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
	{
		// The cached query itself is returned as the async sequence, and the base agent pulls
		// items from it.
		return Cache;
	}
}
