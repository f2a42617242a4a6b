/*
 * Turns each billed activity record into up to two outputs: a time activity and its custom field
 * value. Each output is emitted only when its own include switch is enabled. ConvertItem and
 * GetCustomFieldValue do the mapping, and this agent only decides which of them run and in what
 * order.
 */
#pragma warning disable
namespace UniversalMigrator.Extract.AbacusAccounting.Agents
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Concurrent;
    using global::System.Collections.Generic;
    using global::System.Collections.Immutable;
    using global::System.Linq;
    using global::System.Linq.Expressions;
    using global::System.Runtime.CompilerServices;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::UniversalMigrator;
    using global::UniversalMigrator.Agents;
    using global::UniversalMigrator.Common;
    using global::UniversalMigrator.Data;
    using global::UniversalMigrator.Data.Models;
    using global::UniversalMigrator.Data.Tables;
    using global::UniversalMigrator.Extract;
    using global::UniversalMigrator.Extract.AbacusAccounting;
    using global::UniversalMigrator.Extract.AbacusAccounting.Legacy;
    using global::UniversalMigrator.Storage;
    
    internal class BilledTimeActivityAgent
        : TimeActivityAgent<Activity_Billed, Include_Any>
    {
        /// <summary>
        /// Required at construction; when this switch is disabled, no time activity is produced for
        /// any billed record.
        /// </summary>
        public required Include_TimeActivity_Billed Include_TimeActivity_Billed { protected get; init; }
        
        public required Include_TimeActivityCustomFieldValue Include_TimeActivityCustomFieldValue { protected get; init; }
        
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Activity_Billed Input, QueryExtractorInputContext InputContext)
        {
            // When both switches are on, the time activity is yielded before the custom field
            // value for the same record; with both off, the record yields nothing.
            if (Include_TimeActivity_Billed.IsEnabled())
            {
                var Output = this.ConvertItem(Input, ZeroIsDefault: true, InputContext);
                yield return Output;
            }
            
            if (Include_TimeActivityCustomFieldValue.IsEnabled())
            {
                var Output = this.GetCustomFieldValue(Input, InputContext);
                yield return Output;
            }
        }
    }
}
