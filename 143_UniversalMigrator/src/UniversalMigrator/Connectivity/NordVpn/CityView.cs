/*
 * Immutable city record with a long id, name, DNS name and coordinates, all of which must be set
 * at construction.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NordVpn
{
    public record CityView : IdRecord<long>
    {
        public required string Name { get; init; }
        public required string Dns_Name { get; init; }
        public required double Latitude { get; init; }
        public required double Longitude { get; init; }

        /// <summary>
        /// Extends the base debugger display, adding Name as data and Dns_Name as postfix.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name).Postfix.Add(Dns_Name);
    }
}
