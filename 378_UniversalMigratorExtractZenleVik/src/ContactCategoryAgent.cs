/*
 * Turns each contact category record from the ZenleVik category query into a ContactCategoryPacket
 * frame. GetItemsAsync supplies the records straight from the injected Cache query.
 * ConvertItemAsync maps one record to zero or one frame, depending on the category include option.
 */
using T_Input = UniversalMigrator.Connectivity.ZenleVik.ContactCategoryJson;
using T_Output = UniversalMigrator.Storage.ContactCategoryPacket;
using T_Include_Any = UniversalMigrator.Agents.Include_Any;
using T_Include_Option = UniversalMigrator.Agents.Include_ContactCategory;
using T_ApiQuery = UniversalMigrator.Common.ZenleVik.Agents.ContactCategoryApiQuery;

using System.Threading;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents
{
    internal class ContactCategoryAgent : Agent< T_Input,T_Include_Any >
    {
        /// <summary>
        /// This is a required init property, so it must be set when the agent is created. Only the
        /// agent and its subclasses can read it, and it is checked once per record.
        /// </summary>
        public required T_Include_Option Include_ContactCategory { protected get; init; }

        /// <summary>
        /// GetItemsAsync returns this query unchanged, so it must be usable as an async stream of
        /// category records.
        /// </summary>
        public required T_ApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            T_Input Input,
            QueryExtractorInputContext  InputContext)
        {
            // The id is derived before the include check, so it is computed even for records that
            // end up producing no frame.
            var id = GetContactCategoryId(Input.Id);

            // When the option is off, the iterator ends without yielding, and the record is
            // skipped rather than treated as an error.
            if ( Include_ContactCategory.IsEnabled())
            {
                // Original carries only the id and the name. Source keeps the serialized raw
                // record and its view link. WithMeta and then Create complete the frame from the
                // same input.
                yield return new Frame< T_Output >
                {
                     Original =
                    {
                        Id            = id,
                        Subject       = Input.Name.Coalesce(),
                    },
                    Source =
                    {
                        Content      = Serialize(Input),
                        View_Url      = GetViewUrl( Input )
                    },
                }.WithMeta(Input)
                 .Create()
                 ;
            }
        }

        /// <summary>
        /// Returns the injected query as is, and Token is not used here. No records are read until
        /// the caller enumerates the result.
        /// </summary>
        protected override IAsyncEnumerable<T_Input> GetItemsAsync( CancellationToken Token )
        {
            return Cache;
        }
    }
}
