/*
 * Turns each matter record from the injected cache into migration packets: the matter itself, its
 * custom field values, its participating users and a note. Each packet kind is produced only when
 * its include switch is enabled. The matter id is the shared key: child packets carry it as their
 * parent or matter reference. The account and contact caches resolve the client reference and are
 * also passed to custom field value conversion.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class MatterAgent<TCache, TPacketStatusProvider> : Agent<MatterJson, Include_Any, TPacketStatusProvider>
	where TCache : IAsyncEnumerable<MatterJson>
	where TPacketStatusProvider : PacketStatusProvider
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required TCache Cache { protected get; init; }
	public required AccountCache Accounts { protected get; init; }
	public required ContactCache Contacts { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id;
		var packetName = MigrationDbContextTables.MatterPacket;
		// Closed maps to Inactive, while Open and any other status map to Active.
		var status = Input.Status switch
		{
			MatterStatus.Closed => PacketStatus.Inactive,
			MatterStatus.Open => PacketStatus.Active,
			_ => PacketStatus.Active
		};

		if (Include_Matter.IsEnabled())
		{
			// The account reference is optional, so a possibly null id is looked up against both
			// the account and contact caches.
			var clientContactId = GetAccountOrContactId(Accounts, Contacts, Input.Account_Ref?.Id);

			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Status = status,
					Id = id,
					ReferenceCode = $"{Input.Number}",
					Subject = Input.Name.Coalesce(),
					Description = Input.Notes.Coalesce(),
					Date_Closed = Input.Close_Date,
					Date_Opened = Input.Open_Date,
					ClientContact = { Id = clientContactId }
				},
				Source = { Content = Serialize(Input) }
			}.WithMeta(Input).Create();
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// This id comes from the matter id alone and is combined below with the matter id and
			// each definition id, so each value's id depends on both its matter and its
			// definition.
			var customFieldValueId = Frame.AggregateId(id);
			var list = GetCustomFieldValues(Input.Custom_Field_Values);

			foreach (var item in list)
			{
				var aggregateId = Frame.AggregateId(new[] { customFieldValueId, id, item.Custom_Field_Ref?.Id });
				var customFieldValue = GetCustomFieldValue(Accounts, Contacts, item);

				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = aggregateId,
						Value = customFieldValue,
						Parent = PolymorphicIds.From(id, packetName),
						CustomFieldDefinition = { Id = item.Custom_Field_Ref?.Id ?? Guid.NewGuid().ToString() }
					},
					Source = { Content = Serialize(item) }
				}.CreateIfValid();
			}

			// The statute of limitation date has no definition reference in the source, so it is
			// emitted under the fixed Statute_Date key.
			var constantValues = new[]
			{
				(CustomFieldDefinitionPacketNames.Statute_Date,
					CustomFieldValuePacket.StringValue(Input.Statute_Of_Limitation_Date))
			};

			foreach (var (key, value) in constantValues)
			{
				var aggregateId = Frame.AggregateId(customFieldValueId, id, key);

				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = aggregateId,
						Value = value,
						Parent = PolymorphicIds.From(id, packetName),
						CustomFieldDefinition = { Id = key }
					}
				}.CreateIfValid();
			}
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// The index becomes DisplayOrder, which keeps the source user order, and a null user
			// list yields no packets.
			foreach (var (order, item) in Input.Assigned_To_Users.EmptyIfNull().WithIndexes())
			{
				// A user without an id gets a random Guid, so that participant's ids are not
				// stable across runs.
				var userId = item.Id ?? Guid.NewGuid().ToString();

				if (Include_MatterParticipatingUser.IsEnabled())
				{
					yield return new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(id, userId),
							DisplayOrder = order,
							Matter = { Id = id },
							Participant =
							{
								Type = MigrationDbContextTables.UserPacket,
								Id = userId,
								Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney
							}
						}
					}.Create();
				}
			}
		}

		if (Include_MatterNote.IsEnabled())
		{
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Status = status,
					Id = Frame.AggregateId(nameof(NotePacket), id),
					Description = TextMember.FromText(Input.Notes),
					Parent = PolymorphicIds.From(id, packetName)
				}
			}.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => Cache;
}
