/*
 * Turns each Lawmatics task record read from a cache into migrator packets: the task itself, its
 * link to a related contact or matter, and one packet per assigned user. GetItemsAsync hands back
 * the injected TaskApiCache as the item stream, and ConvertItemAsync yields frames lazily for each
 * item. Each output kind has its own include setting, so turning off one kind leaves the others
 * unaffected. Link packets point at the task by its id and take a composite id built from the task
 * id and the other side's id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    /// <summary>
    /// Enumerating this cache is the agent's only source of task records.
    /// </summary>
    public required TaskApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync( TaskEntryJson Input, QueryExtractorInputContext InputContext )
    {
        var          Id = GetId( Input );
        if ( Include_TaskEntry.IsEnabled() )
        {
            // A missing Attributes object or Done value counts as not done, so such tasks are
            // emitted as Open.
            var      Stage = Input.Attributes?.Done ?? false ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Open;
            // Medium becomes Normal, and a null or unlisted priority also falls back to Normal
            // instead of failing.
            var      Priority = Input.Attributes?.Priority switch
                      {
                          TaskJsonPriority.Low    => TaskEntryPacketPriority.Low
                        , TaskJsonPriority.Medium => TaskEntryPacketPriority.Normal
                        , TaskJsonPriority.High   => TaskEntryPacketPriority.High
                        , _                       => TaskEntryPacketPriority.Normal
                      };

            // A missing name becomes Undefined.String, and the whole input is serialized into
            // Source together with its view link.
            yield return new Frame<TaskEntryPacket>
                         {
                            Original =
                            {
                                Id                         = Id
                              , Stage                      = Stage
                              , Subject                    = Input.Attributes?.Name ?? Undefined.String
                              , Description                = TextMember.FromText( Input.Attributes?.Description )
                              , Due                        =
                                {
                                    At                       = Input.Attributes?.Due_Date
                                }
                              , Priority                   = Priority
                            }
                          , Source                       =
                            {
                                Content                    = Serialize( Input )
                              , View_Url                   = GetViewUri( Input )
                            }
                         }.WithMeta( Input ).Create();
        }

        // This link does not depend on the task include, so it can be emitted even when the task
        // packet itself is turned off.
        if ( Input.Relationships?.Taskable?.Data is { } TaskableRef )
        {
            var      (TaskableId, TaskablePolymorphicKind) = GetParentId( TaskableRef );
            // The link is emitted when either the contact or the matter include accepts the
            // parent's kind, e.g. a matter parent passes only if one of them includes that kind.
            if ( Include_TaskEntryRelatedContact.Includes_Child( TaskablePolymorphicKind ) || Include_TaskEntryRelatedMatter.Includes_Child( TaskablePolymorphicKind ) )
            {
                yield return new Frame<TaskEntryRelatedEntityPacket>
                             {
                                Original =
                                {
                                    Id                         = Frame.AggregateId(Id, TaskableId)
                                  , TaskEntry                  = {Id = Id}
                                  , RelatedTo                  = PolymorphicIds.From( TaskableId, TaskablePolymorphicKind )
                                }
                             }.Create();
            }
        }

        if ( Include_TaskEntryAssignedToUser.IsEnabled() )
        {
            // A null Relationships, Users or Data gives an empty loop, so a task with no assignees
            // yields no assignment packets.
            foreach ( var User in Input.Relationships?.Users?.Data.EmptyIfNull() ?? [] )
            {
                var UserId = GetId( User );
                yield return new Frame<TaskEntryAssignedToEntityPacket>
                             {
                                Original =
                                {
                                    Id           = Frame.AggregateId( Id, UserId )
                                  , TaskEntry    = {Id = Id}
                                  , AssignedTo   = PolymorphicIds.FromUser( UserId )
                                }
                             }.Create();
            }
        }
    }

    protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync( CancellationToken Token )
        => Cache;
}
