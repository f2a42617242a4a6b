/*
 * Immutable record holding a download token, which also serves as its string id for IHasId<string>
 * and in the debugger display. ToString and PrintMembers print it in record layout.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record DownloadTokenJson
	: DisplayRecord, IHasId<string>
{
	/// <summary>
	/// The field starts as JsonPropertyNames.Token.Null() and is replaced when Token is set in an
	/// initializer.
	/// </summary>
	private readonly string Token_ = JsonPropertyNames.Token.Null();

	public string Token { get => Token_; init => Token_ = value; }
	/// <summary>
	/// This is an explicit interface member, so the id is reached only through an
	/// IHasId&lt;string&gt; reference.
	/// </summary>
	string IHasId<string>.Id => Token;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(Token);

	/// <remarks>
	/// Overriding <see cref="Object.ToString()"/>
	/// degrades any debug info on visualizers.
	/// </remarks>
	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(DownloadTokenJson));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Token));
		builder.Append(" = ");
		builder.Append(Token);

		return true;
	}
}
