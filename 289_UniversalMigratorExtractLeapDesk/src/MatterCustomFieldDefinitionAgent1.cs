using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// <para>
/// This agent extracts any fields from the LEAP Desktop database.
/// </para>
/// <para>
/// It uses the <see cref="MatterCustomFieldDefinitionIdCache"/> to provide the list of
/// fields to extract.
/// </para>
/// <para>
/// It uses the <see cref="TableDetailsCache"/> to provide the tables that the
/// fields will be placed in.
/// </para>
/// </summary>
internal class MatterCustomFieldDefinitionAgent1 : Agent<MatterCustomFieldDefinitionIdCacheEntry, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// The <see cref="MatterCustomFieldDefinitionIdCache"/> to provide the list of
	/// fields to extract.
	/// </summary>
	public required MatterCustomFieldDefinitionIdCache Cache { protected get; init; }

	/// <summary>
	/// The <see cref="TableDetailsCache"/> to provide the tables that the matter
	/// custom fields will be placed in.
	/// </summary>
	public required TableDetailsCache Tables { protected get; init; }

	#region Migration

	/// <summary>
	/// Yields zero, one or two packets for each cached field entry, in a fixed order: definition
	/// first, then category link.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldDefinitionIdCacheEntry Input, QueryExtractorInputContext InputContext)
	{
		if (FlagOptions.IsEnabled(Include_MatterCustomFieldDefinition)) 
		{
			// A table missing from the cache yields a null Table, so the name falls back to an
			// empty string, the description is empty and the field is still emitted rather than
			// skipped.
			Table? Table = Tables.ById.TryGetValue(Input.TableId);

			yield return new Frame<CustomFieldDefinitionPacket>()
			{
				Comment = FrameComments.Warning("The field name has been saved to the Subject field, and the field description has been saved to the Description field.  A custom field is the same as CaseMap's coding fields.  You can change this behavior by toggling 'Include_MatterCustomFieldDefinition' in the options file"),
				Original =
				{
					Id = Input.Id,
					Kind = CustomFieldDefinitionPacketKind.Unknown,
					Subject = Frame.AggregateId(Table?.Name ?? "", Input.FieldId),
					Description = Table?.Text ?? "",
					Parent = { Type = MigrationDbContextTables.MatterPacket },
				},
				Source =
				{
					Content = Serialize(Table),
				}
			}.Create();
		}

		// The two switches are independent: either packet, both or neither may be produced for the
		// same entry, and the link is emitted even when no definition packet is.
		if (FlagOptions.IsEnabled(Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition))
		{
			// The link reuses Input.Id for its own id and for the participant, so it points at the
			// definition packet built above with that same id, and takes Input.TableId as the
			// category.
			yield return new Frame<CustomFieldCategoryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Input.Id,
					CustomFieldCategory = { Id = Input.TableId },
					Participant =
					{
						Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
						Id = Input.Id,
					}
				}
			}.Create();
		}
	}

	#endregion

	protected override IAsyncEnumerable<MatterCustomFieldDefinitionIdCacheEntry> GetItemsAsync(CancellationToken Token)
	{
		return Cache.SafeValues.ToAsyncEnumerable();
	}
}
