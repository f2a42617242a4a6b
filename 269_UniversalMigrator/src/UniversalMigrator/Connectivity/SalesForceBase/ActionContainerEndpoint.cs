/*
 * Discovers action definitions by walking a tree of action containers, starting at the actions
 * resource under the current API version. The parameterless ListAsync streams one parsed response
 * per container. The ListAsync that takes a URI fetches a single container as a loose JSON object
 * and sorts its properties: string values become links to child containers, and array values
 * become action lists. Child links found in each response are queued and visited after the ones
 * already waiting.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.SalesForceBase
{
    public class ActionContainerEndpoint : InfrastructureEndpoint
    {
        public ActionContainerEndpoint(ApiClientBase ApiClient) : base(ApiClient)
        {
        }

        /// <summary>
        /// The root URI comes from the current API version, so that lookup runs before any
        /// container is fetched.
        /// </summary>
        public async IAsyncEnumerable<ActionContainerResponseJson> ListAsync(CancellationToken Token = default)
        {
            ApiVersionJson CurrentVersion = await ApiClient.ApiVersions.GetCurrentAsync(Token);
            LinkedList<string> Uris = [CurrentVersion.Url + "/connect/actions"];

            // The loop runs while the consuming enumeration still yields a first URI. Children are
            // appended at the end, so containers are visited level by level: the root first, then
            // its children in order, then their children.
            while (Uris.GetConsumingEnumerableFirst().FirstOrDefault() is { } Uri)
            {
                ActionContainerResponseJson Response = await ListAsync(Uri, Token);
                // The response is yielded before its children are queued, so a caller that stops
                // enumerating early prevents any further requests.
                yield return Response;

                foreach (ActionContainerJson Container in Response.Containers)
                {
                    Uris.AddLast(Container.RelativeUri);
                }
            }
        }

        public async Task<ActionContainerResponseJson> ListAsync(string RelativeUri, CancellationToken Token = default)
        {
            string Uri = MyUri(RelativeUri);

            ImmutableDictionary<string, object?> Json =
                await ApiClient.GetJsonAsync<ImmutableDictionary<string, object?>>(Uri, Token);

            List<ActionDefinitionJson> ActionsList = [];
            List<ActionContainerJson> ContainersList = [];
            // A null payload is treated as an empty object, which yields a response with no
            // actions and no containers.
            foreach ((string Name, object? Value) in Json.EmptyIfNull())
            {
                // Property kinds other than string or array, such as numbers, objects or nulls,
                // are skipped silently.
                switch (Value)
                {
                    // A string property names a child container. For example, "standard":
                    // "/x/standard" becomes a container named standard with RelativeUri
                    // /x/standard.
                    case JsonElement { ValueKind: JsonValueKind.String } JsonString:
                        string ContainerUri = JsonString.GetString().Coalesce();
                        ActionContainerJson ContainerJson = new()
                        {
                            Name = Name,
                            RelativeUri = ContainerUri
                        };
                        ContainersList.Add(ContainerJson);
                        break;
                    // An array property holds action definitions. Each raw item's Url is mapped to
                    // RelativeUri.
                    case JsonElement { ValueKind: JsonValueKind.Array } JsonArray:
                        ActionDefinitionJson[] Actions = ConfiguredJsonSerializers.Default.Deserialize<ImmutableArray<ActionDefinitionJsonRaw>?>(JsonArray).EmptyIfNull().Select(x =>
                        {
                            ActionDefinitionJson ActionJson = new()
                            {
                                Name = x.Name.Coalesce(),
                                Label = x.Label.Coalesce(),
                                RelativeUri = x.Url.Coalesce(),
                                Type = x.Type.Coalesce()
                            };
                            return ActionJson;
                        }).ToArray();
                        ActionsList.Add(Actions);
                        break;
                }
            }

            ActionContainerResponseJson Response = new()
            {
                RelativeUri = RelativeUri,
                Actions = ActionsList.ToArray().AsImmutableArray(),
                Containers = ContainersList.ToArray().AsImmutableArray(),
            };
            return Response;
        }

        /// <summary>
        /// This is the wire shape of one array item before it is mapped to ActionDefinitionJson.
        /// </summary>
        internal record ActionDefinitionJsonRaw : DisplayRecord
        {
            public string Label { get; init; }
            public string Name { get; init; }
            public string Type { get; init; }
            public string Url { get; init; }
        }
    }

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [PublicAPI]
    public record ActionContainerJson : DisplayRecord
    {
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The debugger display shows the container name as data, followed by its URI.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(RelativeUri);
        }

        public required string Name { get; init; }
        public required string RelativeUri { get; init; }
    }

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [PublicAPI]
    public record ActionContainerResponseJson : DisplayRecord
    {
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Only the URI is shown, which identifies which container this response came from.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(RelativeUri);
        }

        public required string RelativeUri { get; init; }
        public required ImmutableArray<ActionDefinitionJson> Actions { get; init; }
        public required ImmutableArray<ActionContainerJson> Containers { get; init; }
    }

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [PublicAPI]
    public record ActionDefinitionJson : DisplayRecord
    {
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(RelativeUri);
        }

        public required string Name { get; init; }
        public required string RelativeUri { get; init; }
        public required string Label { get; init; }
        public required string Type { get; init; }
    }
}
