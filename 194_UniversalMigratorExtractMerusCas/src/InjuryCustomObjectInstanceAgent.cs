/*
 * Turns each injury record from the injury-list query into migration packets: one custom object
 * instance, one link from that instance to its matter, and a fixed set of custom field values.
 * GetItemsAsync supplies the records, and ConvertItemAsync maps one record at a time, yielding
 * packets lazily in that same order. Each of the three packet groups is gated by its own include
 * switch, so any of them can be turned off without affecting the others. Every packet made from
 * one record carries the same id derived from the record's Id, which is what ties the link and the
 * field values back to their instance.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.MerusCase.Agents
{
	using Common.MerusCase.Caching;
	using Include_Any = global::UniversalMigrator.Agents.Include_Any;


	/// <summary>
	/// Agent whose input items are InjuryListJson records; the Include_Any alias above pins the
	/// include type to the one in UniversalMigrator.Agents rather than any same-named type in the
	/// caching namespace.
	/// </summary>
	class InjuryCustomObjectInstanceAgent : Agent<InjuryListJson, Include_Any>
	{
		/// <summary>
		/// Each required include switch gates exactly one packet group in ConvertItemAsync, and the
		/// object cannot be initialized without all three being set.
		/// </summary>
		public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
		public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
		public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }

		/// <summary>
		/// The injury-list query is typed as a query but used directly as the async record source
		/// in GetItemsAsync.
		/// </summary>
		public required InjuryListApiQuery Cache { protected get; init; }

		/// <summary>
		/// Async iterator, so no packet is built until the caller pulls it, and a disabled group
		/// simply contributes nothing to the sequence.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(InjuryListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		{
			// packetId is computed once from Input.Id and reused as the instance Id, the link's
			// own Id and its instance reference, and the owner of every field value; changing it
			// in one place only would orphan the other packets. customObjectTypeId is the same for
			// every injury.
			string
				packetId = CustomObjectDefinitions.GetInjuryId(Input.Id),
				customObjectTypeId = CustomObjectDefinitions.CustomObjectType_Injury;

			// ┌─────────────────────────────┐
			// │ CustomObjectInstancePacket  │
			// └─────────────────────────────┘
			//
			{
				if (Include_CustomObjectInstance.IsEnabled())
				{
					// Original holds the values for the target instance, while Source.Content
					// keeps the whole input record serialized so the raw data travels with the
					// instance packet.
					var packet = new Frame<CustomObjectInstancePacket>()
					{
						Original =
						{
							Id = packetId,
							CustomObjectDefinition = { Id = customObjectTypeId },
						},
						Source =
						{
							Content = SerializeToString(Input),
						}
					}.Create();

					yield return packet;
				}
			}

			// ┌─────────────────────────────────────────────┐
			// │ CustomObjectInstanceRelatedEntityPacket(s)  │
			// └─────────────────────────────────────────────┘
			//
			{
				if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
				{
					// Interpolation turns Case_File_Id into the matter id string; a null value
					// would become an empty string rather than throw.
					string
						relatedTo_id = $"{Input.Case_File_Id}";

					// The link reuses packetId as its own Id, so there is one matter link per
					// injury, and RelatedTo names the matter packet table so the id is resolved
					// against matters.
					var packet = new Frame<CustomObjectInstanceRelatedEntityPacket>()
					{
						Original =
						{
							Id = packetId,
							CustomObjectInstance = { Id = packetId },

							RelatedTo =
							{
								Type = MigrationDbContextTables.MatterPacket,
								Id = relatedTo_id,
							},
						},
					}.CreateIfValid();

					yield return packet;
				}
			}

			// ┌──────────────────────────────────┐
			// │ CustomObjectCustomFieldValue(s)  │
			// └──────────────────────────────────┘
			//
			{
				if (Include_CustomObjectCustomFieldValue.IsEnabled())
				{
					// Seventeen entries are built, and array order is the yield order. Each helper
					// is picked by field kind (string, date or picklist) and pairs one input
					// property with one field-definition id. Injury Description 1 yields two
					// values, a text one and a picklist one, while descriptions 2 through 10 yield
					// only a picklist value each.
					var packets = new Frame<CustomFieldValuePacket>[]
					{
						// ┌──────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Carrier Claim Number │
						// └──────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_String(packetId, customObjectTypeId, Input.Carrier_Claim_Number,
							CustomObjectDefinitions.CustomFieldValueId_carrierClaimNumber__injury),
						// ┌────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Date of Injury │
						// └────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Date(packetId, customObjectTypeId, Input.Date_Of_Injury,
							CustomObjectDefinitions.CustomFieldValueId_dateOfInjury__injury),
						// ┌──────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: EAMS Case Number │
						// └──────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_String(packetId, customObjectTypeId, Input.Eams_Case_Number,
							CustomObjectDefinitions.CustomFieldValueId_eamsCaseNumber__injury),
						// ┌──────────────────────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 1 (Text, Picklist) │
						// └──────────────────────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_String(packetId, customObjectTypeId, Input.Q1_Injury_Description_Text,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription1__injury),
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_1_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription1Picklist__injury),
						// ┌──────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 2 │
						// └──────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_2_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription2__injury),
						// ┌──────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 3 │
						// └──────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_3_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription3__injury),
						// ┌──────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 4 │
						// └──────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_4_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription4__injury),
						// ┌──────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 5 │
						// └──────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_5_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription5__injury),
						// ┌──────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 6 │
						// └──────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_6_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription6__injury),
						// ┌──────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 7 │
						// └──────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_7_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription7__injury),
						// ┌──────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 8 │
						// └──────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_8_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription8__injury),
						// ┌──────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 9 │
						// └──────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_9_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription9__injury),
						// ┌───────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Injury Description 10 │
						// └───────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_Picklist(packetId, customObjectTypeId, Input.Q1_Injury_Description_10_Id,
							CustomObjectDefinitions.CustomFieldValueId_injuryDescription10__injury),
						// ┌────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Location of Injury │
						// └────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_String(packetId, customObjectTypeId, Input.Q1_Location,
							CustomObjectDefinitions.CustomFieldValueId_locationOfInjury__injury),
						// ┌──────────────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Occupation at Time of Injury │
						// └──────────────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_String(packetId, customObjectTypeId, Input.Q1_Occupation,
							CustomObjectDefinitions.CustomFieldValueId_occupationAtTimeOfInjury__injury),
						// ┌─────────────────────────────────────────────────┐
						// │ CUSTOM FIELD VALUE: Why and How Injury Occurred │
						// └─────────────────────────────────────────────────┘
						//
						CustomObjectDefinitions.GetCustomObjectCustomFieldValue_String(packetId, customObjectTypeId, Input.Q2_Injury_Occurrence,
							CustomObjectDefinitions.CustomFieldValueId_whyAndHowInjuryOccurred__injury),
					};

					// The whole array is built before the first field value is yielded, so all
					// seventeen helper calls run even if the consumer stops early.
					foreach (var packet in packets)
					{
						yield return packet;
					}
				}
			}
		}

		/// <summary>
		/// Cache is itself an async sequence of records and is handed back unchanged, so each
		/// record it yields becomes one ConvertItemAsync input.
		/// </summary>
		protected override IAsyncEnumerable<InjuryListJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
