/*
 * Adds a contact_id value to the filter request body whenever the base filter yields content, and
 * shows that value in the debugger display and record text.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record ContactIdFilterRequestJson : FilterRequestJson
{
	public long Contact_Id { get; init; }

	#region Content methods

	protected override ExpandoObject? GetNextContent()
	{
		var content = base.GetNextContent();

		// A null base content stays null, so no contact_id is sent without a base body. A
		// Contact_Id of zero is still added.
		if (content == default)
			return default;

		return content.AddProperty(Contact_Id, "contact_id");
	}

	#endregion

	#region DebuggerDisplay methods

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data
				.AddExpression(Contact_Id, nameof(Contact_Id));

	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(ContactIdFilterRequestJson));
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

		builder.Append("Contact_Id = ");
		builder.Append(Contact_Id);

		return true;
	}

	#endregion
}
