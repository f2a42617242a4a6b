using System.Text.Json;

namespace UniversalMigrator.Extract.Clio.Agents;

/// <summary>
/// The contact fields that the service sends but the contact record of the client library does not
/// name; they arrive in the record's extension data under the service's own names.
/// </summary>
static class ContactJsonExtensions
{
	extension(ContactJson This)
	{
		/// <summary>
		/// The contact's initials (<c>initials</c>).
		/// </summary>
		public string? Initials => This.GetExtensionText("initials");

		/// <summary>
		/// The e-mail address the contact signs in to the client portal with (<c>clio_connect_email</c>).
		/// </summary>
		public string? Clio_Connect_Email => This.GetExtensionText("clio_connect_email");
	}

	static string? GetExtensionText(this ContactJson This, string Name)
		=> This.JsonExtensionData is { } Data && Data.TryGetValue(Name, out var Value) && Value.ValueKind == JsonValueKind.String ? Value.GetString() : null;
}
