/*
 * Command whose request content extends the base command content with a relationship type's name
 * and its is_repeatable flag.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record RelationshipTypeCommand : Command
    {
        public Optional<string> Name { get; init; } = new();
        public Optional<bool> Is_Repeatable { get; init; } = new();

        /// <summary>
        /// Keys are written in lowercase snake_case, the same form the JSON attribute records use.
        /// </summary>
        protected override ExpandoObject GetNextContent()
            => base.GetNextContent().AddCustom(this.Name, "name").AddCustom(this.Is_Repeatable, "is_repeatable");
    }
}
