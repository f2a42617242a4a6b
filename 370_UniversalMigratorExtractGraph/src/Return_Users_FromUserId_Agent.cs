/*
 * Fetches one Graph user by the value taken from Filter and always yields exactly one result,
 * which holds the user list, the caught exception, or neither.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.Graph.Models;
using Microsoft.Graph.Users.Item;
using Microsoft.Kiota.Abstractions;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Graph;

internal class Return_Users_FromUserId_Agent
	: Return_Agent<Return_Users_FromUserId>
{
	public required Return_Users_FromUserId_Filter Filter
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> InvokeInternalAsync( ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token )
	{
		ImmutableArray<User>? Success = null;

		Exception Error = null;

		try
		{
			string? Value = Filter.TryGetValue();

			// A blank value skips the request, so Success and Error both stay null.
			if ( Value.IsNotBlank() )
			{
				User? Result = await ApiClient.Client.Users[ Value ].GetAsync( null, Token ).DefaultAwait();

				// WhereIsNotNull drops a null response, which leaves an empty array instead.
				Success = new User[] { Result }.WhereIsNotNull().ToImmutableArray();
			}
		}
		catch ( Exception E )
		{
			Error = E;
		}

		yield return new Return_Users_FromUserId_Results() { Success = Success, Error = Error };
	}
}
