/*
 * Writes migrated custom field values onto already-injected parent records through a cached API
 * client. The action plan keeps only frames whose parent packet type matches TParentPacket. For
 * each frame, InjectItemAsync resolves the field definition's injected result and rewrites
 * lookup-typed values into injected result IDs. It then either fetches the parent entity and sends
 * one add-or-update custom field operation, or sends a core field request named by the
 * definition's special field name. Subclasses supply how the entity ID is found, how the entity is
 * fetched, and how both kinds of update are sent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Inject.Clio.Lookups;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.Records;
using Microsoft.EntityFrameworkCore;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using UniversalMigrator.Storage.Fields;
using CYNOVIA.Clio.Caching;

namespace UniversalMigrator.Inject.Clio.Agents
{
    internal abstract class CustomFieldValueAgent<TParentPacket, TParent, TOptions> : Agent<CustomFieldValuePacket, object, TOptions>
        where TParentPacket : Packet, new()
        where TParent : JsonBase<long, TParent>
        where TOptions : class
    {
        /// <summary>
        /// Evaluated once per closed generic type, so each TParentPacket gets its own table name,
        /// which is compared with each frame's parent type.
        /// </summary>
        protected static string ParentPacket { get; } = MigrationDbContextTables.GetTableNameForPacket<TParentPacket>();

        /// <summary>
        /// Narrows the base filter so an agent only sees values whose parent is its own packet
        /// table; values for other parent types are left to other subclasses.
        /// </summary>
        protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldValuePacket>> DbSet)
        {
            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x => x.Final.Parent.Type == ParentPacket);
        }

        protected abstract long GetEntityId(Frame<CustomFieldValuePacket> Input);

        protected abstract Task<TParent> GetEntityAsync(CachedApiClient ApiClient, string ParentId, long Id);

        /// <summary>
        /// Always returns exactly one operation. For example, if Input holds key 42 with value Id
        /// 7, it returns an update of value 7; if key 42 is absent or Input is null, it returns an
        /// add under definition 42.
        /// </summary>
        protected virtual List<CustomFieldValueRequest> GetCustomFieldOperations(ImmutableDictionary<long, CustomFieldValueJson>? Input, long CustomFieldDefinitionId, string CustomFieldValue)
        {
            List<CustomFieldValueRequest> operations = new List<CustomFieldValueRequest>();

            if (Input is not null && Input.TryGetValue(CustomFieldDefinitionId, out var cfValue))
            {
                operations.Add(new UpdateCustomFieldValueRequest
                {
                    Id = cfValue.Id,
                    Value = CustomFieldValue
                });
            }
            else
            {
                operations.Add(new AddCustomFieldValueRequest
                {
                    CustomFieldDefinitionId = CustomFieldDefinitionId,
                    Value = CustomFieldValue
                });
            }

            return operations;
        }

        protected abstract Task<TParent> UpdateCustomFieldAsync(CachedApiClient ApiClient, TParent Entity, List<CustomFieldValueRequest> Operations);
        
        protected abstract Task<TParent> UpdateCoreFieldAsync(CachedApiClient ApiClient, long EntityId, object Request);
        
        /// <summary>
        /// The EntityId argument is not used here; overrides may use it to build a different
        /// request shape.
        /// </summary>
        protected virtual object GetCoreFieldCommand(long EntityId, string CoreFieldName, string Value)
        {
            CustomRequest req = new CustomRequest()
            {
                Name = CoreFieldName,
                Value = Value
            };
            return req;
        }

        /// <summary>
        /// Builds, but does not throw, an exception whose message lists both possible causes, one
        /// per line, naming the parent table and the parent type.
        /// </summary>
        protected Exception GetDeletedParentException(string ParentId, long ParentResultId)
        {
            string tableName = MigrationDbContextTables.GetTableNameForPacket<TParentPacket>();
            string typeName = typeof(TParent).Name;

            string[] msg = [
                $"ERROR: You are trying to inject a frame that is in one of these two states:",
                $"**Possible Cause: A custom field lookup refers to a {tableName} with ID {ParentId}, but it doesn't exist.",
                $"**Possible Cause: A custom field lookup refers to ID {ParentResultId}, but this {typeName} with ID {ParentResultId} has been deleted.",
            ];

            return new InvalidOperationException(msg.JoinLine());
        }

        /// <summary>
        /// Throws when TParent does not implement IHasCustomFieldValues, so entity types without
        /// that interface need this method overridden.
        /// </summary>
        protected virtual ImmutableDictionary<long, CustomFieldValueJson>? GetCustomFieldValues(TParent Input)
        {
            if (Input is IHasCustomFieldValues hasCustomFields)
            {
                return hasCustomFields.Custom_Field_Values;
            }

            throw new NotImplementedException($"{typeof(TParent).GetFriendlyName()} does not implement IHasCustomFieldValues");
        }

        /// <summary>
        /// These lookups are required init members, so every agent must be given them when it is
        /// created; they map source IDs to injected results.
        /// </summary>
        public required Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionFieldTypes { protected get; init; }

        public required Map_Id_To_Result<ContactPacket, long> ContactResults { protected get; init; }

        public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }

        public required Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitionResults { protected get; init; }

        public required Map_Id_To_Result<CustomFieldPresetPacket, long> CustomFieldPresetResults { protected get; init; }

        protected override async Task<object> InjectItemAsync(Frame<CustomFieldValuePacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            object result = null;
            // When the pattern yields no CachedApiClient, the frame fails with
            // NoValidApiClientException instead of being skipped.
            if (ApiClients.Any() is CachedApiClient apiClient)
            {
                long entityId = GetEntityId(Input);

                // Fails the frame if the definition has no recorded field type, before any API
                // call is made.
                string type = CustomFieldDefinitionFieldTypes.Id_To_Value.GetOrThrow(Input.Final.CustomFieldDefinition.Id, FrameExceptions.MissingCustomFieldDefinition);

                var definition = StorageAccess.GetOrThrow(Input, CustomFieldDefinitionResults, x => x.Final.CustomFieldDefinition.Id);

                string value = Input.Final.Value;
                // For lookup-typed fields the stored value is a source ID; it is swapped for the
                // injected result ID. A null result interpolates to an empty string.
                if (type == MigrationDbContextTables.ContactPacket)
                {
                    long? code = StorageAccess.GetOrThrow(Input, ContactResults, x => x.Final.Value);
                    value = $"{code}";
                }
                else if (type == MigrationDbContextTables.MatterPacket)
                {
                    long? code = StorageAccess.GetOrThrow(Input, MatterResults, x => x.Final.Value);
                    value = $"{code}";
                }
                else if (type == MigrationDbContextTables.CustomFieldPresetPacket)
                {
                    long? map = StorageAccess.GetOrThrow(Input, CustomFieldPresetResults, x => x.Final.Value);
                    value = $"{map}";
                }

                // A custom field ID takes precedence over a special field name; if the definition
                // has neither, nothing is sent and the method returns null.
                if (definition?.Custom_Field_Id is long customFieldDefinitionId)
                {
                    try
                    {
                        // The entity is read first so its existing values decide between update
                        // and add; sending an add for a field already present would duplicate it.
                        var entity = await GetEntityAsync(apiClient, Input.Final.Parent.Id, entityId).DefaultAwait();
                        var customFields = GetCustomFieldValues(entity);

                        var operations = GetCustomFieldOperations(customFields, customFieldDefinitionId, value);

                        var result2 = await UpdateCustomFieldAsync(apiClient, entity, operations).DefaultAwait();

                        // The value read back from the updated entity, not the requested value,
                        // becomes the frame's result.
                        var customFields2 = GetCustomFieldValues(result2);
                        result = customFields2?.TryGetValue(customFieldDefinitionId);

                    }
                    catch (Exception ex)
                    {
                        ex.Ignore();
                        // A bare throw rethrows the original exception with its stack trace
                        // unchanged after Ignore is called.
                        throw;
                    }
                }
                else if (definition?.Special_Field_Name is string specialFieldName)
                {
                    try
                    {
                        object request = GetCoreFieldCommand(entityId, specialFieldName, value);

                        // Here the result is the whole updated entity instead of a single custom
                        // field value.
                        result = await UpdateCoreFieldAsync(apiClient, entityId, request).DefaultAwait();

                    }
                    catch (Exception ex)
                    {
                        ex.Ignore();
                        throw;
                    }
                }
            }
            else
            {
                throw new NoValidApiClientException();
            }

            return result;
        }
    }
}
