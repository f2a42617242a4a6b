/*
 * Asks the provider for the next delay for the given bulk action and awaits it through SafeDelay,
 * honouring Token.
 */
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public static class IBulkSearchDelayProviderExtensions
{
	public static async Task NextAsync(
		this IBulkSearchDelayProvider This,
		BulkActionJson? Current,
		CancellationToken Token = default)
	{
		var Delay = This.Next(
			Current);

		await SafeDelay
		          .DelayAsync(
			          Delay
			          , Token);
	}
}
