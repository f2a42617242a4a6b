/*
 * Turns task records read from the source API into migration packets, one record at a time.
 * GetItemsAsync hands back the Cache query as the item stream, and ConvertItemAsync turns each
 * record into zero or more created frames. The record's subtype picks the branch. A Task yields a
 * task entry, its related-entity links and an assigned-to link, while a Call or an Email yields a
 * communication, its related-entity links and its participant links. Each main packet is gated by
 * an include setting, and each link is gated by include checks on the parent type that TableNames
 * resolves.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Advologix.Agents;
using Strings = UniversalMigrator.Extract.Advologix.Agents.TaskEntryAgent_Text;

namespace UniversalMigrator.Extract.Advologix.Agents;

/// <summary>
/// Every property is required and init-only, so all of them are set when the agent is built and
/// only read inside the conversion.
/// </summary>
internal class TaskEntryAgent : Agent<TaskJson, Include_Any>
{
   #region Properties (11)

   /// <summary>
   /// Gates only the task entry packet itself, not the task links.
   /// </summary>
   public required Include_TaskEntry Include_TaskEntry { protected get; init; }

   public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

   /// <summary>
   /// The assigned-to link is emitted when this setting or Include_TaskEntryAssignedToContact
   /// admits the owner's resolved type.
   /// </summary>
   public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

   public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }

   public required Include_Communication Include_Communication { protected get; init; }

   /// <summary>
   /// A communication related-entity link is emitted when this setting or
   /// Include_CommunicationRelatedMatter admits the reference type.
   /// </summary>
   public required Include_CommunicationRelatedContact Include_CommunicationRelatedContact { protected get; init; }

   public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

   /// <summary>
   /// A participant link is emitted when this setting or Include_CommunicationParticipatingContact
   /// admits the participant's resolved type.
   /// </summary>
   public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

   public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }

   /// <summary>
   /// Returned unchanged as the item stream, so any filtering of records happens inside this query.
   /// </summary>
   public required TaskEntryApiQuery Cache { protected get; init; }

   /// <summary>
   /// Resolves a raw reference id to an (id, type) pair that names the parent record and its table.
   /// </summary>
   public required TableNameResolver TableNames { protected get; init; }

   #endregion Properties

   #region Methods (2)

   /// <summary>
   /// Yields packets lazily in a fixed order: main packet, then related links, then assigned-to or
   /// participant links.
   /// </summary>
   protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
   {
      // A null Id becomes an empty string. This value keys the task entry or communication and is
      // the parent key of every link built below.
      string tariff = Input.Id ?? string.Empty;

      // Computed once and shared by the task entry and communication packets.
      PacketStatus status = GetPacketStatus(Input);

      TaskJsonBaseTaskSubType subtype = Input.TaskSubType;

      // Serialized once and attached as Source content to the task entry, its related links and
      // the communication packet.
      string content = Serialize(Input);

      // At most one of these flags is true, so the task and communication branches exclude each
      // other. A record with any other subtype yields nothing.
      bool create_task = subtype == TaskJsonBaseTaskSubType.Task;
      bool create_phone_call = subtype == TaskJsonBaseTaskSubType.Call;
      bool create_email = subtype == TaskJsonBaseTaskSubType.Email;
      bool create_communication = create_phone_call | create_email;

      (string Name, string Id, string Type)[] related_to_refs = new[]
      {
         (
            Strings.RelatedToRefs__WhoId,
            TableNames.GetParent(Input.WhoId)
         ),
         (
            Strings.RelatedToRefs__WhatId,
            TableNames.GetParent(Input.WhatId)
         )
      }
      .Select(x => (x.Item1, x.Item2.Item1, x.Item2.Item2))
      .Where(x => x.Item2.IsNotBlank() && x.Item3.IsNotBlank())
      .ToArray();

      // The link loops below are not nested under the task entry check, so links can still be
      // emitted when the task entry packet is disabled.
      if (create_task)
      {
         if (Include_TaskEntry.IsEnabled(false))
         {
            // A task whose status text equals the not-started value, or that has a completion
            // time, is marked Complete. Every other task is marked Incomplete.
            TaskEntryPacketStage packet_stage = Input.Status.AsText().Equals(Strings.Status__NotStarted)
               || Input.CompletedDateTime.HasValue
               ? TaskEntryPacketStage.Complete
               : TaskEntryPacketStage.Incomplete;

            // Converts the source priority into the packet's priority value.
            TaskEntryPacketPriority packet_priority = TaskEntryPacketPriorities.Parse(Input.Priority);

            // The main packet carries the record's metadata and is created with Create, while the
            // link packets use CreateIfValid.
            yield return new Frame<TaskEntryPacket>()
            {
               Original =
               {
                  Status = status,
                  Id = tariff,
                  Stage = packet_stage,
                  Subject = Input.Subject ?? string.Empty,
                  Description = TextMember.FromText(Input.Description),
                  Completed =
                  {
                     At = Input.CompletedDateTime
                  },
                  Due =
                  {
                     At = Input.ActivityDate
                  },
                  Priority = packet_priority
               },
               Source =
               {
                  Content = content
               }
            }
            .WithMeta(Input)
            .Create();
         }

         // related_to_refs holds WhoId and WhatId after TableNames resolves them, with any pair
         // dropped if its id or type is blank, so a task gets zero to two links.
         foreach ((string name, string id, string type) in related_to_refs)
         {
            if (!Include_TaskEntryRelatedMatter.Includes_Child(type))
            {
               continue;
            }

            // AggregateId combines the task id with the reference name, so a task linked through
            // both WhoId and WhatId gets two distinct link ids.
            yield return new Frame<TaskEntryRelatedEntityPacket>()
            {
               Original =
               {
                  Id = Frame.AggregateId(tariff, name),
                  TaskEntry =
                  {
                     Id = tariff
                  },
                  RelatedTo = PolymorphicIds.From(id, type)
               },
               Source =
               {
                  Content = content
               }
            }
            .CreateIfValid();
         }

         // Without an owner, no assigned-to link is emitted.
         string? owner_id = Input.OwnerId;

         if (owner_id != null)
         {
            (string assigned_id, string assigned_type) = TableNames.GetParent(owner_id);

            if (Include_TaskEntryAssignedToContact.Includes_Child(assigned_type) || Include_TaskEntryAssignedToUser.Includes_Child(assigned_type))
            {
               // The link reuses the task's id as its own key, so each task has at most one
               // assigned-to link.
               yield return new Frame<TaskEntryAssignedToEntityPacket>()
               {
                  Original =
                  {
                     Id = tariff,
                     TaskEntry =
                     {
                        Id = tariff
                     },
                     AssignedTo = PolymorphicIds.From(assigned_id, assigned_type)
                  }
               }
               .CreateIfValid();
            }
         }
      }

      if (create_communication)
      {
         if (Include_Communication.IsEnabled(false))
         {
            // For example, an Email record gets the Email kind and a Call gets PhoneCall. The
            // empty fallback is only a default, because this branch needs one of the two.
            string kind = create_email
               ? CommunicationPacketKind.Email
               : create_phone_call
               ? CommunicationPacketKind.PhoneCall
               : string.Empty;

            // The completion time serves as the communication's start date, and the description
            // becomes the body text, with null turned into an empty string.
            yield return new Frame<CommunicationPacket>()
            {
               Original =
               {
                  Status = status,
                  Id = tariff,
                  Subject = Input.Subject ?? string.Empty,
                  Body =
                  {
                     Text = Input.Description ?? string.Empty
                  },
                  Date =
                  {
                     From = Input.CompletedDateTime
                  },
                  Kind = kind
               },
               Source =
               {
                  Content = content
               }
            }
            .WithMeta(Input)
            .Create();
         }

         // Reuses the same filtered references as the task branch, but with the communication
         // include settings.
         foreach ((string name, string id, string type) in related_to_refs)
         {
            if (!(Include_CommunicationRelatedContact.Includes_Child(type) || Include_CommunicationRelatedMatter.Includes_Child(type)))
            {
               continue;
            }

            yield return new Frame<CommunicationRelatedEntityPacket>()
            {
               Original =
               {
                  Id = Frame.AggregateId(tariff, name),
                  Communication =
                  {
                     Id = tariff
                  },
                  RelatedTo = PolymorphicIds.From(id, type)
               }
            }
            .CreateIfValid();
         }

         (string Name, string, CommunicationParticipatingPacketRole)[]
         role_refs = new[]
         {
            (
               Strings.RelatedToRefs__WhoId,
               Input.OwnerId,
               CommunicationParticipatingPacketRole.From
            ),
            (
               Strings.RelatedToRefs__WhatId,
               Input.WhoId,
               CommunicationParticipatingPacketRole.To
            )
         };

         // The owner is recorded as From and WhoId as To. The ids are built from the same
         // two reference names as the related links, but they belong to a different packet type.
         foreach ((string, string, CommunicationParticipatingPacketRole)
         tuple in role_refs)
         {
            (string name, string reference_id, CommunicationParticipatingPacketRole role) =
               tuple;

            (string Id, string Type) = TableNames.GetParent(reference_id);

            // The reference is resolved here rather than filtered beforehand, so the include
            // checks alone decide whether a participant link is emitted.
            if (!(Include_CommunicationParticipatingUser.Includes_Child(Type) || Include_CommunicationParticipatingContact.Includes_Child(Type)))
            {
               continue;
            }

            // Created with Create rather than CreateIfValid, and with no Source content attached.
            yield return new Frame<CommunicationParticipatingEntityPacket>()
            {
               Original =
               {
                  Id = Frame.AggregateId(tariff, name),
                  Role = role,
                  Communication =
                  {
                     Id = tariff,
                  },
                  Participant =
                  {
                     Type = Type,
                     Id = Id
                  }
               }
            }
            .Create();
         }
      }
   }

   /// <summary>
   /// Hands the cached query to the base agent, which supplies each record to ConvertItemAsync.
   /// </summary>
   protected override IAsyncEnumerable<TaskJson> GetItemsAsync(CancellationToken Token) => Cache;

   #endregion Methods
}
