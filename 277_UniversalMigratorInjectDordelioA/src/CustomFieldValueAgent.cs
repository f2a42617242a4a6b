/*
 * Writes migrated custom field values onto contacts or matters in the target system.
 * InjectItemAsync looks up the field definition and the parent's target id in maps filled by
 * earlier agents. It then tries the core-field path, which updates a named field on the parent
 * object, and calls the custom-field path, which inserts a value record, only when the first
 * returns null. Values arrive as text and are converted according to the definition's field kind
 * before sending. ActionPlanBuilder_ApplyFilter keeps only items whose parent type has its include
 * switch enabled.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Common.InjectorAgents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class CustomFieldValueAgent : Agent<CustomFieldValuePacket, Include_Any>
{
    /// <summary>
    /// Switches read by ActionPlanBuilder_ApplyFilter to decide whether contact or matter values
    /// are queued at all.
    /// </summary>
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    /// <summary>
    /// Maps a source definition id to its injected result, whose CoreField_Name and CustomField_Id
    /// decide which write path runs.
    /// </summary>
    public required Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitions { protected get; init; }
    /// <summary>
    /// Maps a source option id to the option's target id, used for preset and checkbox-list values.
    /// </summary>
    public required Map_Id_To_Result<CustomFieldPresetPacket, string> CustomFieldOptions { protected get; init; }
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    /// <summary>
    /// Maps a source definition id to its field kind, which picks the text conversion in both write
    /// paths.
    /// </summary>
    public required Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionTypes { protected get; init; }


    /// <summary>
    /// Returns null without calling the API when the definition has no core field name, which tells
    /// InjectItemAsync to try the custom-field path instead.
    /// </summary>
    protected async Task<object> InjectItemAsync_CoreField(Frame<CustomFieldValuePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, string ParentId, CustomFieldDefinitionResult CustomFieldDefinition)
    {
        dynamic ? Result = default;

        var CoreFieldName = CustomFieldDefinition.CoreField_Name;
        if (CoreFieldName != null && CoreFieldName.IsNotBlank())
        {
            dynamic? CustomFieldValue = default;
            {
                // The raw text is the default value, so a kind that matches none of the branches
                // below is sent unchanged.
                CustomFieldValue = Input.Final.Value;

                var Type = CustomFieldDefinitionTypes.Id_To_Value
                    .TryGetValue(Input.Final.CustomFieldDefinition.Id, default);

                if (Type == CustomFieldDefinitionPacketKind.CheckBox)
                {
                    // Text that does not parse as a boolean becomes false through
                    // GetValueOrDefault rather than failing.
                    CustomFieldValue = Input.Final.Value.Parse().AsBool().TryGetValue().GetValueOrDefault();
                }
                else if (Type == CustomFieldDefinitionPacketKind.Money || Type == CustomFieldDefinitionPacketKind.Integer)
                {
                    // Money and integer both become doubles, and unparseable text becomes 0.
                    CustomFieldValue = Input.Final.Value.Parse().AsDouble().TryGetValue().GetValueOrDefault();
                }
                else if (Type == CustomFieldDefinitionPacketKind.Date || Type == CustomFieldDefinitionPacketKind.DateTime)
                {
                    CustomFieldValue = Input.Final.Value.Parse().AsDateTimeOffset().TryGetValue().ToDordelioDate();
                }
                else if (Type == MigrationDbContextTables.CustomFieldPresetPacket || Type == CustomFieldDefinitionPacketKind.CheckBoxList)
                {
                    // Option-based kinds throw here instead of returning null, so an item whose
                    // definition has a core field name and such a kind fails rather than falling
                    // through to the custom-field path.
                    throw FrameExceptions.InvalidValue<string>(Type!);
                }
            }

            var PostCustomField = new CustomCommand()
            {
                Name = CoreFieldName,
                Value = CustomFieldValue
            };

            Func<string, object?, CancellationToken, Task<object>>? CreateWriteApi = default;

            // Contacts and matters get different update endpoints; any other parent type ends in
            // NotImplementedException.
            if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket)
                CreateWriteApi = ApiClient.Contacts.UpdateObjectAsync;
            else if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket)
                CreateWriteApi = ApiClient.Matters.UpdateObjectAsync;

            if (CreateWriteApi != null)
                Result = await CreateWriteApi(ParentId, PostCustomField, default);
            else
                throw new NotImplementedException();
        }

        return Result;
    }

    /// <summary>
    /// Returns null without calling the API when the definition has no custom field id; otherwise
    /// it inserts one value record under the parent.
    /// </summary>
    protected async Task<object> InjectItemAsync_CustomField(Frame<CustomFieldValuePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, string ParentId, CustomFieldDefinitionResult CustomFieldDefinition)
    {
        dynamic? Result = default;

        var CustomFieldId = CustomFieldDefinition.CustomField_Id;
        if (CustomFieldId != null && CustomFieldId.IsNotBlank())
        {
            object? CustomFieldValue1 = Input.Final.Value;

            var Type = CustomFieldDefinitionTypes.Id_To_Value.TryGetValue(Input.Final.CustomFieldDefinition.Id, default!);

            if (Type == CustomFieldDefinitionPacketKind.Money)
                CustomFieldValue1 = Input.Final.Value.Parse().AsDouble().TryGetValue().GetValueOrDefault();
            else if (Type == CustomFieldDefinitionPacketKind.Integer)
                CustomFieldValue1 = Input.Final.Value.Parse().AsDouble().TryGetValue().GetValueOrDefault();
            else if (Type == CustomFieldDefinitionPacketKind.Number)
                CustomFieldValue1 = Input.Final.Value.Parse().AsDouble().TryGetValue().GetValueOrDefault();
            else if (Type == CustomFieldDefinitionPacketKind.Date)
                CustomFieldValue1 = Input.Final.Value.Parse().AsDateTimeOffset().TryGetValue().ToDordelioDate();
            else if (Type == CustomFieldDefinitionPacketKind.DateTime)
                CustomFieldValue1 = Input.Final.Value.Parse().AsDateTimeOffset().TryGetValue().ToDordelioDate();
            else if (Type == MigrationDbContextTables.CustomFieldPresetPacket)
                CustomFieldValue1 = StorageAccess.GetOrThrow(Input, CustomFieldOptions, x => x.Final.Value);
            else if (Type == CustomFieldDefinitionPacketKind.CheckBox)
                CustomFieldValue1 = Input.Final.Value.Parse().AsBool().TryGetValue().GetValueOrDefault();
            else if (Type == CustomFieldDefinitionPacketKind.CheckBoxList)
            {
                // The whole value is looked up as one option id, just as for presets.
                CustomFieldValue1 = StorageAccess.GetOrThrow(Input, CustomFieldOptions, x => x.Final.Value);
            }

            // Every converted value is sent as text, so a checkbox becomes "True" or "False" and a
            // number uses invariant formatting, for example 12.5 becomes "12.5".
            var CustomFieldValue = FormattableString.Invariant($"{CustomFieldValue1}");

            var PostCustomField = new CustomFieldValueCommand()
            {
                CustomFieldDefinitionId = CustomFieldId,
                Value = CustomFieldValue
            }.WithMeta(Input);

            Func<object, CancellationToken, Task<object>>? CreateWriteApi = default;

            // The insert endpoint is scoped by both the parent's target id and its kind.
            if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket)
                CreateWriteApi = ApiClient.CustomFieldValues(ParentId, Connectivity.Dordelio.CustomFieldDefinitionJsonParentTypes.Contact).InsertObjectAsync;
            else if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket)
                CreateWriteApi = ApiClient.CustomFieldValues(ParentId, Connectivity.Dordelio.CustomFieldDefinitionJsonParentTypes.Matter).InsertObjectAsync;

            if (CreateWriteApi != null)
                Result = await CreateWriteApi(PostCustomField, default);
            else
                throw new NotImplementedException();
        }

        return Result;
    }

    protected async override Task<object> InjectItemAsync(Frame<CustomFieldValuePacket> Input,
        ConcurrentInjectorAgent9Context Context)
    {
        dynamic? Result = null;

        // Without a default client nothing is resolved and the item yields null.
        var ApiClient = ApiClients.DefaultClient;
        if (ApiClient != null)
        {
            // Throws when the definition has no injected result, so definitions must be injected
            // before their values.
            var CustomFieldDefinition = StorageAccess.GetOrThrow(
                Input,
                CustomFieldDefinitions,
                x => x.Final.CustomFieldDefinition.Id);

            // Stays unset for parent types other than contact and matter, which the plan filter
            // already excludes.
            var ParentId = default(string)!;

            if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket)
            {
                ParentId = StorageAccess.GetOrThrow(
                    Input,
                    Contacts,
                    x => x.Final.Parent.Id);

            }
            else if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket)
            {
                ParentId = StorageAccess.GetOrThrow(
                    Input,
                    Matters,
                    x => x.Final.Parent.Id);
            }

            // Both write paths need a resolved parent id and definition result.
            if (ParentId.IsNotBlank() && CustomFieldDefinition != null)
            {
                Result = await InjectItemAsync_CoreField(Input, Context, ApiClient, ParentId, CustomFieldDefinition);

                // A null result means the core-field path did not apply, so the value goes through
                // the custom-field path. A non-null update result skips the insert.
                if (Result == null)
                    Result = await InjectItemAsync_CustomField(Input, Context, ApiClient, ParentId, CustomFieldDefinition);
            }
        }

        return Result!;
    }

    protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<CustomFieldValuePacket>> DbSet)
    {
        // Builds the list of allowed parent types from the enabled switches. With only contacts
        // enabled the list is just ContactPacket. With both disabled it is empty, so no item
        // passes.
        var ValidTypes = new[]
        {
            (Include_ContactCustomFieldValue.IsEnabled(), MigrationDbContextTables.ContactPacket),
            (Include_MatterCustomFieldValue.IsEnabled(), MigrationDbContextTables.MatterPacket),
        }.Where(x => x.Item1).Select(x => x.Item2).ToList();

        // The base filter runs first, and the parent type restriction narrows its result.
        var Result = base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => ValidTypes.Contains(x.Final.Parent.Type));

        return Result;
    }
}
