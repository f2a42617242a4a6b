/*
 * Streams typed items from an endpoint. Subclasses implement the token-only ListInternalAsync,
 * often by calling the URL overload, which passes that URL and ListPageSize to ListPagesAsync.
 * ListAsync then runs every item through ApplyPostProcessing and drops any that come back null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UniversalMigrator.Connectivity.Sharepoint;

public abstract class Endpoint <TJson> : Endpoint
	where TJson : DisplayRecord
{
	protected static int	PageSize_Default	{ get; } = 100;
	protected static int	PageSize_Small		{ get; } = 10;
	protected static int	PageSize_Micro		{ get; } = 1;

	public IAsyncEnumerable<TJson> ListAsync
	(
		CancellationToken		Token				= default
	)
	=>
	ListAsync<TJson>(Token);

	/// <summary>
	/// Through EnumeratorCancellation, a token given to WithCancellation on the returned stream
	/// also reaches ListInternalAsync.
	/// </summary>
	public async IAsyncEnumerable<T> ListAsync<T>
	(
		[EnumeratorCancellation]
		CancellationToken		Token				= default
	)
	{
		await foreach (var i in ListInternalAsync<T>(Token).DefaultAwait())
		{
			// A null result filters the item out; otherwise the pattern binds the kept value to j.
			if (ApplyPostProcessing(i) is var j and not null)
			{
				yield return j;
			}
		}
	}

	/// <summary>
	/// By default this returns the input unchanged, so ListAsync filters nothing unless a subclass
	/// overrides it.
	/// </summary>
	protected virtual T ApplyPostProcessing <T>
	(
		T						Input
	)
	=>
	Input;

	protected abstract IAsyncEnumerable<T> ListInternalAsync <T>
	(
		CancellationToken		Token
	);

	protected virtual IAsyncEnumerable<T> ListInternalAsync <T>
	(
		string					Url,
		CancellationToken		Token
	)
	=>
	ListPagesAsync<T>(Url, ListPageSize())
	.AsItems
	(
		Token
	);

	/// <summary>
	/// Subclasses can override this to pick PageSize_Small or PageSize_Micro instead of the default
	/// of 100.
	/// </summary>
	protected virtual int ListPageSize ()
	=>
	PageSize_Default;
}
