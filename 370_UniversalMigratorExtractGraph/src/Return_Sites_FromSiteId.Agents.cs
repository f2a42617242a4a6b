using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;
internal class Return_Sites_FromSiteId_Agent : UniversalMigrator.Extract.Graph.Return_Agent<Return_Sites_FromSiteId>
{
	public required Return_Sites_FromSiteId_Filter Filter { protected get; init; }

	/// <summary>
	/// Builds candidate site IDs in order: the raw input, then, if it parses as a URI,
	/// host-plus-path forms from the full path down to the bare host.
	/// </summary>
	protected IEnumerable<string> GetFilters(string Input)
	{
		if (Input.IsNotBlank()) yield return Input;

		var Uri = Input.Parse().AsUri().TryGetValue();

		if (Uri is null) yield break;
		var Paths = Uri.AbsolutePath.SplitPath(StringSplitOptions.RemoveEmptyEntries);

		// Counts down so the most specific path comes first. For path /sites/a this yields host
		// with sites/a, then with sites, then the host alone.
		for (int i = Paths.Length; i >= 0; i--)
		{
			var Host = Uri.Host;
			var Path = "";
			if (i > 0)
			{
				// The colon after the host marks where the server-relative path begins.
				Host += ":";
				Path = Paths.Take(i).JoinPathWeb(1);
			}

			yield return
				new[] {
					Host,
					Path
				}
					.WhereIsNotBlank()
					.JoinPathWeb(1);
		}
	}

	protected override async IAsyncEnumerable<object> InvokeInternalAsync(Connectivity.Graph.ApiClient ApiClient, CancellationToken Token)
	{
		ImmutableArray<Microsoft.Graph.Models.Site>? Success = default;
		Exception? Exception = null;
		// Candidates are tried in turn; a failure stores its exception and moves on.
		foreach (var Input in GetFilters(Filter.TryGetValue()).ToList())
		{
			try
			{
				if (Input is string ID && ID.IsNotBlank())
				{
					var Entity =
						await ApiClient.Client
							.Sites[ID]
							.GetAsync(
								null,
								Token
							)
							.DefaultAwait();
					// A null entity still ends the search, leaving an empty array rather than
					// null.
					Success =
					new[]
						{
							Entity
						}
						.WhereIsNotNull()
						.ToImmutableArray();
					// Drops errors from earlier candidates so a later success reports none.
					Exception = default;
					break;
				}
			}
			catch (Exception e)
			{
				Exception = e;
			}
		}

		// If every candidate failed, Error holds the last exception and Success stays null.
		yield return new Return_Sites_FromSiteId_Results() { Success = Success, Error = Exception };
	}
}
internal class Return_Sites_FromUserId_Agent : UniversalMigrator.Extract.Graph.Return_Agent<Return_Sites_FromUserId>
{
	public required Return_Sites_FromUserId_Filter Filter { protected get; init; }

	protected override async IAsyncEnumerable<object> InvokeInternalAsync(Connectivity.Graph.ApiClient ApiClient, CancellationToken Token)
	{
		ImmutableArray<Microsoft.Graph.Models.Site>? Success = default;
		Exception? Exception = default;
		try
		{
			var Filter = this.Filter.TryGetValue();

			// A blank or missing user ID leaves both Success and Error null.
			if (Filter?.IsNotBlank() == true)
			{
				var Entities =
					await ApiClient.Client.Users[Filter]
						.FollowedSites
						.ListAsync(Token)
						.ToListAsync(Token)
						.DefaultAwait();
				Success = Entities.ToImmutableArray();
			}
		}
		catch (Exception e)
		{
			Exception = e;
		}

		yield return new Return_Sites_FromUserId_Results() { Success = Success, Error = Exception };
	}
}
