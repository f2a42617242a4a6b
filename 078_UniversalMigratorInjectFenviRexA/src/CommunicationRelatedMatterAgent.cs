/*
 * Links injected communications to matters through the default API client. The filter narrows the
 * base plan to packets whose related entity is a matter. For each such frame that has no result id
 * yet, the ids of the injected communication and matter are read from the two maps and posted
 * together as one association request.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
namespace UniversalMigrator.Inject.FenviRex.Agents;
internal class CommunicationRelatedMatterAgent : Agent<CommunicationRelatedEntityPacket, long, EmailAssociationJson, Include_CommunicationRelatedMatter> {
	/// <summary>
	/// Both maps must be set at construction and hold the injected ids that the association request
	/// uses.
	/// </summary>
	public required Map_Id_To_Result<CommunicationPacket, long> Communications { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }
	protected override async Task<EmailAssociationJson> InjectItemAsync(Frame<CommunicationRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context) {
		EmailAssociationJson? result = null;
		ApiClient? defaultApiClient = ApiClients.DefaultClient;
		// With no default client, or with a result id already present, no request is sent and
		// result stays null.
		if (defaultApiClient is not null && Input.Result.Id.IsBlank()) {
			EmailAssociationRequest fill = new EmailAssociationRequest {
				Email_Id = StorageAccess.GetOrThrow(Input, Communications, (x) => x.Final.Communication.Id, (x) => x.Final.Communication.Id),
				Matter_Id = StorageAccess.GetOrThrow(Input, Matters, (x) => x.Final.RelatedTo.Id, (x) => x.Final.RelatedTo.Id)
			};
			result = await defaultApiClient.EmailAssociation.AddAsync(fill).DefaultAwait();
		}
		return result!;
	}

	protected override IQueryable<Frame<CommunicationRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CommunicationRelatedEntityPacket>> DbSet) {
		IQueryable<Frame<CommunicationRelatedEntityPacket>> baseSet = base.ActionPlanBuilder_ApplyFilter(DbSet);
		// Runs after the base filter, so rows kept here must pass both conditions.
		return baseSet.Where((x) => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
	}
}
