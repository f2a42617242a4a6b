/*
 * Removes custom field definitions whose parent is a contact or matter custom field definition
 * include. The filter keeps only those frames, and each delete calls the API only when the stored
 * result carries a custom field id.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;
internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionPacket, CustomFieldDefinitionResult, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	protected override IQueryable<Frame<CustomFieldDefinitionPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldDefinitionPacket>> DbSet)
	{
		DbSet = base.ActionPlanBuilder_ApplyFilter(DbSet);
		return DbSet.WhereParentTypeIn([Include_ContactCustomFieldDefinition, Include_MatterCustomFieldDefinition]);
	}

	protected override async Task DeleteItemAsync(Frame<CustomFieldDefinitionPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, CustomFieldDefinitionResult Group)
	{
		// When Custom_Field_Id is null, no request is sent and the item completes without error.
		if (Group.Custom_Field_Id is long Id)
		{
			(await ApiClient.CustomFieldDefinitions.WithoutCaching.DeleteItem
				.WithId(Id)
				.InvokeAsync()
				.AsJsonOrExceptionAsync(ThrowOnException: true)
				.DefaultAwait()).Ignore();
		}
	}
}
