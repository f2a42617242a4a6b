/*
 * Injects practice areas into the SimpleLaw API, each attached to the cached default parent
 * practice area. Before inserting a new one, it looks for an existing target entry with the same
 * subject or reference code and returns that entry instead. It overrides the group concurrency
 * limit with AgentConcurrency.None.
 */
using System;
using System.Linq;
using UniversalMigrator.Agents;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    class PracticeAreaAgent : Agent<UniversalMigrator.Storage.PracticeAreaPacket, Include_PracticeArea, object>
    {
        /// <summary>
        /// Query over practice areas already on the target, read in full for each new frame.
        /// </summary>
        public required Common.SimpleLaw.Agents.PracticeArea3ApiQuery Values  { protected get; init; }
        public required Common.SimpleLaw.Agents.DefaultPracticeArea2Cache DefaultPracticeArea2 { protected get; init; }
        protected override int Maximum_Concurrent_Groups()
        {
            return AgentConcurrency.None;
        }
        protected override async Task<object?> InjectItemAsync(UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.PracticeAreaPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
        {
            object? ret = null;

            var Data = new PracticeArea3RequestJson
            {
                ReferenceCode = Input.Final.ReferenceCode,
                Subject = Input.Final.Subject,
                Description = Input.Final.Description,
                PracticeArea2Id = DefaultPracticeArea2.Value?.Id
            }.WithMeta(Input, UserResults).AsDataReqest();

            if (Input.Result.Id.IsBlank())
            {
                // Matching order matters: Subject against ServiceName is tried first, then
                // ReferenceCode against SubSubPracticeCode; a blank source value skips its check.
                // For example, subject "Tax" meeting an existing ServiceName "Tax" returns that
                // record and nothing is inserted.
                var s = await Values.ToListAsync();

                if (Input.Final.Subject.IsNotBlank() && ret is null)
                {
                    ret = s.Where(x => x.ServiceName.AsText().Equals(Input.Final.Subject)).FirstOrDefault();
                }
                if (Input.Final.ReferenceCode.IsNotBlank() && ret is null)
                {
                    ret = s.Where(x => x.SubSubPracticeCode.AsText().Equals(Input.Final.ReferenceCode)).FirstOrDefault();
                }
                // Reached for a new frame only when neither lookup matched.
                if (ret is null) ret = await ApiClient.PracticeArea3.InsertAsync(Data);
            }
            else
            {
                if (ret is null) ret = await ApiClient.PracticeArea3.UpdateAsync(Input.Result.Id, Data);
            }

            return ret;
        }
    }
}
