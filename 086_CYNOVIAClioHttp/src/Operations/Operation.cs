/*
 * Provides the base for API operations, holding the client and the URI configuration that each
 * derived operation is built with. Both are set once by the constructor and are exposed only to
 * subclasses as init properties.
 */
using CYNOVIA.Clio.Http.Uris;
using System.Diagnostics;

namespace CYNOVIA.Clio.Http.Operations;

public abstract record Operation : DisplayRecord
{
	protected ApiClient ApiClient { get; init; }

	protected UriConfiguration OperationUri { get; init; }

	protected Operation(ApiClient ApiClient, UriConfiguration OperationUri)
	{
		this.ApiClient = ApiClient;
		this.OperationUri = OperationUri;
	}

	#region DebuggerDisplay

	public override string ToString()
	{
		var builder = new StringBuilder();

		builder.Append(nameof(Operation));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// Adds nothing beyond the base members.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder) =>
        base.PrintMembers(builder);

	#endregion
}

public abstract record Operation<TJson> : Operation
{
	protected Operation(ApiClient ApiClient, UriConfiguration OperationUri)
		: base(ApiClient, OperationUri) { }

	#region DebuggerDisplay

	public override string ToString()
	{
		var builder = new StringBuilder();

		// nameof on the generic type yields "Operation", so this text starts the same way as the
		// non-generic base.
		builder.Append(nameof(Operation));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder) =>
        base.PrintMembers(builder);

	#endregion
}
