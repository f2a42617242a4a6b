/*
 * Emits custom field definitions and picklist presets for the account and matter schemas.
 * GetItemsAsync pairs each schema reader with its cached schema and two include flags. It then
 * yields the definitions and presets for every schema that is present, account before matter and
 * definitions before presets. ConvertItemAsync passes each item through unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Extract.SalesForceBase.Agents;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class CustomFieldDefinitionAgent : Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required TableApiCache Tables { protected get; init; }
    public required TableNameResolver TableNames { protected get; init; }
    public required AccountSchemaApiCache AccountSchema { protected get; init; }
    public required MatterSchemaApiCache MatterSchema { protected get; init; }

    /// <summary>
    /// Items come out of the schema readers already built, so conversion just echoes them; the base
    /// class calls this only when a default client exists.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Element order matters: Item2 is the schema, Item3 the definition flag and Item4 the
        // preset flag, and the positional reads below depend on it.
        var Schemas =
            new[]
            {
                (Reader: new AccountSchemaReader() as SchemaReader, AccountSchema.Value, Include_ContactCustomFieldDefinition.IsEnabled(), Include_ContactCustomFieldPreset.IsEnabled()),
                (Reader: new MatterSchemaReader() as SchemaReader, MatterSchema.Value, Include_MatterCustomFieldDefinition.IsEnabled(), Include_MatterCustomFieldPreset.IsEnabled())
            };

        foreach (var Schema in Schemas)
        {
            var SchemaReader = Schema.Reader;
            var SchemaJson = Schema.Item2;
            var AddDefinition = Schema.Item3;
            var AddPreset = Schema.Item4;

            // A null cached schema skips both outputs for that reader, whatever its include flags
            // say.
            if (SchemaJson is not null)
            {
                if (AddDefinition)
                {
                    foreach (var Item in SchemaReader.GetCustomFieldDefinition(Tables, TableNames, SchemaJson))
                    {
                        yield return Item;
                    }
                }
                if (AddPreset)
                {
                    foreach (var Item in SchemaReader.GetCustomFieldPicklistItems(Tables, TableNames, SchemaJson))
                    {
                        yield return Item;
                    }
                }
            }
        }
    }
}
