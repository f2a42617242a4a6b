/*
 * Turns each matter record read from the cache into a stream of migration packets: the matter
 * itself, its client and company participants, its staff participants by role, its custom field
 * values, and its office link. Each of these five groups is emitted only when its matching Include
 * flag is enabled, and groups are yielded in that fixed order per matter. The matter id built at
 * the start is shared by every packet, so each one points back to the same matter.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

/// <summary>
/// Holds one required flag per packet group, plus the cache that GetItemsAsync returns as the
/// source of matters.
/// </summary>
internal class MatterAgent : Agent<MatterJson, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

    /// <summary>
    /// Returned directly by GetItemsAsync, so the order and content of matters come from this
    /// cache.
    /// </summary>
    public required MatterApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the matter's own Id, the Matter reference, the custom field
        // Parent and the office Participant.
        string matter_id = GetMatterId(Input.Id);
        string matter_ptype = MigrationDbContextTables.MatterPacket;

        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // The billing contact is tried first; only when it yields a blank id does the fallback
            // below run.
            string? client_id = GetLeadPersonCompanyId(Input.Billing_Contact?.Id);

            if (client_id.IsBlank())
            {
                // Fallback candidates are client ids followed by company ids, with blanks removed
                // before Coalesce picks from the list.
                client_id = new[] { Input.Clients.EmptyIfNull().Select(x => GetLeadPersonCompanyId(x.Id)), Input.Companies.EmptyIfNull().Select(x => GetLeadPersonCompanyId(x.Id)), }.SelectMany()
                    .WhereIsNotBlank().ToList().Coalesce();
            }

            // Only Open maps to Active; every other status becomes Closed.
            var status = Input.Status == MatterJsonStatus.Open ? PacketStatus.Active : PacketStatus.Closed;

            Frame<MatterPacket> item = new()
            {
                Original =
                {
                    Status = status,
                    Id = matter_id,
                    ReferenceCode = Input.Case_Number.Coalesce(),
                    Subject = Input.Name.Coalesce(),
                    Description = Input.Description.Coalesce(),
                    Date_Closed = Input.Closed_Date,
                    Date_Opened = Input.Opened_Date,
                    ClientContact = { Id = client_id, },
                    MatterStage = { Id = GetMatterStageId(Input.Case_Stage), },
                    PracticeArea = { Id = GetPracticeAreaId(Input.Practice_Area), },
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            };

            // The matter packet alone is given the input metadata before creation.
            yield return item.WithMeta(Input).Create();
        }

        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
        {
            // Clients and companies are merged and de-duplicated, so an id in both lists yields
            // one participant, and all get the Client role.
            List<string> work = new[]
            {
                Input.Clients.EmptyIfNull().Select(x => GetLeadPersonCompanyId(x.Id)), Input.Companies.EmptyIfNull().Select(x => GetLeadPersonCompanyId(x.Id)),
            }.SelectMany().Distinct().WhereIsNotBlank().ToList();

            foreach (string contact_id in work)
            {
                var item = new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId($"{Input.Id}", nameof(MatterParticipatingEntityPacket), contact_id),
                        Matter = { Id = matter_id, },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = contact_id,
                            Role = CustomFieldDefinitionPacketNames.Client,
                        },
                    },
                };

                yield return item.Create();
            }
        }

        // All three groups share one flag. Staff flagged both originating and lead appear in the
        // first two groups, while staff with neither flag fall into the billing group, so each
        // staff member lands in at least one group.
        var staff_parsers = new[]
        {
            (
                FlagOptions.IsEnabled(Include_MatterParticipatingUser),
                Input.Staff.EmptyIfNull().Where(x => x.Originating_Lawyer).Select(x => GetUserId(x.Id)).Distinct().ToList(),
                MigrationDbContextTables.UserPacket,
                CustomFieldDefinitionPacketNames.OriginatingAttorney
            ),
            (
                FlagOptions.IsEnabled(Include_MatterParticipatingUser),
                Input.Staff.EmptyIfNull().Where(x => x.Lead_Lawyer).Select(x => GetUserId(x.Id)).Distinct().ToList(),
                MigrationDbContextTables.UserPacket,
                CustomFieldDefinitionPacketNames.ResponsibleAttorney
            ),
            (
                FlagOptions.IsEnabled(Include_MatterParticipatingUser),
                Input.Staff.EmptyIfNull().Where(x => !x.Lead_Lawyer && !x.Originating_Lawyer).Select(x => GetUserId(x.Id)).Distinct().ToList(),
                MigrationDbContextTables.UserPacket,
                CustomFieldDefinitionPacketNames.BillingAttorney
            ),
        };

        // Each tuple is skipped as a whole when its flag is off.
        foreach ((bool work, List<string>? contact_ids, string? contact_ptype, string? role) in staff_parsers)
        {
            if (!work) continue;

            foreach (string contact_id in contact_ids ?? [])
            {
                var item = new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matter_id, contact_ptype, contact_id, role),
                        Matter = { Id = matter_id, },
                        Participant =
                        {
                            Type = contact_ptype,
                            Id = contact_id,
                            Role = role,
                        },
                    },
                };

                // Unlike the client rows above, staff rows go through CreateIfValid.
                yield return item.CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
        {
            // Values produced by the shared custom field helper are yielded before the static
            // fields below.
            await foreach (object item in GetCustomFieldValuePacketsAsync(matter_id, matter_ptype, Input).DefaultAwait())
            {
                yield return item;
            }

            // Static fields are a fixed name and value list; adding a pair here adds one packet
            // per matter.
            var field_parsers = new (string name, string? value)[]
            {
                (CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldValuePacket.StringValue(Input.Sol_Date)),
            };

            foreach ((string name, string? value) in field_parsers)
            {
                var item = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matter_id, name),
                        Value = value,
                        Parent = PolymorphicIds.From(matter_id, matter_ptype),
                        CustomFieldDefinition =
                        {
                            Id = GetStaticCustomFieldDefinitionId(matter_ptype, name),
                        },
                    },
                };

                yield return item.CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_OfficeParticipatingMatter))
        {
            // Office may be absent, so the id is derived from a possibly null value and the packet
            // relies on CreateIfValid.
            string office_id = GetLocationId(Input.Office?.Id);

            var item = new Frame<OfficeParticipatingEntityPacket>
            {
                Original =
                {
                    Id = matter_id,
                    Office = { Id = office_id, },
                    Participant =
                    {
                        Type = matter_ptype,
                        Id = matter_id,
                    },
                },
            };

            yield return item.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
