using System.Data;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.FirmCentral
{
	/// <summary>
	/// Helpers for turning user input into a Shard and for spotting the central login server.
	/// </summary>
	public static class Shards
	{
		/// <summary>
		/// Placeholder for "no shard chosen", kept apart from Default so callers can tell an unset
		/// shard from the central login server.
		/// </summary>
		public static Shard None { get; } = new()
		                                    {
			                                    Name = Literals.Null
		                                    };

		/// <summary>
		/// Name keeps the scheme and HostName does not, matching what TryParse produces for the
		/// same address.
		/// </summary>
		public static Shard Default { get; } = new()
		                                       {
			                                       Name = "https://login.firmcentral.com",
			                                       HostName = "login.firmcentral.com"
		                                       };

		public static Shard? TryParse(string Input)
			=> new[]
			   {
				   Input,
				   Uri.UriSchemeHttps + Uri.SchemeDelimiter + Input
			   }.Aggregate((Shard?)null, (Current, Each) =>
			                             {
				                             // The first candidate that parses wins, so an input
				                             // that already carries a scheme is never prefixed.
				                             if(Current is not null)
					                             return Current;

				                             // Name takes Uri.ToString(), which can differ from
				                             // the input, for example by adding a trailing slash.
				                             if(Uri.TryCreate(uriString: Each, uriKind: UriKind.Absolute, out var uri))
					                             return new()
					                                    {
						                                    HostName = uri.Host,
						                                    Name = uri.ToString()
					                                    };

				                             return null;
			                             });

		public static bool IsShard(Dictionary<string,string> Input)
		{
			// Starts at true and is ANDed once per required host, so every listed host must be
			// present.
			var result = true;
			foreach(var Key in new[]
			                   {
				                   "login.firmcentral.com"
			                   })
				result &= Input.Keys.Where(x => x.AsText()
				                                 .Equals(Key))
				               .Any();
			return result;
		}
	}

	/// <summary>
	/// A shard is an apparantly disconnected server to the load-balanced instance of FirmCentral at login.firmcentral.com, executable only when hitting the servers of directly on the company LAN
	/// using the server name of the corresponding shard, as returned by this call ("x.firmcentral.com").
	/// Shards are used to speed up API calls as they don't have to be routed through the load balancer at login.firmcentral.com
	/// </summary>
	[PublicAPI]
	public record Shard: DisplayRecord
	{
		/// <summary>
		/// The shards root API path, to be used in all subsequent API calls in place of login.firmcentral.com
		/// </summary>
		public string Name { get; init; }

		public string HostName { get; init; }


		/// <summary>
		/// Shows the full address as the data and the bare host after it.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder: Builder).Data.Add(value: Name)
			       .Postfix.Add(value: HostName);
	}
}
