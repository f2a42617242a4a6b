/*
 * Emits one custom field value packet for each custom field value on each company account in the
 * account cache. Each raw value is resolved against the company custom field definitions cache.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents
{
	internal class CompanyCustomFieldValueAgent : Agent<AccountListJson, Include_ContactCustomFieldValue>
	{
		public required AccountListApiCache Cache { protected get; init; }
		public required CompanyCustomFieldDefinitionListApiCache Definitions { protected get; init; }



		protected override async IAsyncEnumerable<object> ConvertItemAsync(AccountListJson Input, QueryExtractorInputContext InputContext)
		{
			// Accounts that AgentHelpers.IsCompany rejects produce no output at all.
			if (!AgentHelpers.IsCompany(Input))
				yield break;

			// A null value list is treated as empty, so such an account yields nothing.
			foreach (var value in Input.CustomFieldValues.EmptyIfNull())
			{
				// Passing Definitions.ById lets the helper interpret the raw value through its
				// field definition.
				var val = AgentHelpers.GetCustomFieldValue(Definitions.ById, value);

				// The id combines the account GUID and the field GUID, so each account and field
				// pair maps to one id. CreateIfValid decides whether the frame is emitted.
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId([Input.Guid, value.CustomFieldGuid]),
						Value = val,
						Parent = PolymorphicIds.FromContact(Input.Guid),
						CustomFieldDefinition =
						{
							Id = value.CustomFieldGuid
						}
					}
				}.CreateIfValid();
			}
		}

		protected override IAsyncEnumerable<AccountListJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
