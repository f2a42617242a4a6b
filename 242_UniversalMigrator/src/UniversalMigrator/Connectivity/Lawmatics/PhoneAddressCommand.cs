/*
 * Builds the request body for a phone entry. Every field is an Optional, and GetNextContent
 * extends the base Command content with them under snake_case keys. The informationable type and
 * id together point the entry at the record it belongs to.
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
    public record PhoneAddressCommand : Command
    {
        /// <summary>
        /// Each field starts as a fresh Optional rather than null, so the AddCustom chain always
        /// receives an instance.
        /// </summary>
        public Optional<string> Label { get; init; } = new Optional<string>();

        public Optional<string> Info { get; init; } = new Optional<string>();

        public Optional<string> Number { get; init; } = new Optional<string>();

        public Optional<string> Extension { get; init; } = new Optional<string>();

        public Optional<JsonType> Informationable_Type { get; init; } = new Optional<JsonType>();

        public Optional<string> Informationable_Id { get; init; } = new Optional<string>();

        protected override ExpandoObject GetNextContent()
        {
            return base.GetNextContent().AddCustom(Label, "label").AddCustom(Info, "info").AddCustom(Number, "number").AddCustom(Extension, "extension").AddCustom(Informationable_Type, "informationable_type").AddCustom(Informationable_Id, "informationable_id");
        }
    }
}
