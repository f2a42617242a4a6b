/*
 * Immutable record of a user's id, display name and email, with these three set to empty strings
 * at construction so they start non-null.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record EmailUserJson : JsonBase, IHasId<string>, IHasId
{
	public EmailUserJson() : base()
	{
		this.Id = string.Empty;
		this.DisplayName = string.Empty;
		this.Email = string.Empty;
	}

	public string Id { get; init; }

	public string DisplayName { get; init; }

	public string Email { get; init; }

	public string Organization { get; init; }

	public string PrimaryCabinet { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Debugger text shows the id, the email as data, then the display name last.
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.Id).Data.Add(this.Email).Postfix.Add(this.DisplayName);
	}
}
