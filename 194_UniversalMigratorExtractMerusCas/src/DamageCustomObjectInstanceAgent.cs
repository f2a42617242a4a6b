/*
 * Turns each damage record from a cached list query into migration packets: a custom object
 * instance holding the serialized record, a link from that instance to its matter, and one value
 * per custom field. Each of the three outputs is produced only when its own flag option is
 * enabled, so any subset can be emitted. GetItemsAsync supplies the records, and ConvertItemAsync
 * maps one record at a time, yielding packets lazily.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Extensions;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

using static UniversalMigrator.Extract.MerusCase.Agents.CustomObjectDefinitions;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class DamageCustomObjectInstanceAgent : Agent<DamageListJson, Include_Any> {
	public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }

	public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }

	public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }

	public required DamageListApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DamageListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient) {
		// The same derived DamageId keys the instance, the related-entity packet and every field
		// value, so all output for one record points at one object.
		string
			DamageId = GetDamageId(Input.Id),
			CustomObjectType = CustomObjectType_Damage;

		if (FlagOptions.IsEnabled(Include_CustomObjectInstance)) {
			yield return new Frame<CustomObjectInstancePacket> {
				Original = {
					Id				= DamageId,
					CustomObjectDefinition	= { Id = CustomObjectType }
				},
				Source = {
					Content		= Input.Serialize()
				}
			}.Create();
		}

		if (FlagOptions.IsEnabled(Include_CustomObjectInstanceRelatedMatter)) {
			// Concatenating with an empty string turns the case file id into text for the matter
			// reference.
			string
				Id = "" + Input.Case_File_Id;

			// Unlike the instance packet, this one goes through CreateIfValid, so the link must
			// pass a validity check before it is emitted.
			yield return new Frame<CustomObjectInstanceRelatedEntityPacket> {
				Original = {
					Id						= DamageId,
					CustomObjectInstance	= { Id = DamageId },
					RelatedTo				= { Type = MigrationDbContextTables.MatterPacket, Id = Id },
				}
			}.CreateIfValid();
		}

		if (FlagOptions.IsEnabled(Include_CustomObjectCustomFieldValue)) {
			// Of these seven fields, only Date goes through the date variant; the amount fields
			// are passed as strings.
			foreach (var CustomFieldValue in new[] {
				GetCustomObjectCustomFieldValue_String	(DamageId, CustomObjectType, Input.Amount,			CustomFieldDefinitions.Amount),
				GetCustomObjectCustomFieldValue_String	(DamageId, CustomObjectType, Input.Adjustments,		CustomFieldDefinitions.Adjustments),
				GetCustomObjectCustomFieldValue_String	(DamageId, CustomObjectType, Input.Amount_Demand,	CustomFieldDefinitions.Amount_Demand),
				GetCustomObjectCustomFieldValue_String	(DamageId, CustomObjectType, Input.Amount_Lien,		CustomFieldDefinitions.Amount_Lien),
				GetCustomObjectCustomFieldValue_String	(DamageId, CustomObjectType, Input.Amount_Paid,		CustomFieldDefinitions.Amount_Paid),
				GetCustomObjectCustomFieldValue_Date	(DamageId, CustomObjectType, Input.Date,			CustomFieldDefinitions.Date),
				GetCustomObjectCustomFieldValue_String	(DamageId, CustomObjectType, Input.Description,		CustomFieldDefinitions.Description)
			}) {
				yield return CustomFieldValue;
			}
		}
	}

	/// <summary>
	/// The injected DamageListApiQuery is itself the async sequence of damage records.
	/// </summary>
	protected override IAsyncEnumerable<DamageListJson> GetItemsAsync(CancellationToken Token) => Cache;
}
