/*
 * Immutable record holding one contact billing address: a name, four free-form address lines, an
 * email, and deletion, creation and modification dates. Its init-only properties cannot change
 * after the object is built.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Obvano {
    public record ContactBillingAddressJson : JsonBase<string> {
        public string? Client { get; init; }
        public string? sName { get; init; }
        public string? sAddress1 { get; init; }
        public string? sAddress2 { get; init; }
        public string? sAddress3 { get; init; }
        public string? sAddress4 { get; init; }
        public string? sEmail { get; init; }
        public bool bDeleted { get; init; }
        /// <summary>
        /// DateOnly carries no time of day, and null means no date was supplied.
        /// </summary>
        public DateOnly? dtDeleted { get; init; }
        public DateOnly? UdtCreated { get; init; }
        public DateOnly? UdtModified { get; init; }
    }
}
