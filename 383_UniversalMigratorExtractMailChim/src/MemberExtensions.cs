using System.Text.Json;
using MailChimp.Net.Models;

namespace UniversalMigrator.Extract.MailChimp.Agents;

/// <summary>
/// Reads a subscriber's merge fields by their default tags; a field the audience lacks gives blank.
/// </summary>
internal static class MemberExtensions
{
	public static string GetFirstName(this Member This) => This.GetMergeField("FNAME");

	public static string GetLastName(this Member This) => This.GetMergeField("LNAME");

	public static string GetPhone(this Member This) => This.GetMergeField("PHONE");

	public static string GetCompany(this Member This) => This.GetMergeField("COMPANY");

	/// <summary>
	/// The ADDRESS field: an object of addr1, addr2, city, state, zip and country, or blank text when
	/// the subscriber has none.
	/// </summary>
	public static (string Line1, string Line2, string City, string Region, string PostalCode, string Country) GetAddress(this Member This)
	{
		JsonElement? Address = This.MergeFields?.TryGetValue("ADDRESS") is JsonElement { ValueKind: JsonValueKind.Object } Value ? Value : null;

		string Get(string Name) => (Address is { } Element && Element.TryGetProperty(Name, out var Part) ? ((JsonElement?)Part).TryGetString() : null) ?? string.Empty;

		return (Get("addr1"), Get("addr2"), Get("city"), Get("state"), Get("zip"), Get("country"));
	}

	private static string GetMergeField(this Member This, string Tag) => This.MergeFields?.TryGetValue(Tag) switch
	{
		string Text => Text,
		JsonElement Element => ((JsonElement?)Element).TryGetString() ?? string.Empty,
		_ => string.Empty,
	};
}
