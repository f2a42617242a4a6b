/*
 * Immutable form definition that carries its unique id, its identifier and its field definitions.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
    public record CustomFormDefinitionJson : JsonRecord, IHasId<string>
    {

        public required string UniqueFormId { get; init; }

        /// <summary>
        /// Explicit interface member, so Id is reachable only through IHasId&lt;string&gt; and
        /// returns UniqueFormId.
        /// </summary>
        string IHasId<string>.Id => UniqueFormId;

        public required string FormIdentifier { get; init; }

        public required ImmutableArray<CustomFieldDefinitionJson>? CustomControlList { get; init; }

    }

}
