/*
 * Immutable record for an appointment category, holding a required numeric id and name.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
    public record AppointmentCategoryJson : JsonRecord
    {

        public required long Id { get; init; }

        public required string Name { get; init; } = "";

        /// <summary>
        /// Adds Id to the base display's id part and Name to its data part.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder: Builder).Id.Add(Id).Data.Add(Name);

    }

}
