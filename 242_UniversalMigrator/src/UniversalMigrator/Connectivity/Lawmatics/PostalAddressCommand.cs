/*
 * Builds the request body for a postal address in the same way as the phone command. Every field
 * is an Optional, and GetNextContent appends them to the base Command content under snake_case
 * keys, with street2 and zipcode written as single words.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq.Expressions;
using System.Text.Json;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Connectivity;
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record PostalAddressCommand : Command
    {
        public Optional<string> Label { get; init; } = new Optional<string>();

        public Optional<string> Street { get; init; } = new Optional<string>();

        public Optional<string> Street2 { get; init; } = new Optional<string>();

        public Optional<string> City { get; init; } = new Optional<string>();

        public Optional<string> State { get; init; } = new Optional<string>();

        public Optional<string> Zipcode { get; init; } = new Optional<string>();

        public Optional<string> Country { get; init; } = new Optional<string>();

        /// <summary>
        /// Addressable_Type and Addressable_Id together name the record the address belongs to, as
        /// a JsonType plus its id string.
        /// </summary>
        public Optional<JsonType> Addressable_Type { get; init; } = new Optional<JsonType>();

        public Optional<string> Addressable_Id { get; init; } = new Optional<string>();

        protected override ExpandoObject GetNextContent()
        {
            // The base content is built first, so these keys are added on top of whatever the base
            // Command supplies.
            return base.GetNextContent().AddCustom(Label, "label").AddCustom(Street, "street").AddCustom(Street2, "street2").AddCustom(City, "city").AddCustom(State, "state").AddCustom(Zipcode, "zipcode").AddCustom(Country, "country").AddCustom(Addressable_Type, "addressable_type").AddCustom(Addressable_Id, "addressable_id");
        }
    }
}
