using Microsoft.Playwright;

namespace System.Net.Http;

/// <summary>
/// Invokers whose browser keeps its profile (cookies, sign-ins) in a folder of its own, so a later
/// sign-in in the same folder finds it again.
/// </summary>
public static class PlaywrightUrlInvokers
{
	public static UrlInvoker Create(string ContainerPath) => new PlaywrightUrlInvoker(ContainerPath);

	private sealed class PlaywrightUrlInvoker(string ContainerPath) : UrlInvoker
	{
		/// <summary>
		/// The folder that holds the browser profile.
		/// </summary>
		public string ContainerPath { get; } = ContainerPath;

		public override async Task InvokeAsync(string Uri)
		{
			var Driver = await Playwright.CreateAsync().ConfigureAwait(false);
			var Context = await Driver.Chromium.LaunchPersistentContextAsync(ContainerPath, new() { Headless = false }).ConfigureAwait(false);
			Context.Close += (_, _) => Driver.Dispose();

			var Page = Context.Pages.FirstOrDefault() ?? await Context.NewPageAsync().ConfigureAwait(false);
			await Page.GotoAsync(Uri).ConfigureAwait(false);
		}
	}
}
