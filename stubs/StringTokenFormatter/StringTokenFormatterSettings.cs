// Stands in for StringTokenFormatter (not served here): the settings the tree reads, i.e. the token
// syntax that marks a token in a template.
namespace StringTokenFormatter;

/// <summary>
/// How templates mark their tokens.
/// </summary>
public record StringTokenFormatterSettings
{
	/// <summary>
	/// Tokens written in braces, e.g. <c>{Name}</c>.
	/// </summary>
	public static StringTokenFormatterSettings Default { get; } = new();

	public TokenSyntax Syntax { get; init; } = new("{", "}");
}

/// <summary>
/// The markers written before and after a token name.
/// </summary>
public record TokenSyntax(string Start, string End)
{
	/// <summary>
	/// The token name as a template writes it, e.g. "Name" gives "{Name}".
	/// </summary>
	public string Tokenize(string TokenName) => Start + TokenName + End;
}
