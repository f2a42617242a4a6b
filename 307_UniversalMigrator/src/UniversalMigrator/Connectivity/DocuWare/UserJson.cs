/*
 * Holds one user: a string identifier, a login name, a database name, optional personal details,
 * an email and an external identity link, plus an active flag. The debugger display shows the
 * email, then the name as a postfix, then the enabled status.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public record UserJson
        : JsonRecord<string>
    {
        public required string Name { get; init; }
        public string? FirstName { get; init; }
        public string? LastName { get; init; }
        public string? Salutation { get; init; }
        public required string DbName { get; init; }
        public bool Active { get; init; }
        public string? Email { get; init; }
        public string? ExternalId { get; init; }
        public string? ExternalProvider { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Email)
                .Postfix.Add(Name)
                .Status.IsEnabled(Active);
    }
}
