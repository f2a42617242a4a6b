/*
 * Turns one matter record into an async stream of migration packets: the matter itself, its
 * rate-class assignment, its user participants, and its custom field values. Each of these four
 * groups is gated by its own include flag, so any group can be switched off without affecting the
 * others. All packets are built from one shared matter id and the matter schema name, which link
 * them back to the matter. Packets are yielded in that fixed group order, and the referenced ids
 * are filtered by table type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Tornedex.Caching;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Query agent that maps each matter JSON item to packets; the four include properties and the
/// definition cache must all be set at initialization.
/// </summary>
internal class MatterAgent
    : QueryAgent<MatterJson, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    /// <summary>
    /// Cached matter custom field definitions; their Values feed the dynamic custom field pass at
    /// the end of ConvertItemAsync.
    /// </summary>
    public required MatterCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A null Id becomes an empty string. The matter's Id, the rate assignment's Id, and the
        // prefix of every aggregate id below all use this value.
        var output_matter_id = Input.Id ?? string.Empty;
        var output_matter_schema_name = MigrationDbContextTables.MatterPacket;

        if (Include_Matter.IsEnabled())
        {
            // Stays empty unless the client's type maps to the contact table, so a client of any
            // other type gives a matter with an empty client contact id.
            var client_contact_id = string.Empty;

            if (GetTableType(Input.Client_Type) == MigrationDbContextTables.ContactPacket)
            {
                client_contact_id = Input.Client_Id ?? string.Empty;
            }

            // A null or unparseable status text falls back to the enum's default value.
            var status = PacketStatuses.Parse(Input.StatusCode_Text) ?? default;
            var matter_date_open = Input.CreatedAt;
            var matter_date_closed = Input.ClosedAt;

            if (status is PacketStatus.Closed)
            {
                // If the matter is closed, set the closed date to the updated date if the close date hasn't been given to us.

                matter_date_closed ??= Input.ModifiedAt;
            }

            // Source keeps the serialized input and its view URL next to the mapped fields;
            // WithMeta copies metadata from the input before Create builds the packet.
            var output_matter = new Frame<MatterPacket>
            {
                Original =
                {
                    Status = status,
                    Id = output_matter_id,
                    ReferenceCode = Input.ReferenceCode ?? string.Empty,

                    Subject = Input.Subject ?? string.Empty,

                    Date_Closed = matter_date_closed,
                    Date_Opened = matter_date_open,

                    ClientContact =
                    {
                        Id = client_contact_id
                    },

                    MatterStage =
                    {
                        Id = $"{Input.StatusCode_Id}"
                    },

                    PracticeArea =
                    {
                        Id = Input.PracticeArea_Id ?? string.Empty,
                    }
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();

            yield return output_matter;
        }

        // Handle one-to-one relationships.

        if (Include_RateClassAssignedToMatter.IsEnabled())
        {
            // Keyed by the matter id itself, so there is one assignment per matter. It is yielded
            // even when the matter packet group is disabled.
            var output_rate = new Frame<RateClassAssignedToEntityPacket>
            {
                Original =
                {
                    Id = output_matter_id,

                    RateClass =
                    {
                        Id = Input.RateClass_Id ?? string.Empty,
                    },

                    AssignedTo = PolymorphicIds.From(output_matter_id, output_matter_schema_name),
                }
            }.CreateIfValid();

            yield return output_rate;
        }

        // Handle one-to-many relationships.

        if (Include_MatterParticipatingUser.IsEnabled())
        {
            (string Role, string? Id, string? Type)[] users =
            [
                new(CustomFieldDefinitionPacketNames.ResponsibleAttorney,  Input.ResponsibleAttorney_Id,  Input.ResponsibleAttorney_Type),
                new(CustomFieldDefinitionPacketNames.OriginatingAttorney,  Input.OriginatingAttorney_Id,  Input.OriginatingAttorney_Type),
            ];

            // Only user-typed references become participants; for example, a responsible attorney
            // whose type maps to contacts produces nothing.
            foreach (var (role, id, type) in users)
            {
                if (GetTableType(type) != MigrationDbContextTables.UserPacket)
                    continue;

                // Combining the matter id with the role gives each matter one participant id per
                // role, so the two attorneys never collide.
                var output_user = new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(output_matter_id, role),

                        Matter =
                        {
                            Id = output_matter_id
                        },

                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = id ?? string.Empty,

                            Role = role
                        }
                    }
                }.CreateIfValid();

                yield return output_user;
            }
        }

        // Handle custom field values.

        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            (string Key, string? Id, string? Type)[] customFields =
            [
                new(CustomFieldDefinitionPacketNames.BillingRecipient, Input.BillingRecipient_Id, Input.BillingRecipient_Type),
                new(CustomFieldDefinitionPacketNames.InsuredParty,     Input.InsuredParty_Id,     Input.InsuredParty_Type),
                new(CustomFieldDefinitionPacketNames.Judge,            Input.Judge_Id,            Input.Judge_Type),
                new(CustomFieldDefinitionPacketNames.ResponsibleParty, Input.ResponsibleParty_Id, Input.ResponsibleParty_Type),
            ];

            // Only references whose type maps to the contact table are stored; any other type is
            // skipped.
            foreach (var (key, id, type) in customFields)
            {
                if (GetTableType(type) != MigrationDbContextTables.ContactPacket)
                    continue;

                // The value holds the referenced contact's id. The definition id combines the
                // schema name with the key, so all matters share one definition per key.
                var output_customFieldValue = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(output_matter_id, key),
                        Value = id ?? string.Empty,

                        Parent = PolymorphicIds.From(output_matter_id, output_matter_schema_name),

                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(output_matter_schema_name, key),
                        }
                    }
                }.CreateIfValid();

                yield return output_customFieldValue;
            }

            // After the fixed reference fields, values for every cached definition are produced
            // from the same input and yielded in the order they arrive.
            await foreach (var output_customFieldValue in CreateCustomFieldValuesAsync(Include_MatterCustomFieldValue.IsEnabled(), output_matter_schema_name, output_matter_id, CustomFieldDefinitions.Values, Input).DefaultAwait())
            {
                yield return output_customFieldValue;
            }
        }
    }
}
