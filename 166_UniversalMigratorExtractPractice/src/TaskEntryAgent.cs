/*
 * Expands each cached task record into several packets, each gated by its own include flag: the
 * task itself, a link to its matter, and one assignment link per assigned user and per assigned
 * contact. The task status maps to a two-valued stage, the notes become a text description, and
 * the record is serialized as source. User assignments go through a table of (flag, ids, endpoint)
 * tuples. The contact row in that table is switched off, and contact assignments are emitted by a
 * separate loop that resolves each id through the account and contact caches.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.FlagOptions;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
  internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
  {
    public required Include_TaskEntry                 Include_TaskEntry                 { protected get; init; }

    public required Include_TaskEntryRelatedMatter    Include_TaskEntryRelatedMatter    { protected get; init; }

    public required Include_TaskEntryAssignedToUser   Include_TaskEntryAssignedToUser   { protected get; init; }

    public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }

    public required TaskEntryCache Cache { protected get; init; }

    public required AccountCache Accounts { protected get; init; }

    public required ContactCache Contacts { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext)
    {
      await Task.CompletedTask;

      // Only Completed maps to the Completed stage; every other status, including an unset one,
      // becomes Incomplete.
      var _TPT_Stage = Input.Status == TaskEntryStatus.Completed
        ? TaskEntryPacketStage.Completed
        : TaskEntryPacketStage.Incomplete;
      var _APId = Input.Id;
      // A missing matter reference leaves this null. The related-matter frame below is finished
      // with CreateIfValid, while the other frames use Create.
      var _TPT_MatterId = Input.Matter_Ref?.Id ?? null!;

      if (FlagOptions.IsEnabled(Include_TaskEntry))
        yield return new Frame<TaskEntryPacket>
        {
          // Original
          Original =
          {
            Id = _APId,
            Stage = _TPT_Stage,
            Subject = Input.Subject.Coalesce(),
            Description = TextMember.FromText(Input.Notes),

            Due =
            {
              At = Input.Due_Date
            }
          },

          Source =
          {
            Content = Serialize(Input)
          }
        }
          .WithMeta(Input)
          .Create();

      // The link reuses the task id as its own id, so each task has at most one matter link.
      if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter))
        yield return new Frame<TaskEntryRelatedEntityPacket>
        {
          // Original
          Original =
          {
            Id = _APId,
            TaskEntry =
            {
              Id = _APId
            },
            RelatedTo = PolymorphicIds.From(_TPT_MatterId, MigrationDbContextTables.MatterPacket)
          }
        }.CreateIfValid();

      (Boolean      IsEnabled,
       List<String> TargetIds,
       String       Endpoint)[]
        _TPT_Agregation =
      [
        (Include_TaskEntryAssignedToUser.IsEnabled   (),
         Input.Assigned_To_Users.EmptyIfNull().Select(x => x.Id).Distinct().ToList(),
         MigrationDbContextTables.UserPacket),

        (false, // contact assignments are emitted by the resolving pass below
         Input.Assigned_To_Contacts.EmptyIfNull().Select(x => x.Id).Distinct().ToList(),
         MigrationDbContextTables.ContactPacket)
      ];

      // Ids were passed through Distinct, so a user listed twice yields one frame. The contact
      // row's false flag makes this loop skip it.
      foreach ((Boolean      _IsEnabled,
                List<String> _TargetIds,
                String       _TargetEndpoint)
                 in
                 _TPT_Agregation)
      {
        // Each frame id combines task id, endpoint and target id. For example, task T with users
        // U1 and U2 yields ids built from (T, user endpoint, U1) and (T, user endpoint, U2).
        if (_IsEnabled)
          foreach (var _TargetId in _TargetIds)
            yield return new Frame<TaskEntryAssignedToEntityPacket>
            {
              // Original
              Original =
              {
                Id = Frame.AggregateId(Input.Id,
                                       _TargetEndpoint,
                                       _TargetId),
                TaskEntry =
                {
                  Id = _APId
                },
                AssignedTo = PolymorphicIds.From(_TargetId, _TargetEndpoint)
              }
            }.Create();
      }

      // This second pass emits the contact assignments, resolved through accounts and contacts,
      // with an id built from task and resolved id only.
      if (Include_TaskEntryAssignedToContact.IsEnabled())
        foreach (var Assigned_To_Contact_Ref in Input.Assigned_To_Contacts.EmptyIfNull())
        {
          // Ids are not deduplicated in this pass, so a contact listed twice produces one frame
          // per occurrence.
          var _contact = GetContactOrAccountId(Accounts, Contacts, Assigned_To_Contact_Ref.Id);

          yield return new Frame<TaskEntryAssignedToEntityPacket>
          {
            // Original
            Original =
            {
              Id = Frame.AggregateId(Input.Id, _contact),
              TaskEntry =
              {
                Id = _APId
              },
              AssignedTo = PolymorphicIds.FromContact(_contact)
            }
          }.Create();
        }
    }

    /// <summary>
    /// The cache's SafeValues are wrapped as an async sequence for the base class to iterate.
    /// </summary>
    protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token) => Cache.SafeValues.ToAsyncEnumerable();
  }
}
