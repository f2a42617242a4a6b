/*
 * Creates or updates a Clio task from a task entry packet. The request is built first: the stage
 * maps to a status, the description text and format come from GetText, and completion notices are
 * off. A blank stored result id means the task is new, so it is created and assigned to the
 * default user. Otherwise the id is parsed as a long and that task is updated.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Text.Json;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;




using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Extensions;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;

using A = CYNOVIA.Clio.Http.A;


namespace UniversalMigrator.Inject.Clio.Agents;




internal class TaskEntryAgent : Agent<TaskEntryPacket, TaskJson, Include_TaskEntry>
{
    public required Map_Id_To_Result<TaskEntryCategoryPacket, long> TaskEntryCategories { protected get; init; }

    protected override async Task<TaskJson> InjectItemAsync(Frame<TaskEntryPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        TaskJson? __return = null;

        #region Data Build
        // Only the Completed stage maps to Complete; every other stage becomes Pending.
        TaskJsonStatus Status = Input.Final.Stage switch
        {
            TaskEntryPacketStage.Completed => TaskJsonStatus.Complete,
            _ => TaskJsonStatus.Pending
        };

        (string? Description, TextFormat? DescriptionType) = GetText(Input.Final.Description);

        TaskRequest Temp = new()
        {
            Due_At = Input.Final.Due.At,
            Status = Status,
            Name = Input.Final.Subject_Computed(),
            Description = Description,
            Description_Text_Type = DescriptionType,
            Notify_Completion = false,
        };

        // The assignee is set only on creation, so update requests carry no assignee fields. If
        // there is no default user, Assignee_Id is null while Assignee_Type is still User.
        if (Input.Result.Id.IsBlank())
        {
            Temp.Assignee_Id = ApiClients.DefaultUser?.Id;
            Temp.Assignee_Type = ContactOrUserType.User;
        }
        #endregion

        #region Api Setup

        CachedApiClient? api = ApiClients.BestOrAny(Input);

        if (api is not null)
        {
            if (Input.Result.Id.IsBlank())
            {
                __return ??= await api.WithoutCaching.Tasks.AddItem
                    .ByData(Temp)
                    .AsDataOrExceptionAsync();
            }
            else
            {
                // If the stored id does not parse as a long, no API call is made and __return
                // stays null.
                if (Input.Result.Id.Parse().AsLong().TryGetValue(out long Id) && __return is null)
                {
                    __return ??= await api.WithoutCaching.Tasks.UpdateItem
                        .WithId(Id)
                        .ByData(Temp)
                        .AsDataOrExceptionAsync();
                }
            }
        }
        else
        {
            throw new NoValidApiClientException();
        }
        #endregion

        return __return!;
    }
}
