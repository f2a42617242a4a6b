/*
 * Converts three kinds of ObleLin source rows into migration packets. Each agent overrides
 * ConvertItemAsync, derives a string id from the input row, and yields one created frame for each
 * include flag that is enabled. When a flag is off, nothing is yielded for that packet type.
 * Timestamps pass through WithTimeZone with TargetTimeZone.Value before they go into a packet.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Data;
using UniversalMigrator.Extract.ObleLin.Extensions;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Extract.ObleLin.Queries;
using UniversalMigrator.Extract.ObleLin.Queries.Concierge;
using UniversalMigrator.Extract.ObleLin.Queries.System;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.FlagOptions;
using static UniversalMigrator.Extract.ObleLin.Agents.CacheEntries;

namespace UniversalMigrator.Extract.ObleLin.Agents
{
    internal class ActivityTagCategoryAgent : Agent<ActivityTagCategory, Include_Any>
    {
        /// <summary>
        /// Gates output: when this flag is not enabled, the agent yields nothing for the row.
        /// </summary>
        public required Include_ActivityTagCategory Include_ActivityTagCategory { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTagCategory Input, QueryExtractorInputContext InputContext)
        {
            // generated:begin[ObleLin.Agents.ActivityTagCategory]
            string id = $"{Input.Id}";
            // A row with any InactiveDate becomes Deleted, and one with a null InactiveDate
            // becomes Active. For example, a category with an inactive date set is yielded as
            // Deleted, and its Deleted.At holds that same date in the target time zone.
            PacketStatus status = Input.InactiveDate != null ? PacketStatus.Deleted : PacketStatus.Active;
            if (Include_ActivityTagCategory.IsEnabled())
            {
                Frame<ActivityTagCategoryPacket> original_frame = new()
                {
                    Original =
                    {
                        Status = status,
                        Id = id,
                        Description = Input.Description,
                        Deleted = { At = Input.InactiveDate.WithTimeZone(TargetTimeZone.Value) },
                    },
                };

                // Only this agent runs the frame through WithMeta with the user login cache and
                // time zone before Create. The other agents call Create directly.
                yield return original_frame.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
            }
            // generated:end
        }
    }
    /// <summary>
    /// Maps task-code rows to ActivityTag packets that point back to an ActivityTagCategory.
    /// </summary>
    internal class ActivityTagTaskCodeAgent : Agent<ActivityTagTaskCode, Include_Any>
    {
        public required Include_ActivityTag Include_ActivityTag { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTagTaskCode Input, QueryExtractorInputContext InputContext)
        {
            // generated:begin[ObleLin.Agents.ActivityTagTaskCode]
            string id = GetActivityTagTaskCodeId(Input.Id);
            // The id comes from GetActivityTagTaskCodeId, while the category reference below
            // formats the raw CategoryId with the same interpolation ActivityTagCategoryAgent uses
            // for its own id, so the two string forms match.
            if (Include_ActivityTag.IsEnabled())
            {
                Frame<ActivityTagPacket> original = new()
                {
                    Original =
                    {
                        Id = id,
                        ReferenceCode = Input.ReferenceCode,
                        Description = Input.Description,
                        ActivityTagCategory = { Id = $"{Input.CategoryId}" },
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
                    },
                };

                yield return original.Create();
            }
            // generated:end
        }
    }
    /// <summary>
    /// Maps one template row to a time template packet, an expense template packet, or both.
    /// </summary>
    internal class ActivityTemplateAgent : Agent<ActivityTemplate, Include_Any>
    {
        public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
        public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTemplate Input, QueryExtractorInputContext InputContext)
        {
            // generated:begin[ObleLin.Agents.ActivityTemplate]
            string id = GetTypeOfWorkTemplateId(Input.Id);

            // The two flags are checked independently. If both are enabled, one input yields two
            // packets of different types that share the same id and field values.
            if (Include_TimeActivityTemplate.IsEnabled())
            {
                Frame<TimeActivityTemplatePacket> original = new()
                {
                    Original =
                    {
                        Id = id,
                        ReferenceCode = Input.ReferenceCode,
                        Description = Input.Description,
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
                    },
                };

                yield return original.Create();
            }
            // This block copies the same fields as the time template block, so a change to one
            // usually belongs in the other.
            if (Include_ExpenseActivityTemplate.IsEnabled())
            {
                Frame<ExpenseActivityTemplatePacket> original = new()
                {
                    Original =
                    {
                        Id = id,
                        ReferenceCode = Input.ReferenceCode,
                        Description = Input.Description,
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
                    },
                };

                yield return original.Create();
            }
            // generated:end
        }
    }
}
