/*
 * Supplies the address fields shared by records derived from this abstract record, chaining them
 * onto the base request content in the same way as the other request records.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public abstract record AddressRequestJson : BaseRequestJson
    {
        public Optional<string> ParentId { get; init; }
        public Optional<long> DisplayOrder { get; init; }
        public Optional<string> Label { get; init; }
        public Optional<bool> IsPrimary { get; init; }
        public Optional<AddressLocation> Location { get; init; }

        /// <summary>
        /// Location and IsPrimary are passed through converters from RequestJson instead of being
        /// added in their typed form.
        /// </summary>
        protected override ExpandoObject GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
            .AddProperty(ParentId, "parentId")
            .AddProperty(DisplayOrder, "displayOrder")
            .AddProperty(Label, "label")
            .AddProperty(Location, "location", RequestJson.EnumConverter<AddressLocation>.Convert, true)
            .AddProperty(IsPrimary, "isPrimary", RequestJson.YesNoBooleanConverter, true);
    }
}
