/*
 * Links a matter id to a form definition. Both must be set at initialisation, though either may be
 * null.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
    public record IntakeFormCustomFieldValueContainerJson : JsonRecord<string>
    {

        public required long? MatterId { get; init; }

        public required CustomFormDefinitionJson? Form { get; init; }

    }

}
