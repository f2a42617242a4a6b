/*
 * Creates a billable task code on the connected service for each time activity template, posted
 * through the best available API client. The name comes from the computed reference code.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Galnonix.Agents
{
	internal class ActivityTimeTemplateAgent : Agent<TimeActivityTemplatePacket, string, TaskCodeJson, UniversalMigrator.Agents.Include_TimeActivityTemplate>
	{
		protected override async Task<TaskCodeJson?> InjectItemAsync(Frame<TimeActivityTemplatePacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			TaskCodeJson? R = null;

			// Without an API client nothing is posted and the item yields null.
			if (ApiClients.BestOrDefault([Input]) is ApiClient ApiClient)
			{
				var Record = new TaskCodeJson()
				{
					Name			= Input.Final.ReferenceCode_Computed(Input.Id), 
					Description		= Input.Final.Subject, 
					Explanation		= Input.Final.Description, 
					DefaultHours	= Input.Final.Duration?.TotalHours ?? 0, 
					BillUsage		= Keys.Billable_TRUE,
					Category		= Keys.Category_FEE_EARNERS,
				};
				R = await ApiClient.TaskCode.AddAsync(Record);
			}

			return R;
		}
	}
}
