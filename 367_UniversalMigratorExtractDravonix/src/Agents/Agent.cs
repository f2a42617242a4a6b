/*
 * Shared base for the Dravonix extraction agents: each agent streams every TData row from the
 * required LegacyDb. The static helpers build the string ids that tie extracted records together,
 * combining raw legacy keys through Frame.AggregateId or Frame.PrefixId.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents
{
    abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
        where TOptions : class
    {
        public required LegacyDatabase LegacyDb { protected get; init; }
        public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

        /// <summary>
        /// Every TData row is streamed with no filtering here, and the token is passed straight
        /// through.
        /// </summary>
        protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
        {
            return LegacyDb.ListAsync<TData>(Token);
        }

        /// <summary>
        /// A null part interpolates to an empty string, so Client 5, Matter null and group 9
        /// aggregate the parts "5", "" and "9".
        /// </summary>
        protected static string GetArInvoicePaymentId(long? Client, long? Matter, long? AllocationGroupId)
        {
            return Frame.AggregateId($"{Client}", $"{Matter}", $"{AllocationGroupId}");
        }

        protected static string GetEdiCustomFieldDefinitionId(long EdiStyleId, string Type, long Index)
        {
            // Index is zero-based but the id suffix is one-based: Type "Money" with Index 0 gives
            // the part "Money1".
            var n = Index + 1;
            return Frame.AggregateId(DatabaseType.Dravonix, $"{EdiStyleId}", $"{Type}{n}");
        }
        protected static string GetMoneyEdiCustomFieldDefinitionId(long EdiStyleId, long Index)
        {
            return GetEdiCustomFieldDefinitionId(EdiStyleId, "Money", Index);
        }
        protected static string GetDateEdiCustomFieldDefinitionId(long EdiStyleId, long Index)
        {
            return GetEdiCustomFieldDefinitionId(EdiStyleId, "Date", Index);
        }
        protected static string GetStringEdiCustomFieldDefinitionId(long EdiStyleId, long Index)
        {
            return GetEdiCustomFieldDefinitionId(EdiStyleId, "String", Index);
        }

        protected static string? GetOfficeId(long? Id)
        {
            return Frame.PrefixId("Office", Id);
        }
    }
}
