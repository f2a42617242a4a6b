/*
 * Turns each legacy matter custom field definition into definition packets for matter records, and
 * into preset packets for picklist and value-code fields. GetItemsAsync supplies every cached
 * definition to ConvertItemAsync. ConvertItemAsync first drops any definition whose column has no
 * recorded usage. It then emits frames in a fixed order: the definition, an extra contact-kind
 * definition for contact fields, then the presets. The two include switches are checked
 * independently, so presets can still be emitted and point at a definition id even when definition
 * output is switched off.
 */
namespace UniversalMigrator.Extract.Needles.Agents;

internal class MatterCustomFieldDefinitionAgent : Agent<Legacy.CustomFieldDefinition, Include_Any>
{
    public required Include_MatterCustomFieldDefinition        Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldPreset            Include_MatterCustomFieldPreset     { protected get; init; }
    public required Legacy.CustomFieldDefinitionCache          Cache                               { protected get; init; }
    /// <summary>
    /// Usage lookup keyed by column. When a column's entry is empty, that definition and all of its
    /// presets are skipped.
    /// </summary>
    public required Legacy.MatterCustomColumnUsage             UsedColumns                         { protected get; init; }
    public required Legacy.PicklistItemCache_ByPicklistId      PicklistItems                       { protected get; init; }
    /// <summary>
    /// Every value code in this cache becomes a preset of each ValueCode-kind definition, whichever
    /// column that definition uses.
    /// </summary>
    public required Legacy.MatterValueCodeCache                MatterValueCodes                    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CustomFieldDefinition Input
                                                                     , QueryExtractorInputContext  InputContext)
    {
        // This check runs before either include switch, so an unused column produces no frames at
        // all, not even presets.
        if (UsedColumns.ByIds[Input.Column].IsEmpty())
        {
            yield break;
        }

        // Computed once and reused as the definition id, as the prefix of the contact and preset
        // aggregate ids, and as the presets' CustomFieldDefinition reference.
        string? customFieldDefinitionId = GetMatterCustomFieldDefinitionId(Input.Column);

        if (Include_MatterCustomFieldDefinition.IsEnabled(false))
        {
            string? kind = GetCustomFieldDefinitionPacketKind(Input.Kind, Input.MaxLength);

            string? recordType = MigrationDbContextTables.MatterPacket;

            yield return new Frame<CustomFieldDefinitionPacket>()
                       {
                               Original =
                                       {
                                               Id            = customFieldDefinitionId
                                             , Kind          = kind
                                             , ReferenceCode = Input.Column
                                             , Subject       = Input.Subject
                                             , Parent =
                                                       {
                                                               Type = recordType
                                                       }
                                       }
                       }.Create();

            // A Contact field is emitted twice. The second packet's id is the definition id
            // aggregated with ContactPacket, and its kind is ContactPacket. Its parent type is
            // still the matter table, because recordType is only cleared after this switch.
            switch (Input.Kind)
            {
                // Also present on Contacts
                case Legacy.CustomFieldDefinitionKind.Contact:
                    yield return new Frame<CustomFieldDefinitionPacket>()
                               {
                                       Original =
                                               {
                                                       Id            = Frame.AggregateId(customFieldDefinitionId, MigrationDbContextTables.ContactPacket)
                                                     , Kind          = MigrationDbContextTables.ContactPacket
                                                     , ReferenceCode = Input.Column
                                                     , Subject       = Input.Subject
                                                     , Parent =
                                                               {
                                                                       Type = recordType
                                                               }
                                               }
                               }.Create();
                    break;
            }

            recordType = null; // Cannot have multiple parents
        }

        if (Include_MatterCustomFieldPreset.IsEnabled(false) && Input.Kind == Legacy.CustomFieldDefinitionKind.Picklist)
        {
            // Items are looked up by the definition's PicklistId. Each item yields one preset
            // whose id aggregates the definition id with the item subject, so two items that share
            // a subject produce the same preset id.
            IEnumerable<Legacy.PicklistItem> items = PicklistItems.ByIds[Input.PicklistId];

            foreach (Legacy.PicklistItem item in items)
            {
                yield return new Frame<CustomFieldPresetPacket>()
                           {
                                   Original =
                                           {
                                                   Id    = Frame.AggregateId(customFieldDefinitionId, item.Subject)
                                                 , Subject = item.Subject
                                                 , CustomFieldDefinition =
                                                           {
                                                                   Id = customFieldDefinitionId
                                                           }
                                           }
                           }.Create();
            }
        }

        if (Include_MatterCustomFieldPreset.IsEnabled(false) && Input.Kind == Legacy.CustomFieldDefinitionKind.ValueCode)
        {
            // Ids aggregate the definition id with the value code id, so each definition gets its
            // own copy of every code. For example, two ValueCode definitions and five codes give
            // ten presets.
            foreach (Legacy.MatterValueCode item in MatterValueCodes.Values)
            {
                yield return new Frame<CustomFieldPresetPacket>()
                           {
                                   Original =
                                           {
                                                   Id          = Frame.AggregateId(customFieldDefinitionId, item.Id)
                                                 , Subject       = item.Subject
                                                 , ReferenceCode = item.ReferenceCode
                                                 , CustomFieldDefinition =
                                                         {
                                                                 Id = customFieldDefinitionId
                                                         }
                                           }
                           }.Create();
            }
        }
    }

    protected override IAsyncEnumerable<Legacy.CustomFieldDefinition> GetItemsAsync(CancellationToken Token)
    {
        // The definitions come from the cache's SafeValues, exposed as an async sequence.
        return Cache.SafeValues.ToAsyncEnumerable();
    }
}
