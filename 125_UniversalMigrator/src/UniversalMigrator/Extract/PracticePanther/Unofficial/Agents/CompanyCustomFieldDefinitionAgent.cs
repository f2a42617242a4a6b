/*
 * Extracts company custom field definitions. Each definition list from the shared cache is passed
 * to AgentHelpers.ConvertItemsAsync, and two include settings decide whether definitions and
 * presets are produced.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents
{
	internal class CompanyCustomFieldDefinitionAgent : Agent<CustomFieldDefinitionListJson, Include_Any>
	{
		public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
		public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

		public required Common.PracticePanther.Unofficial.Agents.CompanyCustomFieldDefinitionListApiCache Cache { protected get; init; }



		/// <summary>
		/// Both include flags are read for each item, so one input can yield definitions, presets,
		/// both or nothing, depending on which switches are enabled.
		/// </summary>
		protected override IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionListJson Input, QueryExtractorInputContext InputContext)
		{
			return AgentHelpers.ConvertItemsAsync(
				Input,
				InputContext,
				Include_ContactCustomFieldDefinition.IsEnabled(),
				Include_ContactCustomFieldPreset.IsEnabled());
		}

		/// <summary>
		/// The cache is itself an async sequence, so each cached list becomes one input to
		/// ConvertItemAsync.
		/// </summary>
		protected override IAsyncEnumerable<CustomFieldDefinitionListJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
