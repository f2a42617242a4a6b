namespace UniversalMigrator.Extract.Quickbooks.Agents;

/// <summary>
/// The names that the agents put into child packet ids (e.g. a contact's postal address), so a
/// contact's children of different kinds get different ids. Each value is its own name.
/// </summary>
internal static class Nouns
{
	public const string PostalAddress = nameof(PostalAddress);
	public const string EmailAddress = nameof(EmailAddress);
}
