namespace HtmlAgilityPack;

/// <summary>
/// One input element of a form: its name and value. Part-local until System.Extensions holds the
/// HtmlAgilityPack helpers (other connectivity parts call them too).
/// </summary>
internal sealed record InputNode
{
	public required string Name { get; init; }

	public string? Value { get; init; }
}

/// <summary>
/// Names of the inputs that ASP.NET forms carry.
/// </summary>
internal static class InputNodeNames
{
	/// <summary>The anti-forgery token, posted back both as a field and as a cookie.</summary>
	public const string RequestVerificationToken = "__RequestVerificationToken";
}

internal static class InputNodeExtensions
{
	/// <summary>
	/// The named input elements below the node, by name (names compare ignoring case); the first of
	/// two inputs with one name wins.
	/// </summary>
	public static Dictionary<string, InputNode> GetInputNodeDictionary(this HtmlNode This)
	{
		var Result = new Dictionary<string, InputNode>(StringComparer.OrdinalIgnoreCase);
		foreach (var Node in This.SelectNodes("//input[@name]") ?? Enumerable.Empty<HtmlNode>())
		{
			var Name = Node.GetAttributeValue("name", string.Empty);
			if (Name.IsNotBlank() && !Result.ContainsKey(Name))
			{
				Result[Name] = new InputNode { Name = Name, Value = HtmlEntity.DeEntitize(Node.GetAttributeValue("value", string.Empty)) };
			}
		}
		return Result;
	}
}
