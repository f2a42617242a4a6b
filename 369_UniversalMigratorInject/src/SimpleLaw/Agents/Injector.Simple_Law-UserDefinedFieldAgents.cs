/*
 * Creates or updates SimpleLaw event types with parent type "Task" from task-entry category
 * packets, and runs without concurrent groups. Before inserting, it loads the existing Task event
 * types and looks for one whose name equals the category subject, then one whose reference code
 * matches. If either is found, that record is returned instead of a new one being inserted.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Extensions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Connectivity.SimpleLaw.OpenApi;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.SimpleLaw;




namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    internal class TaskEntryCategoryAgent : Agent<
        TaskEntryCategoryPacket,
        Include_TaskEntryCategory,
        object>
    {
        public required UniversalMigrator.Common.SimpleLaw.Agents.EventTypeApiQuery Values { protected get; init; }



        /// <summary>
        /// Concurrency is set to None for this agent.
        /// </summary>
        protected override int Maximum_Concurrent_Groups()
        {
            return AgentConcurrency.None;
        }



        protected override async Task<object?> InjectItemAsync(Frame<TaskEntryCategoryPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
        {
            object? ret = null;
            // The same value is sent on the request and used to narrow the existing event types,
            // so both refer to Task event types.
            string ParentType = "Task";
            DataRequestJson Data = new EventTypeRequestJson()
            {
                ParentType = ParentType,
                ReferenceCode = Input.Final.ReferenceCode,
                Subject = Input.Final.Subject_Computed(),
                Description = Input.Final.Description
            }.WithMeta(Input, UserResults).AsDataReqest();
            if (Input.Result.Id.IsBlank())
            {
                // The existing Task event types are fetched once per item and then searched in
                // memory by both checks below.
                var Results = await Values
                    .Where(x => x.ParentType.AsText().Equals(ParentType))
                    .ToListAsync();
                // A name match on the subject is tried first. The reference code is checked only
                // when the subject is blank or no name matched.
                if (Input.Final.Subject.IsNotBlank() && ret == null)
                {
                    ret = Results.Where(x => x.Name.AsText().Equals(Input.Final.Subject)).FirstOrDefault();
                }
                if (Input.Final.ReferenceCode.IsNotBlank() && ret == null)
                {
                    ret = Results.Where(x => x.ReferenceCode.AsText().Equals(Input.Final.ReferenceCode)).FirstOrDefault();
                }

                // An insert happens only when neither check found an existing event type.
                if (ret == null)
                {
                    ret = await ApiClient.EventType.InsertAsync(Data);
                }
            }
            else if (ret == null)
            {
                // Items that already carry a result id skip the lookup and update that event type
                // directly.
                ret = await ApiClient.EventType.UpdateAsync(Input.Result.Id, Data);
            }
            return ret;
        }

    }
}
