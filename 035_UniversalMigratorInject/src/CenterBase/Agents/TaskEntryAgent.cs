/*
 * Writes each task-entry packet as an all-day task instance of the activity type held in Model and
 * returns the id the upsert reports. When no API client or type id is available, nothing is
 * written and null is returned.
 */
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.CenterBase.Agents;

using PacketType = TaskEntryPacket;

internal class TaskEntryAgent : Agent<TaskEntryPacket, string, Include_TaskEntry>
{
    public required ActivityDefinitionApiCache Model { protected get; init; }

    protected override async Task<string> InjectItemAsync(Frame<TaskEntryPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        string? Id = null;

        if (ApiClients.BestOrAny(Input) is ApiClient ApiClient
            && Model.ObjectDefinition_TypeId is { } TypeId)
        {
            var Completed = Input.Final.Completed.At;

            // Only completed entries carry a completion date. A missing date falls back to the due
            // date, then to UnknownMin: an entry completed with no date but a due date set gets
            // the due date. Every other stage clears any recorded date, and the status field is
            // likewise filled only for completed entries.
            if (Input.Final.Stage is TaskEntryPacketStage.Completed)
                Completed ??= Input.Final.Due.At ?? DateTimeOffsets.UnknownMin;
            else
                Completed = null;

            CommandBuilder Command = new CommandBuilder()
                .Add(Model.Field_Class, Model.Field_Class_Task)
                .Add(Model.Field_Subject, Input.Final.Subject_Computed())
                .Add(Model.Field_Description, Input.Final.Description_Computed())
                .Add(Model.Field_AllDayEvent, (bool?)true)
                .Add(Model.Field_Due_At, Input.Final.Due.At)
                .Add(Model.Field_Completion_Date, Completed)
                .Add(Model.Field_Completion_Status, Input.Final.Stage is TaskEntryPacketStage.Completed ? Model.Field_Status_Complete : null)
                .WithMeta(Model, Input);

            Id = await ApiClient.ObjectInstances.UpsertAsync(TypeId, Input.Result.Id, Command).DefaultAwait();
        }

        return Id;
    }
}
