/*
 * Converts task entries into SimpleLaw task requests by translating the stored priority and stage
 * enums into the API's text codes. It then inserts the task when no target id is stored yet and
 * updates it otherwise.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    class TaskEntryAgent : Agent<UniversalMigrator.Storage.TaskEntryPacket, Include_TaskEntry, object>
    {
        protected override async Task<object?> InjectItemAsync(UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.TaskEntryPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
        {
            object? ret = null;

            string FormattedPriority;
            // Low becomes "A" and High becomes "c"; every other priority value falls through to
            // "B".
            switch (Input.Final.Priority)
            {
                case UniversalMigrator.Storage.TaskEntryPacketPriority.Low: FormattedPriority = "A"; break;
                case UniversalMigrator.Storage.TaskEntryPacketPriority.High: FormattedPriority = "c"; break;
                default: FormattedPriority = "B"; break;
            }

            string FormattedStage;
            // Only Complete maps to "Completed / Closed"; every other stage is sent as "Pending".
            if (Input.Final.Stage == Storage.TaskEntryPacketStage.Complete) FormattedStage = "Completed / Closed";
            else FormattedStage = "Pending";

            var Data = new TaskEntryRequestJson
            {
                Subject = Input.Final.Subject_Computed(),
                Description = Input.Final.Description.GetText(),
                DueDateUtc = Input.Final.Due.At,
                Priority = FormattedPriority,
                Stage = FormattedStage
            }.WithMeta(Input, UserResults).AsDataReqest();

            // A blank result id means the task does not exist on the target yet, so it is
            // inserted; otherwise the stored id is updated.
            if (Input.Result.Id.IsBlank())
            {
                if (ret is null) ret = await ApiClient.TaskEntry.InsertAsync(Data);
            }
            else
            {
                if (ret is null) ret = await ApiClient.TaskEntry.UpdateAsync(Input.Result.Id, Data);
            }

            return ret;
        }
    }
}
