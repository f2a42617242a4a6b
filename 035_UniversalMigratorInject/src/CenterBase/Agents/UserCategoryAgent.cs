/*
 * Upserts a user category as an object instance and returns its id. When the frame has no stored
 * result id, it takes the id of the first cached category whose name equals the computed subject
 * and passes that to the upsert. Name, description, metadata and the active flag are sent; without
 * an API client or a type id, null is returned.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Inject.CenterBase.Agents;

internal class UserCategoryAgent : Agent<UserCategoryPacket, string, Include_UserCategory>
{
	public required UserCategoryDefinitionApiCache Model { protected get; init; }
	public required UserCategoryInstanceApiCache Cache { protected get; init; }
	protected override async Task<string?> InjectItemAsync(Frame<UserCategoryPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		string? ret = null;

		var Id = Input.Result.Id;
		var Subject = Input.Final.Subject_Computed();
		// If no cached name matches, Id stays blank for the upsert.
		if (Id.IsBlank())
		{
			var tret = Cache.SafeValues.Where(x => x.Name.AsText().Equals(Subject)).FirstOrDefault();
			if (tret is not null) Id = tret.Id;
		}
		if (ApiClients.BestOrAny(Input) is ApiClient ApiClient && Model.ObjectDefinition_TypeId is long TypeId)
		{
			var CommandBuilder = new CommandBuilder();
			CommandBuilder.Add(Model.Field_Name, Subject);
			CommandBuilder.Add(Model.Field_Description, Input.Final.Description);
			CommandBuilder = CommandBuilder.WithMeta(Model, Input).IsActive(Model);
			var tret = await ApiClient.ObjectInstances.UpsertAsync(TypeId, Id, CommandBuilder);
			ret = tret;
		}
		return ret;
	}
}
