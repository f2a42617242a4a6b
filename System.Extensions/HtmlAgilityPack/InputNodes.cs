namespace HtmlAgilityPack;

/// <summary>
/// One input element of a form: its name and value.
/// </summary>
public sealed record InputNode
{
	public required string Name { get; init; }

	public string? Value { get; init; }
}

/// <summary>
/// Names of the inputs that ASP.NET forms carry.
/// </summary>
public static class InputNodeNames
{
	/// <summary>The anti-forgery token, posted back both as a field and as a cookie.</summary>
	public const string RequestVerificationToken = "__RequestVerificationToken";

	/// <summary>The control that a Web Forms postback is raised for.</summary>
	public const string EventTarget = "__EVENTTARGET";

	/// <summary>
	/// The hidden state fields of an ASP.NET Web Forms page, which a replayed postback sends back.
	/// </summary>
	public static IReadOnlyList<string> AspNet { get; } = ["__VIEWSTATE", "__VIEWSTATEGENERATOR", "__VIEWSTATEENCRYPTED", "__EVENTVALIDATION", EventTarget, "__EVENTARGUMENT", "__LASTFOCUS", "__PREVIOUSPAGE"];
}

public static class InputNodeExtensions
{
	/// <summary>
	/// The named input elements below the node, by name (names compare ignoring case); the first of
	/// two inputs with one name wins. With use, only the inputs whose names it holds.
	/// </summary>
	public static Dictionary<string, InputNode> GetInputNodeDictionary(this HtmlNode This, IEnumerable<string>? use = null)
	{
		var Names = use is null ? null : new HashSet<string>(use, StringComparer.OrdinalIgnoreCase);
		var Result = new Dictionary<string, InputNode>(StringComparer.OrdinalIgnoreCase);
		foreach (var Node in This.SelectNodes("//input[@name]") ?? Enumerable.Empty<HtmlNode>())
		{
			var Name = Node.GetAttributeValue("name", string.Empty);
			if (Name.IsNotBlank() && !Result.ContainsKey(Name) && (Names is null || Names.Contains(Name)))
			{
				Result[Name] = new InputNode { Name = Name, Value = HtmlEntity.DeEntitize(Node.GetAttributeValue("value", string.Empty)) };
			}
		}
		return Result;
	}
}
