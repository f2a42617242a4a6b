/*
 * Runs a stream request and copies the returned stream into a temporary file, passing the token to
 * both steps.
 */
using System.IO;

namespace CYNOVIA.Clio.Http.Operations;

public static class IRequest_Stream_Extensions
{
	#region As methods

	public static async Task<TemporaryFile> AsTempoaryFileAsync(
		this IRequest<Stream> This,
		CancellationToken Token = default) =>
			await (await This.InvokeAsync(Token).DefaultAwait())
				.ToTemporaryFileAsync(Token).DefaultAwait();

	#endregion
}
