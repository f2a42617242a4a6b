/*
 * Pushes an expense activity template into Clio as an expense category. InjectItemAsync picks an
 * API client for the frame and builds one request from the packet's final values. It then reuses a
 * cached category whose name matches, creates a new category, or updates the category whose id is
 * already recorded in the frame's result. With no client it returns null and calls nothing.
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
	internal class ExpenseActivityTemplateAgent : Agent<ExpenseActivityTemplatePacket, ExpenseCategoryJson, Include_ExpenseActivityTemplate>
	{
		public required ExpenseCategorySynchronizer? ExpenseCategories { protected get; init; }

		protected override int Maximum_Concurrent_Groups()
		=> AgentConcurrency.None;

		protected override async Task<ExpenseCategoryJson?> InjectItemAsync(Frame<ExpenseActivityTemplatePacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			ExpenseCategoryJson ret = null;
			// BestOrAny is given only this frame; a null client skips all work and yields null.
			var ApiClient = ApiClients.BestOrAny([Input]);

			if(ApiClient is not null)
			{
				//	These are ordinary Expense Codes, not specialized Expense Categories for Time Entries...
				string Name1 = Input.Final.ReferenceCodeAndSubject_Computed();
				// Name2 is only used when matching existing categories; the request itself always
				// carries Name1.
				string Name2 = Input.Final.Subject_Computed();

				var Request = new ExpenseCategoryRequest
				{
					Name = Name1,
					Rate = Input.Final.Total.Override,
				};

				// Only HardCost and SoftCost set Entry_Type; any other kind leaves it at the
				// request's default.
				switch(Input.Final.Kind)
				{
				case ExpenseActivityPacketKind.HardCost:
					Request.Entry_Type = ExpenseCategoryJsonType.Hard_Cost;
					break;

				case ExpenseActivityPacketKind.SoftCost:
					Request.Entry_Type = ExpenseCategoryJsonType.Soft_Cost;
					break;
				}

				// A blank result id means this template has no known counterpart yet, so the
				// cached categories are searched before one is created. A non-blank id must parse
				// as a long, or the method throws UnparsableResultIdException.
				if(Input.Result.Id.IsBlank())
				{
					var Existing = //	Sample: WebAPI?Examples:ExpenseCategories?07c51049-f2e2-4195-bc52-e8e96ad7bbba
						(await ApiClient.ExpenseCategories.Cache.WhereJsonAsync())
						.Values.
						Where(x => x.Name.AsText().Equals(Name1, Name2)).FirstOrDefault();

					//	Sample: WebAPI?Examples:ExpenseCategories?9e28dd27-73c4-4f36-bfca-f9995ce7c954
					//	Sample: WebAPI?Examples:ExpenseCategories?70e857e1-c062-4f26-a4c6-71b931b65a82
					if(Existing is not null)
						ret = Existing;
					else if(ret is null)
						ret = await ApiClient.ExpenseCategories.AddItem.ByData(Request).InvokeAsync();
				}
				else if(Input.Result.Id.Parse().AsLong().TryGetValue() is long Id_Long)
				{
					//	Sample: WebAPI?Examples:ExpenseCategories?ebabb97f-17e1-4ea2-8faf-fbb9c4668823
					if(ret is null)
						ret = await ApiClient.ExpenseCategories.UpdateItem.WithId(Id_Long, Request).InvokeAsync(CancellationToken.None);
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
