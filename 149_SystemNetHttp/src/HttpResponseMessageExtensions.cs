// ReSharper disable once CheckNamespace
namespace System.Net.Http;


/// <summary>
/// Extensions for <see cref="HttpResponseMessage"/> to read as <see cref="TemporaryFile"/>.
/// </summary>
public static class HttpResponseMessageExtensions
{
	/// <summary>
	/// Read the success result as a temporary file.
	/// </summary>
	/// <param name="This">Message.</param>
	/// <param name="Token">Cancellation token.</param>
	public static async Task<TemporaryFile?> ReadSuccessAsTemporaryFileAsync(
		this Task<HttpResponseMessage> This,
		CancellationToken Token = default
	)
	{
		TemporaryFile? o = null;
		// Awaits the response before checking it; a failed task propagates its exception.
		var Message = await This;
		// Non-success responses return null, and their content is left unread.
		if (Message.IsSuccessStatusCode)
		{
			o = await Message.ReadSuccessAsTemporaryFileAsync(Token);
		}

		return o;
	}


	/// <summary>
	/// Read the success result as a temporary file.
	/// </summary>
	/// <param name="This">Message.</param>
	/// <param name="Token">Cancellation token.</param>
	public static async Task<TemporaryFile?> ReadSuccessAsTemporaryFileAsync(
		this HttpResponseMessage This,
		CancellationToken Token = default
	)
	{
		TemporaryFile? o = null;
		if (This.IsSuccessStatusCode)
		{
			o = await This.ReadAsTemporaryFileAsync(Token);
		}

		return o;
	}


	/// <summary>
	/// Read the result as a temporary file, regardless if it is a success or not.
	/// </summary>
	/// <param name="This">Message.</param>
	/// <param name="Token">Cancellation token.</param>
	public static Task<TemporaryFile> ReadAsTemporaryFileAsync(
		this HttpResponseMessage This,
		CancellationToken Token = default
	)
	{
		// Reads the body whatever the status code.
		return This.Content.ReadAsTemporaryFileAsync(Token);
	}

	/// <summary>
	/// Read the content as a temporary file, regardless if it is a success or not.
	/// </summary>
	/// <param name="This">Content.</param>
	/// <param name="Token">Cancellation token.</param>
	// ReSharper disable once MemberCanBePrivate.Global
	public static async Task<TemporaryFile> ReadAsTemporaryFileAsync(
		this HttpContent This,
		CancellationToken Token = default
	)
	{
		// Reads the content stream and copies it into a temporary file; the token is passed to
		// both steps.
		var tr = await This.ReadAsStreamAsync(Token);
		var o = await tr.ToTemporaryFileAsync(Token);
		return o;
	}
}
