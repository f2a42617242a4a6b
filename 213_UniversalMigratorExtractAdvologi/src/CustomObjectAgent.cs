/*
 * Turns selected custom object table names into output frames. Table names are chosen by matching
 * each cached table's name, label or plural label against the resolved name option. For each name,
 * ConvertItemAsync loads that table's schema from a fresh schema cache. It then yields, as each
 * include option allows, a definition frame, custom field definition frames and picklist preset
 * frames. Last, it streams the table's rows once, yielding an instance frame and custom field
 * value frames per row. If the schema cannot be loaded, the exception object itself is yielded in
 * place of any frames, after being logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Extract.Advologix.Properties;
using UniversalMigrator.Extract.SalesForceBase.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

/// <summary>
///     Extracts Advologix custom objects and related metadata.
/// </summary>
internal class CustomObjectAgent : Agent<string, Include_Any>
{
    /// <summary>
    ///     Gets the custom object definition option state.
    /// </summary>
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }

    /// <summary>
    ///     Gets the custom object custom field definition option state.
    /// </summary>
    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }

    /// <summary>
    ///     Gets the custom object custom field preset option state.
    /// </summary>
    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

    /// <summary>
    ///     Gets the custom object instance option state.
    /// </summary>
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }

    /// <summary>
    ///     Gets the custom object custom field value option state.
    /// </summary>
    public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }

    /// <summary>
    ///     Gets the custom object name option state.
    /// </summary>
    public required Include_CustomObjectDefinition_Name_Resolved Include_CustomObjectDefinition_Name_Resolved { protected get; init; }

    /// <summary>
    ///     Gets the Advologix table API cache.
    /// </summary>
    public required TableApiCache Tables { protected get; init; }

    /// <summary>
    ///     Gets the Advologix table name resolver.
    /// </summary>
    public required TableNameResolver TableNames { protected get; init; }

    /// <summary>
    ///     Gets the Advologix table schema cache factory.
    /// </summary>
    public required Func<string, TableSchemaApiCache> CreateSchemaCache { protected get; init; }

    /// <summary>
    ///     Converts a custom object table name into custom object records.
    /// </summary>
    /// <param name="TableName">Table name.</param>
    /// <param name="InputContext">The extractor input state.</param>
    /// <param name="ApiClient">The API client used for data endpoint requests.</param>
    /// <returns>Async converted items.</returns>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(string TableName, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // The key prefix becomes the definition Id and each instance's definition reference, which
        // is how instances point back to their definition; it stays empty if the schema has none.
        String RecordIdPrefix = String.Empty;
        // The error is held here and yielded after the try block, because C# does not allow yield
        // return inside a try that has a catch clause, or inside the catch itself.
        Exception? SchemaExtractionError = null;
        TableSchemaApiCache? SchemaCache = null;
        try
        {
            // Each call builds its own schema cache for this table name, and initialization must
            // finish before Value is read.
            SchemaCache = this.CreateSchemaCache(TableName);
            await SchemaCache.WaitForInitializationAsync(InputContext.Token).DefaultAwait(ConfigureAwaitOptions.None);

            // A cache that initializes without a schema is turned into an exception so it takes
            // the same logged, yielded error path as a thrown failure.
            if (SchemaCache.Value == null)
            {
                throw new InvalidOperationException(Resources.CustomObjectAgent_SchemaUnavailable + TableName);
            }
            RecordIdPrefix = SchemaCache.Value?.KeyPrefix ?? String.Empty;
            // From here on TableName is the schema's own name, not the input value, so the
            // endpoint lookup and the schema reader below use that name.
            TableName = SchemaCache.Value?.Name ?? String.Empty;
        }
        catch (Exception Ex)
        {
            Ex.Ignore();
            this.AgentLogger.Error(Ex);
            // Any failure in creating, initializing or reading the cache ends up here.
            SchemaExtractionError = Ex;
        }

        if (SchemaExtractionError != null)
        {
            // Callers receive the exception as an item in the stream rather than having it thrown,
            // and nothing else is produced for this table.
            yield return SchemaExtractionError;
            yield break;
        }

        // When the error path was not taken, the check above already found this value non-null.
        SchemaJson? Schema = SchemaCache?.Value;

        if (Schema != null)
        {
            // One reader serves the field definition, preset and field value steps, all bound to
            // the resolved table name.
            CustomObjectSchemaReader SchemaReader = new CustomObjectSchemaReader(TableName);

            if (this.Include_CustomObjectDefinition.IsEnabled())
            {
                // The definition frame keys on the prefix, takes the schema name as reference code
                // and the label as subject, and carries the whole schema serialized as its
                // content.
                yield return (new Frame<CustomObjectDefinitionPacket>
                {
                Original =
                    {
                        Id = RecordIdPrefix,
                        ReferenceCode = Schema.Name ?? String.Empty,
                        Subject = Schema.Label ?? String.Empty
                    },

                Source =
                    {
                        Content = Agent<string, Include_Any>.Serialize(Schema)
                    }
            }).Create();
            }

            if (this.Include_CustomObjectCustomFieldDefinition.IsEnabled())
            {
                // Field definitions come from the schema alone and are yielded one at a time as
                // the reader produces them.
                IEnumerable<Frame<CustomFieldDefinitionPacket>> CustomFieldDefinitions = SchemaReader.GetCustomFieldDefinition(this.Tables, this.TableNames, Schema);

                foreach (Frame<CustomFieldDefinitionPacket> CustomFieldDefinition in CustomFieldDefinitions)
                {
                    yield return CustomFieldDefinition;
                }
            }

            if (this.Include_CustomObjectCustomFieldPreset.IsEnabled())
            {
                // Picklist presets are likewise read from the schema only, with no row data
                // involved.
                IEnumerable<Frame<CustomFieldPresetPacket>> CustomFieldPresets = SchemaReader.GetCustomFieldPicklistItems(this.Tables, this.TableNames, Schema);

                foreach (Frame<CustomFieldPresetPacket> CustomFieldPreset in CustomFieldPresets)
                {
                    yield return CustomFieldPreset;
                }
            }

            // A single pass over the rows feeds both instance and field value output, so the
            // endpoint is listed at most once per table and not at all when both options are off.
            if (this.Include_CustomObjectInstance.IsEnabled() || this.Include_CustomObjectCustomFieldValue.IsEnabled())
            {
                EndpointBase<JsonBase> CustomObjectEndpoint = ApiClient.GetCustomEndpoint(TableName);
                // The subject field is the first schema field flagged as the name field; when no
                // field has the flag, instances get an empty subject.
                String? NamePropertyName = Schema.Fields.Values.Where(x => x.NameField).FirstOrDefault()?.Name;

                // Rows are streamed from the API, and cancellation through the input token stops
                // the listing.
                await foreach (JsonBase Row in CustomObjectEndpoint.ListAsync(InputContext.Token).DefaultAwait())
                {
                    // The status is computed once per row and stamped on the instance frame.
                    PacketStatus PacketStatus = Agent<string, Include_Any>.GetPacketStatus(Row);

                    if (this.Include_CustomObjectInstance.IsEnabled())
                    {
                        String CustomObjectInstanceSubject = String.Empty;

                        // The lookup goes through the row's extension data, since custom fields
                        // are not typed members of JsonBase.
                        if (NamePropertyName != null && Row.JsonExtensionData?.TryGetValue(NamePropertyName, out JsonElement NameElement) == true)
                        {
                            // For a JSON string such as "Acme" this gives Acme without quotes;
                            // other kinds of value give their raw JSON text, for example 42 or
                            // true.
                            CustomObjectInstanceSubject = $"{NameElement}";
                        }

                        // Each instance frame keeps the full row serialized as content and also
                        // passes the row to WithMeta.
                        yield return (new Frame<CustomObjectInstancePacket>
                        {
                            Original =
                                {
                                    Status = PacketStatus,
                                    Id = Row.Id ?? String.Empty,
                                    Subject = CustomObjectInstanceSubject,
                                    CustomObjectDefinition = { Id = RecordIdPrefix }
                                },

                            Source =
                                {
                                    Content = Agent<string, Include_Any>.Serialize(Row)
                                }
                        }).WithMeta(Row).Create();
                    }

                    if (this.Include_CustomObjectCustomFieldValue.IsEnabled())
                    {
                        // Field values use both the row and the schema, so each row yields its own
                        // set of value frames after its instance frame.
                        IEnumerable<Frame<CustomFieldValuePacket>> CustomFieldValues = SchemaReader.GetCustomFieldValues(this.Tables, this.TableNames, Row, Schema);

                        foreach (Frame<CustomFieldValuePacket> CustomFieldValue in CustomFieldValues)
                        {
                            yield return CustomFieldValue;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    ///     Enumerates selected Advologix custom object table identifiers.
    /// </summary>
    /// <param name="Token">Cancellation token whose signal indicates the production operation should be aborted.</param>
    /// <returns>Async table identifiers.</returns>
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => this.Tables.Values.Where(x => this.Include_CustomObjectDefinition_Name_Resolved.IsMatch(x.Name) || this.Include_CustomObjectDefinition_Name_Resolved.IsMatch(x.Label) || this.Include_CustomObjectDefinition_Name_Resolved.IsMatch(x.LabelPlural)).Select(x => x.Name).WhereIsNotBlank().ToList().ToAsyncEnumerable();
}
