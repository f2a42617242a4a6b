/*
 * Builds the request body for an activity type by appending four string properties under camelCase
 * keys to the content from BaseRequestJson.GetNextContent, or to a new ExpandoObject if that
 * returns null.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record ActivityTypeRequestJson : BaseRequestJson
    {
        public Optional<string> Name { get; init; }
        public Optional<string> ReferenceCode { get; init; }
        public Optional<string> Remarks { get; init; }
        public Optional<string> ParentType { get; init; }

        protected override ExpandoObject GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
            .AddProperty(Name, "name")
            .AddProperty(ReferenceCode, "referenceCode")
            .AddProperty(Remarks, "remarks")
            .AddProperty(ParentType, "parentType");
    }
}
