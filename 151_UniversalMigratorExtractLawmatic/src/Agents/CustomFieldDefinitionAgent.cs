/*
 * Turns each cached custom field definition record into a definition packet, plus one preset
 * packet per list option, for the agent pipeline. GetItemsAsync yields records straight from the
 * cache. For each record, GetFieldType and GetParentType map its field, lookup and owner types
 * onto packet kind strings or table names. The include settings then decide which packets are
 * produced. Each preset carries the definition's id so it can be linked back to that definition.
 */
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

using JsonType = UniversalMigrator.Connectivity.Lawmatics.JsonType;
using CustomFieldDefinitionJsonFieldType = UniversalMigrator.Connectivity.Lawmatics.CustomFieldDefinitionJsonFieldType;

using UniversalMigrator.Common.Lawmatics.Agents;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionJson, Include_Any>
{
    /// <summary>
    /// The two definition includes decide whether the definition packet is emitted, and the two
    /// preset includes below decide whether its list options are.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
        { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
        { protected get; init; }

    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
        { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
        { protected get; init; }

    /// <summary>
    /// Source of the records enumerated by GetItemsAsync.
    /// </summary>
    public required CustomFieldDefinitionApiCache Cache
        { protected get; init; }

    #region Kind

    /// <summary>
    /// Maps the field type to a packet kind string, except that list and lookup fields map to a
    /// table name instead. For example, a Lookup with LookupType Contact yields the ContactPacket
    /// table name. A Lookup with any other or a null LookupType falls back to the preset table, as
    /// List does. A null or unmatched FieldType yields Unknown.
    /// </summary>
    private static string GetFieldType(CustomFieldDefinitionJsonFieldType? FieldType, JsonType? LookupType)
    {
        return FieldType switch
        {
            CustomFieldDefinitionJsonFieldType.Checkbox => CustomFieldDefinitionPacketKind.CheckBox,
            CustomFieldDefinitionJsonFieldType.Money => CustomFieldDefinitionPacketKind.Money,
            CustomFieldDefinitionJsonFieldType.Date => CustomFieldDefinitionPacketKind.Date,
            CustomFieldDefinitionJsonFieldType.DateTime => CustomFieldDefinitionPacketKind.DateTime,
            CustomFieldDefinitionJsonFieldType.Integer => CustomFieldDefinitionPacketKind.Integer,
            CustomFieldDefinitionJsonFieldType.List => MigrationDbContextTables.CustomFieldPresetPacket,
            CustomFieldDefinitionJsonFieldType.MultiCheckbox => CustomFieldDefinitionPacketKind.CheckBoxList,
            CustomFieldDefinitionJsonFieldType.ShortText => CustomFieldDefinitionPacketKind.TextLine,
            CustomFieldDefinitionJsonFieldType.Text => CustomFieldDefinitionPacketKind.TextArea,
            CustomFieldDefinitionJsonFieldType.Time => CustomFieldDefinitionPacketKind.Time,

            CustomFieldDefinitionJsonFieldType.Lookup =>
                LookupType switch
                {
                    JsonType.Matter => MigrationDbContextTables.MatterPacket,
                    JsonType.Contact => MigrationDbContextTables.ContactPacket,
                    JsonType.User => MigrationDbContextTables.UserPacket,

                    _ => MigrationDbContextTables.CustomFieldPresetPacket,
                },

            _ => CustomFieldDefinitionPacketKind.Unknown,
        };
    }

    /// <summary>
    /// Maps the owning record type to the table its definitions belong to, with Lead, Contact and
    /// Company all collapsing to the contact table. Any other value, null included, throws
    /// NullReferenceException, which ends conversion of that record before anything is yielded.
    /// </summary>
    private static string GetParentType(JsonType? Input)
    {
        return Input switch
        {
            JsonType.Lead => MigrationDbContextTables.ContactPacket,
            JsonType.Contact => MigrationDbContextTables.ContactPacket,
            JsonType.Company => MigrationDbContextTables.ContactPacket,
            JsonType.Matter => MigrationDbContextTables.MatterPacket,
            JsonType.Practice_Area => MigrationDbContextTables.PracticeAreaPacket,

            _ => throw new NullReferenceException(),
        };
    }

    #endregion

    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (CustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext)
    {
        {
            string? kind = GetFieldType(Input.Attributes?.Field_Type, Input.Attributes?.Lookup_Type);
            string? parentType = GetParentType(Input.Attributes?.Type);

            // For practice-area parents, besides the parent checks, the matter definition include
            // is consulted through IsEnabled alone.
            if ((Include_ContactCustomFieldDefinition.Includes_Parent(parentType)
                || Include_MatterCustomFieldDefinition.Includes_Parent(parentType))
                || (Include_MatterCustomFieldDefinition.IsEnabled() && parentType == MigrationDbContextTables.PracticeAreaPacket)
                )
            {
                Frame<CustomFieldDefinitionPacket> packet = new();

                packet.Original.Id = GetId(Input);
                packet.Original.Kind = (kind);

                // A missing name throws here, so no packet is emitted without a subject.
                packet.Original.Subject = Input.Attributes?.Name ?? throw new NullReferenceException();

                // Required is true only for the Required visibility. Hidden maps to Default
                // visibility, and every other value, including missing attributes, maps to
                // VisibleFinished.
                packet.Original.Required = Input.Attributes?.Visibility == CustomFieldDefinitionJsonVisibility.Required;
                packet.Original.Visibility = Input.Attributes is not null && Input.Attributes.Visibility == CustomFieldDefinitionJsonVisibility.Hidden
                    ? CustomFieldDefinitionPacketVisibility.Default : CustomFieldDefinitionPacketVisibility.VisibleFinished;

                packet.Original.Parent.Type = (parentType);

                packet.Source.Content = (Serialize(Input));
                packet.Source.View_Url = GetViewUri(Input);

                // Unlike the preset packets below, the definition packet also carries metadata
                // from the source record through WithMeta.
                yield return packet.WithMeta(Input).Create();
            }
        }

        // Options are processed whether or not the definition packet was emitted above, and their
        // output is decided by the preset includes alone.
        if (Input.Attributes?.List_Options is not null)
        {
            foreach (CustomFieldPicklistOptionJson options in Input.Attributes.List_Options.EmptyIfNull())
            {
                // This is recomputed per option from the same record, so it gives the same value
                // on every iteration.
                string? parentType = GetParentType(Input.Attributes?.Type);

                if ((Include_ContactCustomFieldPreset.Includes_Parent(parentType)
                    || Include_MatterCustomFieldPreset.Includes_Parent(parentType))
                    || (Include_MatterCustomFieldPreset.IsEnabled() && parentType == MigrationDbContextTables.PracticeAreaPacket)
                    )
                {
                    Frame<CustomFieldPresetPacket> packet = new();

                    // An option lacking an id or a name throws, which stops the enumeration before
                    // any remaining options are converted.
                    packet.Original.Id = (options.Id ?? throw new NullReferenceException());
                    packet.Original.Subject = options.Name ?? throw new NullReferenceException();

                    // Links the preset to its definition through the same id the definition packet
                    // received.
                    packet.Original.CustomFieldDefinition.Id = GetId(Input);

                    packet.Source.Content = (Serialize(options));
                    packet.Source.View_Url = GetViewUri(options);

                    yield return packet.Create();
                }
            }
        }
    }

    /// <summary>
    /// Records are enumerated directly from the cache.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync
        (CancellationToken Token)
        => Cache;
}
