/*
 * Turns matter records from the injected matter query into migration packets, handing them out one
 * by one as a lazy async stream. For each matter it can emit a matter packet, packets linking
 * users to the matter, and packets linking contacts to the matter. Each of these three outputs is
 * gated by its own include option. Every packet carries the same matter id, derived from the
 * record's id.
 */
using System.Data;
using Path = System.IO.Path;
using static UniversalMigrator.Agents.AgentString;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator;
using Framework.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Processing;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Abstractions;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Services;
using UniversalMigrator.Storage;
using Framework.BuildingBlocks.DddCqrs;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class MatterAgent : Agent<MatterJson, Include_Any>
{
    /// <summary>
    /// Required init-only settings: these must be supplied when the agent is built, and only this
    /// class and subclasses can read them.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required MatterApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        var MatterId = AgentHelpers.GetMatterId(Input.Id);

        if (FlagOptions.IsEnabled(Include_Matter, false))
        {
            // Open maps to Active and Close maps to Inactive; any other status value also falls
            // back to Active.
            var Status = Input.Status switch
            {
                MatterJsonStatus.Open => PacketStatus.Active,
                MatterJsonStatus.Close => PacketStatus.Inactive,
                _ => PacketStatus.Active
            };

            // Takes the first matter contact flagged as client. If none exists, or its contact is
            // missing, a null id is passed to GetContactId.
            var ClientContactId = AgentHelpers.GetContactId(Input.MatterContacts.EmptyIfNull() .Where(x => x.IsClient).Select(x => x.Contact?.Id).FirstOrDefault());

            // Source keeps the whole serialized input and its view URL next to the mapped fields,
            // and WithMeta attaches metadata taken from the same input.
            var Original_Xxx = new Frame<MatterPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = MatterId,
                    ReferenceCode = Input.Name ?? me(),
                    Subject = Input.Title ?? me(),
                    Date_Closed = Input.MatterDetail?.CloseDate,
                    Date_Opened = Input.CreatedDate,
                    ClientContact = { Id = ClientContactId },
                    PracticeArea = { Id = AgentHelpers.GetCaseTypeId(Input.MatterDetail?.CaseType?.Id) }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();

            yield return Original_Xxx;
        }

        if (FlagOptions.IsEnabled(Include_MatterParticipatingUser, false))
        {
            var MatterParticipatingEntityUsers = new List<(string? UserId, string? Role)>();

            // Collects (user id, role) pairs from assignees, attorneys and team members. For each
            // entry the role is built from its trimmed UserRole and a per-list fallback, and blank
            // candidates are dropped before Coalesce picks one.
            MatterParticipatingEntityUsers.Add(Input.MatterAssignees.EmptyIfNull().Select(x => (UserId: AgentHelpers.GetUserId(x.User?.Id), Role: new[] { x.UserRole.TrimSafe(), nd() }.WhereIsNotBlank().Coalesce())));
            MatterParticipatingEntityUsers.Add(Input.Attorneys.EmptyIfNull().Select(x => (UserId: AgentHelpers.GetUserId(x.User?.Id), Role: new[] { x.UserRole.TrimSafe(), ne() }.WhereIsNotBlank().Coalesce())));
            MatterParticipatingEntityUsers.Add(Input.TeamMembers.EmptyIfNull().Select(x => (UserId: AgentHelpers.GetUserId(x.User?.Id), Role: new[] { x.UserRole.TrimSafe(), nf() }.WhereIsNotBlank().Coalesce())));

            // Value tuples compare by value, so the same user with the same role in several lists
            // is kept once. The same user with different roles stays as separate entries.
            MatterParticipatingEntityUsers = MatterParticipatingEntityUsers.Distinct().ToList();

            foreach (var (UserId, Role) in MatterParticipatingEntityUsers)
            {
                var MatterParticipatingEntity = new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterId, Role, UserId),
                        Matter = { Id = MatterId },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = UserId,
                            Role = Role
                        }
                    }
                }.CreateIfValid();

                yield return MatterParticipatingEntity;
            }
        }

        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact, false))
        {
            // A lone client is already recorded as the matter's ClientContact, so clients get
            // participation packets only when there are two or more. For example, one client plus
            // two others yields two packets, while two clients plus one other yields three.
            var Include_Clients = Input.MatterContacts.EmptyIfNull().Count(x => x.IsClient) >= 2;

            var MatterParticipatingEntityContacts = new List<(string? ContactId, string? Role)>();

            // When the trimmed label is blank, a client falls back to the Client name as its role.
            MatterParticipatingEntityContacts.Add(Input.MatterContacts.EmptyIfNull().Where(x => !x.IsClient || Include_Clients).Select(x => (ContactId: AgentHelpers.GetContactId(x.Contact?.Id), Role: new[] { x.Label.TrimSafe(), x.IsClient ? CustomFieldDefinitionPacketNames.Client : me() }.WhereIsNotBlank().Coalesce())));

            MatterParticipatingEntityContacts = MatterParticipatingEntityContacts.Distinct().ToList();

            foreach (var (ContactId, Role) in MatterParticipatingEntityContacts)
            {
                var MatterParticipatingEntity = new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterId, Role, ContactId),
                        Matter = { Id = MatterId },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = ContactId,
                            Role = Role
                        }
                    }
                }.CreateIfValid();

                yield return MatterParticipatingEntity;
            }
        }
    }

    protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
    {
        // The injected matter query is itself the async source of items, so it is returned as is
        // without further filtering.
        return Cache;
    }
}
