/*
 * Pins the generic API client results to the LandeDex UserJson and ApiClient types, so a generic
 * result can be rewrapped as this record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LandeDex;

namespace UniversalMigrator.Common.LandeDex.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
	public ApiClientInfoResults () { }
	/// <summary>
	/// Only these seven members are carried over from Results.
	/// </summary>
	public ApiClientInfoResults (ApiClientInfoResults<UserJson, ApiClient> Results)
	{
		this.ApiClients = Results.ApiClients;
		this.ByClient = Results.ByClient;
		this.ByUser = Results.ByUser;
		this.ByClients = Results.ByClients;
		this.ByUsers = Results.ByUsers;
		this.DefaultClient = Results.DefaultClient;
		this.DefaultUser = Results.DefaultUser;
	}

	public override string ToString ()
	{
		var x = new System.Text.StringBuilder ();
		x.Append (value: $"{GetType ().Name} {{");
		// A space goes before the closing brace only when PrintMembers wrote something, giving
		// text like "ApiClientInfoResults { ... }".
		if (PrintMembers (builder: x))
			x.Append (value: ' ');
		x.Append (value: '}');
		return x.ToString ();
	}

	protected override bool PrintMembers (System.Text.StringBuilder builder) => base.PrintMembers (builder: builder);

	public override int GetHashCode () => base.GetHashCode ();

	/// <summary>
	/// The same instance is equal at once, and otherwise base equality decides.
	/// </summary>
	public virtual bool Equals (ApiClientInfoResults? other) => ReferenceEquals (objA: this, objB: other) || base.Equals (other: other!);

	/// <summary>
	/// Used by with-expressions to clone through the base copy constructor.
	/// </summary>
	protected ApiClientInfoResults (ApiClientInfoResults original)
		: base (original: original)
	{}
}
