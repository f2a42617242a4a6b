/*
 * Loads all custom field groups in one call and normalizes their identifiers. Each group's Id is
 * set from its Name. Each field definition in the group's Keys dictionary gets its Id set to its
 * dictionary key, so later code can find definitions by Id without carrying the key along.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Connectivity.Egnyte
{
    public class CustomFieldGroupEndpoint : GetAllEndpoint<CustomFieldGroupJson>
    {
        private static string Endpoint { get; } = "/pubapi/v2/groups/custom_fields";

        protected override async Task<ImmutableArray<CustomFieldGroupJson>?> GetAllInternalAsync(CancellationToken Token)
        {
            // The response is deserialized straight into an array with no results wrapper, so an
            // empty body that deserializes as null yields null.
            var getByTypeClosure = await AcceptJsonAsync<ImmutableArray<CustomFieldGroupJson>?>(Endpoint, default, Token);

            if (getByTypeClosure is { } r4)
            {
                getByTypeClosure = r4.Select(Customize).ToImmutableArray();
            }
            return getByTypeClosure;
        }

        private CustomFieldGroupJson Customize(CustomFieldGroupJson Input)
        {
            // Keys is rewritten first, and the copy then replaces both Id and Keys in one step.
            var customizedKeys = Customize(Input.Keys);
            var dict = Input with
            {
                Id = Input.Name.Coalesce(Array.Empty<string>()),
                Keys = customizedKeys
            };
            return dict;
        }

        private ImmutableDictionary<string, CustomFieldDefinitionJson>? Customize(ImmutableDictionary<string, CustomFieldDefinitionJson>? Input)
        {
            var ret = Input;
            // A null Keys dictionary stays null. Otherwise each key overwrites its definition's
            // Id; for example the key "Status" gives a definition whose Id is "Status".
            if (ret != null)
            {
                Dictionary<string, CustomFieldDefinitionJson> items = [];
                foreach (var (key, value) in ret)
                {
                    items[key] = value with { Id = key };
                }
                ret = items.ToImmutableDictionary();
            }
            return ret;
        }
    }
}
