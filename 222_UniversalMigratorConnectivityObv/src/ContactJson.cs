/*
 * Immutable record with a contact's full details: name, client number, note, opening date, closed
 * flag, an address name with four lines, and an optional nested client group.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Obvano
{
    public record ContactJson : JsonBase<string> {
        public string? Name { get; init; }
        public DateOnly? Open { get; init; }
        public string? ClientNumber { get; init; }
        public string? Note { get; init; }
        public string? AddressName { get; init; }
        public string? Address1 { get; init; }
        public string? Address2 { get; init; }
        public string? Address3 { get; init; }
        public string? Address4 { get; init; }
        public bool Closed { get; init; }
        /// <summary>
        /// Nested group record, which may be null when no group is present.
        /// </summary>
        public ClientGroupJson? ClientGroup { get; init; }
    }
}
