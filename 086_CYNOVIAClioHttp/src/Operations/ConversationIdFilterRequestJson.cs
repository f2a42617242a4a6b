/*
 * Adds a conversation_id value on top of whatever body the base filter builds, and carries it into
 * the debugger display and record text.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record ConversationIdFilterRequestJson : FilterRequestJson
{
	public long Conversation_Id { get; init; }

	#region Content methods

	protected override ExpandoObject? GetNextContent()
	{
		var content = base.GetNextContent();

		if (content == default)
			return default;

		return content.AddProperty(Conversation_Id, "conversation_id");
	}

	#endregion

	#region DebuggerDisplay methods

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data
				.AddExpression(Conversation_Id, nameof(Conversation_Id));

	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(ConversationIdFilterRequestJson));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator is written only when the base printed members. For example, when the base
		// prints nothing the result holds "Conversation_Id = 7" alone.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Conversation_Id = ");
		builder.Append(Conversation_Id);

		return true;
	}

	#endregion
}
