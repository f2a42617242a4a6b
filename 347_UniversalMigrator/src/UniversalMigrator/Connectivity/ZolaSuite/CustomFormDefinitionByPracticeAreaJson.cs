/*
 * Groups form definitions under one practice area. Both members must be set, though either may be
 * null.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
    public record CustomFormDefinitionByPracticeAreaJson : JsonRecord<string>
    {

        public required long? PracticeAreaId { get; init; }

        public required ImmutableArray<CustomFormDefinitionJson>? Forms { get; init; }

    }

}
