/*
 * Converts each legacy LiensLops record into output frames: a custom object instance, a link from
 * that instance to its matter, and one custom field value per mapped property. Each kind of frame
 * is emitted only when its include switch is enabled, so any subset can be produced for a record.
 * Every frame is built from the same derived instance id and carries the record's created and
 * updated times and users.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Targets;
using UniversalMigrator.Extract.PeldaRix.Helpers;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
	internal class LiensLopsObjectAgent : Agent<LiensLopsObject, Include_Any>
	{
		public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
		public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
		public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }

		/// <summary>
		/// Passed to LegalEntityContactId when resolving the legal entity field value.
		/// </summary>
		public required LegalEntity_PromotedTo_Company PromotedLegalEntities { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(LiensLopsObject Input, QueryExtractorInputContext InputContext)
		{
			// Computed once so the instance, its matter link and every field value reference the
			// same instance id.
			var id = GetLiensLopsObjectId(Input.Id);

			if (Include_CustomObjectInstance.IsEnabled())
			{
				// All instances of this agent point at the single LiensLops custom object
				// definition.
				var customObjectDefinitionId = GetCustomObjectDefinitionId(CustomObject_LiensLops);

				yield return new Frame<CustomObjectInstancePacket>()
				{
					Original =
						{
							Id = id,
							CustomObjectDefinition =
							{
								Id = customObjectDefinitionId
							},
							Created =
							{
								At = GetCreatedAt(Input),
								By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
							},
							Updated =
							{
								At = GetUpdatedAt(Input),
								By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
							},
						},
				}.Create();
			}

			// The link reuses the instance id as its own Id, giving exactly one matter link per
			// instance.
			if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
			{
				// The matter id is formatted as text because the related entity Id is set from a
				// string here.
				var matterId = $"{Input.Matter_Id}";
				var matterType = MigrationDbContextTables.MatterPacket;

				yield return new Frame<CustomObjectInstanceRelatedEntityPacket>()
				{
					Original =
						{
							Id = id,
							CustomObjectInstance =
							{
								Id = id,
							},
							RelatedTo =
							{
								Type = matterType,
								Id = matterId
							},
							Created =
							{
								At = GetCreatedAt(Input),
								By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
							},
							Updated =
							{
								At = GetUpdatedAt(Input),
								By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
							},
						},
				}.Create();
			}

			if (Include_CustomObjectCustomFieldValue.IsEnabled())
			{
				// Build array of CustomField Property and Value pairs.
				var customerFieldPropertyValues = new[]
				{
					(CustomObject_LiensLops, CustomObject_LiensLops_Date_Issued, CustomFieldValuePacket.StringValue(Input.Date_Issued.WithTimeZone(TargetTimeZone.Value))), // DateStoredAsNumeric: false.
					(CustomObject_LiensLops, CustomObject_LiensLops_Amount, CustomFieldValuePacket.StringValue(Input.Amount)),
					(CustomObject_LiensLops, CustomObject_LiensLops_Company_Id, CompanyContactId(Input.Company_Id)),
					(CustomObject_LiensLops, CustomObject_LiensLops_Legal_Entity_Id, LegalEntityContactId(Input.Legal_Entity_Id, PromotedLegalEntities)),
					(CustomObject_LiensLops, CustomObject_LiensLops_LienLopType, GetCustomObjectPropertyPresetId(CustomObject_LiensLops, CustomObject_LiensLops_LienLopType, Input.LienLopType)),
					(CustomObject_LiensLops, CustomObject_LiensLops_Comments, Input.Comments),
					(CustomObject_LiensLops, CustomObject_LiensLops_Description, Input.Description),
				};

				// Each tuple holds the definition name, the property name and the value already
				// converted for that property type.
				foreach (var (ModelDefinitionName, PropertyDefinitionName, PropertyValue) in customerFieldPropertyValues)
				{
					// Looked up per tuple because the definition name is taken from the tuple,
					// even though every tuple here names the same definition.
					var customObjectDefinitionId = GetCustomObjectDefinitionId(ModelDefinitionName);
					var customFieldDefinitionId = GetCustomObjectPropertyId(ModelDefinitionName, PropertyDefinitionName);

					// The Id combines the field definition id with the instance id, so each
					// property of each instance gets its own repeatable id; CreateIfValid rather
					// than Create means a field frame can be skipped while the other frames for
					// the record are still yielded.
					yield return new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(customFieldDefinitionId, id),
							Value = PropertyValue,
							Parent = PolymorphicIds.From(id, customObjectDefinitionId),
							CustomFieldDefinition =
							{
								Id = customFieldDefinitionId,
							},
							Created =
							{
								At = GetCreatedAt(Input),
								By = PolymorphicIds.FromUser(GetCreatedBy(Input)),
							},
							Updated =
							{
								At = GetUpdatedAt(Input),
								By = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
							},
						},
					}.CreateIfValid();
				}
			}
		}
	}
}
