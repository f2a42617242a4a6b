/*
 * Turns each custom field definition into the API name of a matching field in the target schema.
 * CustomFieldHelpers maps the parent type to a table name, that table's schema is fetched, and the
 * first field whose label text equals the definition's subject supplies the name. An unmapped
 * type, a missing schema or no matching label leaves the result null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Inject.Seltalio;
using UniversalMigrator.Inject.Seltalio.Framework;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio.Agents
{
	internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionPacket, string, Include_CustomFieldDefinition>
	{
		protected override async Task<string> InjectItemAsync(Frame<CustomFieldDefinitionPacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			string? ret = default;
			var ApiClient = ApiClients.BestOrAny(Input);
			if (ApiClient != null)
			{
				var TableName = CustomFieldHelpers.TableName(Input.Final.Parent.Type);

				if (System.StringExtensions_NullAndEmpty.IsNotBlank(TableName))
				{
					var Schema = await ApiClient.Schemas.GetAsync(TableName);
					// A null schema or field map becomes an empty sequence, so the search ends
					// with no match instead of failing.
					var Match = (Schema?.Fields?.Values.EmptyIfNull() ?? []).Where(x => x.Label.AsText().Equals(Input.Final.Subject)).FirstOrDefault();
					if (Match != null)
					{
						ret = Match.Name;
					}
				}
			}
			return ret;
		}
	}
}
