/*
 * Pushes a fee activity template into Clio as a fixed fee category, using the same reuse, create
 * or update path as the other template agents. The request's name and amount come from the
 * packet's final values. The cached category list is searched by name only when the frame has no
 * result id yet. With no API client the method returns null without calling Clio.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Http.Data;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Clio.Agents
{
	internal class FeeActivityTemplateAgent : Agent<FeeActivityTemplatePacket, FixedFeeCategoryJson, Include_FeeActivityTemplate>
	{
		public required FixedFeeCategorySynchronizer? FixedFeeCategories { protected get; init; }

		protected override int Maximum_Concurrent_Groups()
		=> AgentConcurrency.None;

		protected override async Task<FixedFeeCategoryJson?> InjectItemAsync(Frame<FeeActivityTemplatePacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			FixedFeeCategoryJson ret = null;
			var ApiClient = ApiClients.BestOrAny([Input]);

			if(ApiClient is not null)
			{
				// Both names are passed to the cache match, so an existing category under either
				// form is reused; new and updated categories get Name1.
				string Name1 = Input.Final.ReferenceCodeAndSubject_Computed();
				string Name2 = Input.Final.Subject_Computed();


				var Request = new FixedFeeCategoryRequest
				{
					Name = Name1,
					Amount = Input.Final.Total.Override,
				};

				// A blank description is left off the request instead of being sent.
				if(Input.Final.Description.IsNotBlank())
					Request.Description = Input.Final.Description;

				// A non-blank id that does not parse as a long throws UnparsableResultIdException,
				// and nothing is sent to Clio.
				if(Input.Result.Id.IsBlank())
				{
					var Existing = //	Sample: WebAPI?Examples:FixedFeeCategories?07c51049-f2e2-4195-bc52-e8e96ad7bbba
						(await ApiClient.FixedFeeCategories.Cache.WhereJsonAsync())
						.Values.
						Where(x => x.Name.AsText().Equals(Name1, Name2)).FirstOrDefault();

					//	Sample: WebAPI?Examples:FixedFeeCategories?9e28dd27-73c4-4f36-bfca-f9995ce7c954
					//	Sample: WebAPI?Examples:FixedFeeCategories?70e857e1-c062-4f26-a4c6-71b931b65a82
					if(Existing is not null)
						ret = Existing;
					else if(ret is null)
						ret = await ApiClient.FixedFeeCategories.AddItem.ByData(Request).InvokeAsync();
				}
				else if(Input.Result.Id.Parse().AsLong().TryGetValue() is long Id_Long)
				{
					//	Sample: WebAPI?Examples:FixedFeeCategories?ebabb97f-17e1-4ea2-8faf-fbb9c4668823
					if(ret is null)
						ret = await ApiClient.FixedFeeCategories.UpdateItem.WithId(Id_Long, Request).InvokeAsync(CancellationToken.None);
				}
				else
					//	assume that there is an error in the UniversalMigrator.Source.Clio implementation
					throw new UnparsableResultIdException();
			}

			return
				ret;
		}
	}
}
