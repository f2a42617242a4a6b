/*
 * Holds a primary contact record whose init-only properties default to empty strings or an empty
 * list, so a field left unset reads as empty rather than null. Its debugger display first runs the
 * base builder, then adds the first, middle and last names together as one data entry, the account
 * name as a second entry, and the email as a postfix.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record PrimaryContactJson : JsonBase
{
    public ImmutableList<CustomFieldValueJson> CustomFieldValues { get; init; } = [];
    public bool IsDeleted { get; init; }
    public string Email { get; init; } = string.Empty;
    public string Mobile { get; init; } = string.Empty;
    public string Home { get; init; } = string.Empty;
    public string Office { get; init; } = string.Empty;
    /// <summary>
    /// Ext is typed as object, so it can hold a non-string value even though its default is an
    /// empty string.
    /// </summary>
    public object Ext { get; init; } = string.Empty;
    public string Fax { get; init; } = string.Empty;
    public string Salutation { get; init; } = string.Empty;
    public string Position { get; init; } = string.Empty;
    public string Prefix { get; init; } = string.Empty;
    public string FirstName { get; init; } = string.Empty;
    public string LastName { get; init; } = string.Empty;
    public string MiddleName { get; init; } = string.Empty;
    public string AccountName { get; init; } = string.Empty;
    public string DisplayName { get; init; } = string.Empty;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(new string[] { FirstName, MiddleName, LastName })
        .Data.Add(AccountName)
        .Postfix.Add(Email);
}
