/*
 * Emits one expense-activity template packet per template, copying reference code, display name
 * and value as the unit rate. The templates come straight from the template cache rather than a
 * query, so output covers exactly what the cache yields when enumerated.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents
{
    internal class ExpenseActivityTemplateAgent : Agent<ExpenseActivityTemplate, Include_Any>
    {
        public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

        public required ExpenseActivityTemplateCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityTemplate Input, QueryExtractorInputContext InputContext)
        {
            string id = $"{Input.Id}";

            // When this include is disabled, every template is still enumerated but none produces
            // a frame.
            if (Include_ExpenseActivityTemplate.IsEnabled())
            {
                Frame<ExpenseActivityTemplatePacket> frame = new Frame<ExpenseActivityTemplatePacket>
                {
                    Original =
                    {
                        Id = id,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Input.DisplayName,

                        Unit =
                        {
                            Rate = Input.Value
                        }
                    }
                }.WithMeta(TargetTimeZone, Input).Create();

                yield return frame;
            }
        }

        /// <summary>
        /// Returning the cache itself makes it the item source, so no separate extraction runs for
        /// templates.
        /// </summary>
        protected override IAsyncEnumerable<ExpenseActivityTemplate> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
