/*
 * Extracts custom section data for each project into migration packets. GetItemsAsync supplies the
 * cached projects. For each one, ConvertItemAsync walks the custom sections of the project's type
 * that have field definitions and fetches their values through the API client. It then yields
 * instance, instance-to-matter link and field-value frames as the Include switches allow.
 * Collection sections become custom object instances, while other sections attach their values
 * straight to the project's matter, and API failures go into the same stream as exception objects
 * instead of ending the walk.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class CustomObjectInstanceAgent
	: Agent<ProjectJson, Include_Any>
{
	/// <summary>
	/// The Include switches decide which packet kinds are yielded; the caches below are only read
	/// for lookups.
	/// </summary>
	public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
	public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }
	public required ProjectApiCache Projects { protected get; init; }
	public required CustomSectionCache_ByProjectType CustomSections { protected get; init; }
	public required CustomFieldDefinitionCache_ByCustomSectionId CustomFieldDefinitions { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ProjectJson Group, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		var PrimaryMatterId = $"{Group.Id}";
		// Sections are found by the project's type id and kept only when the definitions cache
		// lists at least one field for them, so sections without fields cost no API call.
		var CustomSectionsForProject = CustomSections.ByIds
			.TryGetValue(Group.ProjectTypeId, null)
			.Where(x => CustomFieldDefinitions.ByIds[x.Id].Any())
			.ToList();
		foreach (var CustomSection in CustomSectionsForProject)
		{
			var CustomSectionInternalName = CustomSection.InternalName;
			var CustomFieldValues = new List<CustomFieldValuesItemJson>();
			Exception? Exception = null;
			try
			{
				// One API call is made per section per project, keyed by the project id and the
				// section's internal name.
				var Response = await AgentContext.ApiClient.CustomFieldValue.ListAsync(Group.Id, CustomSectionInternalName).DefaultAwait();
				CustomFieldValues = Response.GetItems();
			}
			catch (Exception Exception_)
			{ Exception_.Ignore(); Exception = Exception_; }
			// The caught exception is yielded before any packet, and so is null when the call
			// succeeded; after a failure CustomFieldValues is still the empty list, so this
			// section produces nothing more.
			yield return Exception;

			Exception = null;
			foreach (var (CustomObjectInstance_Index, CustomObjectInstance) in CustomFieldValues.WithCounts())
			{
				// Both ids come from the instance's own Id, and a missing Id ends the whole
				// enumeration with an exception rather than skipping the instance.
				var CustomObjectInstanceId = CustomObjectInstance.Id
					?? throw new InvalidOperationException();
				var AttachedTo_Id = CustomObjectInstance.Id
					?? throw new InvalidOperationException();
				var AttachedTo_Type = $"{CustomSection.Id}";
				var AttachedInInstanceOfACustomObject = true;
				// A non-collection section holds fields of the matter itself: its values are
				// parented to the matter packet, and the instance and link packets below are not
				// produced.
				if (!CustomSection.IsCollection)
				{
					AttachedTo_Id = PrimaryMatterId;
					AttachedTo_Type = MigrationDbContextTables.MatterPacket;
					AttachedInInstanceOfACustomObject = false;
				}
				// An empty definition list suppresses every field value when the Include switch
				// for the current parent kind, matter or custom object, is off.
				var CustomFieldDefinitions_ForSection =
					!Include_MatterCustomFieldValue.IsEnabled(false) && !AttachedInInstanceOfACustomObject
					|| !Include_CustomObjectCustomFieldValue.IsEnabled(false) && AttachedInInstanceOfACustomObject
					? Array.Empty<CustomFieldDefinitionJson>()
					: CustomFieldDefinitions.ByIds[CustomSection.Id];
				if (
				Include_CustomObjectInstance.IsEnabled(false)
				&& AttachedInInstanceOfACustomObject)
				{
					yield return new Frame<CustomObjectInstancePacket>()
					{
						Original =
						{
							Id = AttachedTo_Id,
							DisplayOrder = CustomObjectInstance_Index,
							CustomObjectDefinition =
							{
								Id = AttachedTo_Type,
							},
							Created =
							{
								At = CustomObjectInstance.Header?.CreatedDate,
							},
						},
						Source =
						{
							Content = Serialize(CustomObjectInstance),
							View_Url = GetViewUrl(CustomObjectInstance),
						},
					}.Create();
				}
				if (
				Include_CustomObjectInstanceRelatedMatter.IsEnabled(false)
				&& AttachedInInstanceOfACustomObject)
				{
					// Links the instance to the project's matter; the link reuses the instance id
					// as its own id.
					yield return new Frame<CustomObjectInstanceRelatedEntityPacket>()
					{
						Original =
						{
							Id = AttachedTo_Id,
							CustomObjectInstance =
							{
								Id = AttachedTo_Id,
							},
							RelatedTo =
							{
								Type = MigrationDbContextTables.MatterPacket,
								Id = PrimaryMatterId,
							},
						},
					}.Create();
				}
				foreach (var CustomFieldDefinition in CustomFieldDefinitions_ForSection)
				{
					var CustomFieldUniqueName = $"{CustomFieldDefinition.Id}";
					// A field's value sits in the instance's extension data under the definition's
					// internal name, and definitions with no entry are skipped.
					var CustomObjectInstanceFields = CustomObjectInstance.JsonExtensionData
						?.TryGetValue(CustomFieldDefinition.InternalName);
					if (!CustomObjectInstanceFields.HasValue) continue;
					var CustomObjectInstanceField = CustomObjectInstanceFields.GetValueOrDefault();
					var CustomObjectInstanceRaw = Serialize(CustomObjectInstanceField);
					var CustomFieldValueType = CustomFieldDefinitionFieldTypes.Parse(CustomFieldDefinition.CustomFieldType);
					// The parsed field type decides how one raw JSON value is split into the
					// individual values yielded below.
					var CustomObjectInstanceValues = GetCustomFieldValues(CustomObjectInstanceField, CustomFieldUniqueName, CustomFieldValueType);
					foreach (var (CustomValue_Index, CustomValue) in CustomObjectInstanceValues.WithCounts())
					{
						// The id joins matter, section, instance, field and value index, so each
						// value of a multi-valued field stays distinct.
						var CustomFieldValue_Id = Frame.AggregateId(
							PrimaryMatterId,
							CustomSectionInternalName,
							CustomObjectInstanceId,
							CustomFieldDefinition.InternalName,
							$"{CustomValue_Index}"
							);
						// Scaling the instance index keeps values grouped by instance: instance 2,
						// value 3 gives 200,000,003.
						var CustomFieldValue_DisplayOrder = CustomObjectInstance_Index * 100_000_000 + CustomValue_Index;
						yield return new Frame<CustomFieldValuePacket>()
						{
							Original =
							{
								Id = CustomFieldValue_Id,
								DisplayOrder = CustomFieldValue_DisplayOrder,
								Value = CustomValue,
								Parent = PolymorphicIds.From(
									AttachedTo_Id,
									AttachedTo_Type),
								CustomFieldDefinition =
								{
									Id = CustomFieldUniqueName,
								},
							},
							Source =
							{
								Content = CustomObjectInstanceRaw,
							},
						}.CreateIfValid();
					}
				}
			}
		}
	}
	/// <summary>
	/// Each cached project becomes one group for ConvertItemAsync.
	/// </summary>
	protected override IAsyncEnumerable<ProjectJson> GetItemsAsync(CancellationToken Token)
		=> Projects.SafeValues.ToAsyncEnumerable();
}
