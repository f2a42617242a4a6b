using Microsoft.Playwright;

namespace System.Net.Http;

/// <summary>
/// The invokers a browser sign-in names when it keeps no browser profile of its own.
/// </summary>
public static class UrlInvokers
{
	/// <summary>
	/// Opens the pages in the user's browser, with the cookies and sign-ins it already holds.
	/// </summary>
	public static UrlInvoker Shared { get; } = new SystemBrowserUrlInvoker(IsPrivate: false);

	/// <summary>
	/// Opens the pages in a private window, which keeps nothing after it closes.
	/// </summary>
	public static UrlInvoker Private { get; } = new SystemBrowserUrlInvoker(IsPrivate: true);

	private sealed class SystemBrowserUrlInvoker(bool IsPrivate) : UrlInvoker
	{
		public bool IsPrivate { get; } = IsPrivate;

		public override async Task InvokeAsync(string Uri)
		{
			if (IsPrivate)
			{
				// A browser with a fresh profile, thrown away when its window closes.
				var Driver = await Playwright.CreateAsync().ConfigureAwait(false);
				var Browser = await Driver.Chromium.LaunchAsync(new() { Headless = false }).ConfigureAwait(false);
				Browser.Disconnected += (_, _) => Driver.Dispose();

				var Page = await Browser.NewPageAsync().ConfigureAwait(false);
				await Page.GotoAsync(Uri).ConfigureAwait(false);
			}
			else
			{
				Process.Start(new ProcessStartInfo(Uri) { UseShellExecute = true })?.Dispose();
			}
		}
	}
}
