/*
 * Turns each matter record from the injected matter query into up to three kinds of packets, each
 * gated by its own include switch. The status, responsible-attorney id and matter id are computed
 * once per record and shared by every block. Packets are yielded in order: matter, then one
 * responsible-attorney participant, then one per non-blank custom field value across all pages.
 */
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class MatterAgent : Agent<MatterJson, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required MatterApiQuery Cache { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
	{
		// Only an explicit false archives the matter; a missing Active flag counts as active, so
		// both null and true give Normal.
		PacketStatus Status = Input.Active is null or true
			? PacketStatus.Normal
			: PacketStatus.Archived;
		string? MatterResponsibleAttorneyInputValue = AttorneyUserId(Input.MatterOwnerId);
		// Computed before any include check so every emitted packet points at the same matter; a
		// null Id goes to Throw.Exception_In_Yield instead of becoming a value.
		string MatterId = Input.Id ?? Throw.Exception_In_Yield<string>();
		string MatterOriginTableNameValue = MigrationDbContextTables.MatterPacket;

		if (Include_Matter.IsEnabled())
		{
			var Matter = new Frame<MatterPacket>
			{
				Original =
				{
					Status = Status,
					Id = MatterId,
					ReferenceCode = Input.MatterFileNumber ?? Throw.Exception_In_Yield<string>(),
					Description = Input.MatterName ?? Throw.Exception_In_Yield<string>(),
					ClientContact =
					{
						Id =Input.ClientId ?? Throw.Exception_In_Yield<string>()
					},
					PracticeArea =
					{
						Id = $"{Input.AreaOfLawId}"
					}
				},
				Source =
				{
					Content = Agent.Serialize(Input)
				}
			}.Create();
			yield return Matter;
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// The id joins the matter id with the ResponsibleAttorney name, so each matter yields
			// at most one such participant; its user id comes from MatterOwnerId through
			// AttorneyUserId above.
			var MatterParticipatingEntity = new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId
					(
						MatterId,
						CustomFieldDefinitionPacketNames.ResponsibleAttorney
					),
					Matter =
					{
						Id = MatterId
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = MatterResponsibleAttorneyInputValue ?? Throw.Exception_In_Yield<string>(),
						Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
					},
				}
			}.CreateIfValid();
			yield return MatterParticipatingEntity;
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Values from all pages are flattened, blank ones dropped and the rest listed before
			// indexing, so Index counts only kept values; e.g. if two kept values share
			// DefinitionId 7, their different Index values keep their ids apart.
			foreach ((int Index, CustomFieldValueJson Item) in Input.CustomFieldPages.EmptyIfNull().SelectMany(x => x.CustomFieldValues.EmptyIfNull(), (x, y) => new { PageAndResult = x, Value = y }).Where(x => x.Value.Value.IsNotBlank()).Select(x => x.Value).ToList().WithIndexes())
			{
				string Content = GetCustomFieldValue(Item);
				var CustomField = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId
						(
							MatterId,
							$"{Item.DefinitionId}",
							$"{Index}"
						),
						DisplayOrder = Item.Ordinal,
						Value = Content,
						Parent = PolymorphicIds.From(MatterId, MatterOriginTableNameValue),
						CustomFieldDefinition =
						{
							Id = $"{Item.DefinitionId}"
						}
					},
					Source =
					{
						Content = Agent.Serialize(Item)
					}
				}.CreateIfValid();
				yield return CustomField;
			}
		}
	}

	/// <summary>
	/// Items stream straight from the injected matter query.
	/// </summary>
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
