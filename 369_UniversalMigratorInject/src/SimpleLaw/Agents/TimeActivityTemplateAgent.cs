/*
 * Sends each time activity template to the service as an activity type under one fixed parent type
 * taken from the string pool. If a record is already linked to the item, it is updated. Otherwise
 * the agent first reuses a same-named activity type under that parent, and only inserts a new one
 * when there is none.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Resources;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Agents;


namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    internal class TimeActivityTemplateAgent
        : Agent<
            TimeActivityTemplatePacket,

            
                Include_TimeActivityTemplate,
            
            object
        >
    {
        protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;


        public required ActivityTypeApiQuery Values
        {
            protected get;
            init;
        }

        protected override async Task<object?> InjectItemAsync(Frame<TimeActivityTemplatePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
        {
            object? ret = default(object);
            var Name = Input.Final.Subject_Computed();
            var ParentType = StringPool.GetString79();
            var Data = new ActivityTypeRequestJson(){Name = Name,ReferenceCode = Input.Final.ReferenceCode,Remarks = Input.Final.Description_Computed(),ParentType = ParentType}.WithMeta(Input, UserResults).AsDataReqest();
             
            if(Input.Result.Id.IsBlank())
            {
                // Narrows the existing activity types to those under the same parent, so names
                // belonging to other parent types are never matched.
                var Matches = await Values.Where(x => x.ParentType.AsText().Equals(ParentType)).ToListAsync();
                // The name match must be exact; a hit is returned as the result and no insert is
                // made.
                if(ret == null) ret = Matches.Where(x => x.Name.AsText().Equals(Name)).FirstOrDefault();
                if(ret == null) ret = await ApiClient.ActivityType.InsertAsync(Data);
            } 
            else
            {
                // An Id already on the result marks a linked record, so it is updated in place.
                if(ret == null) ret = await ApiClient.ActivityType.UpdateAsync(Input.Result.Id, Data);
            }
            return ret;
        }
    }
}
