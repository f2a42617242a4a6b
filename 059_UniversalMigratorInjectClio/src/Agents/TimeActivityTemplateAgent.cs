/*
 * Pushes a time activity template into Clio as an activity description. InjectItemAsync chooses an
 * API client for the frame. It then reuses a cached description matching either computed name,
 * creates one when none matches, or updates the description named by the frame's existing result
 * id. Without a client it returns null.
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
	internal class TimeActivityTemplateAgent : Agent<TimeActivityTemplatePacket, ActivityDescriptionJson, Include_TimeActivityTemplate>
	{
		public required ActivityDescriptionSynchronizer? ActivityDescriptions { protected get; init; }

		protected override int Maximum_Concurrent_Groups()
		=> AgentConcurrency.None;

		protected override async Task<ActivityDescriptionJson?> InjectItemAsync(Frame<TimeActivityTemplatePacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			ActivityDescriptionJson ret = null;
			// BestOrAny receives only this frame; a null result skips the whole body.
			var ApiClient = ApiClients.BestOrAny([Input]);

			if(ApiClient is not null)
			{
				//	These are ordinary time codes, not specialized activity categories for Time Entries...
				string Name1 = Input.Final.ReferenceCodeAndSubject_Computed();
				string Name2 = Input.Final.Subject_Computed();

				// The request carries only the name, so an update by id sends Name1, the reference
				// code with subject, and no other packet value.
				var Request = new ActivityDescriptionRequest
				{
					Name = Name1,
				};

				// Matching against the cached list before adding means a rerun without stored ids
				// finds the earlier description by name instead of adding a second one. A
				// non-blank id must parse as a long, or UnparsableResultIdException is thrown.
				if(Input.Result.Id.IsBlank())
				{
					var Existing = //	Sample: WebAPI?Examples:ActivityDescriptions?07c51049-f2e2-4195-bc52-e8e96ad7bbba
						(await ApiClient.ActivityDescriptions.Cache.WhereJsonAsync())
						.Values.
						Where(x => x.Name.AsText().Equals(Name1, Name2)).FirstOrDefault();

					//	Sample: WebAPI?Examples:ActivityDescriptions?9e28dd27-73c4-4f36-bfca-f9995ce7c954
					//	Sample: WebAPI?Examples:ActivityDescriptions?70e857e1-c062-4f26-a4c6-71b931b65a82
					if(Existing is not null)
						ret = Existing;
					else if(ret is null)
						ret = await ApiClient.ActivityDescriptions.AddItem.ByData(Request).InvokeAsync();
				}
				else if(Input.Result.Id.Parse().AsLong().TryGetValue() is long Id_Long)
				{
					//	Sample: WebAPI?Examples:ActivityDescriptions?ebabb97f-17e1-4ea2-8faf-fbb9c4668823
					if(ret is null)
						ret = await ApiClient.ActivityDescriptions.UpdateItem.WithId(Id_Long, Request).InvokeAsync(CancellationToken.None);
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
