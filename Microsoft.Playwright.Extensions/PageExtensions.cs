namespace Microsoft.Playwright;

/// <summary>
/// Reads from and writes to a sign-in page.
/// </summary>
public static class PageExtensions
{
	/// <summary>
	/// The text the page keeps in its local storage under <paramref name="Key"/>, or null.
	/// </summary>
	public static Task<string?> GetLocalStorageAsync(this IPage This, string Key)
		=> This.EvaluateAsync<string?>("Key => window.localStorage.getItem(Key)", Key);

	/// <summary>
	/// The page's whole local storage as a JSON object of key and text.
	/// </summary>
	public static Task<string?> GetLocalStorageJsonAsync(this IPage This)
		=> This.EvaluateAsync<string?>("() => JSON.stringify(Object.fromEntries(Object.entries(window.localStorage)))");

	/// <summary>
	/// The value the page keeps in its IndexedDB database <paramref name="Database"/>, store
	/// <paramref name="Store"/>, under <paramref name="Key"/> (of the store, or of its index
	/// <paramref name="Index"/>), as JSON; null when there is none.
	/// </summary>
	public static Task<string?> GetDbJsonAsync(this IPage This, string Database, string Store, string Key, string? Index)
		=> This.EvaluateAsync<string?>(@"([Database, Store, Key, Index]) => new Promise((Resolve, Reject) => {
	const Open = indexedDB.open(Database);
	Open.onerror = () => Reject(Open.error);
	Open.onsuccess = () => {
		try {
			const Db = Open.result;
			let Source = Db.transaction(Store, 'readonly').objectStore(Store);
			if (Index) Source = Source.index(Index);
			const Get = Source.get(Key);
			Get.onerror = () => { Db.close(); Reject(Get.error); };
			Get.onsuccess = () => { Db.close(); Resolve(Get.result === undefined ? null : JSON.stringify(Get.result)); };
		} catch (Error) {
			Open.result.close();
			Resolve(null);
		}
	};
})", new[] { Database, Store, Key, Index });

	/// <summary>
	/// The user agent of the browser the page runs in.
	/// </summary>
	public static Task<string> GetUserAgentAsync(this IPage This)
		=> This.EvaluateAsync<string>("() => navigator.userAgent");

	/// <summary>
	/// Shows <paramref name="Message"/> in a bar at the top of the page, replacing an earlier one.
	/// </summary>
	public static Task ShowMessageAsync(this IPage This, string Message)
		=> This.EvaluateAsync(@"Message => {
	let Bar = document.getElementById('authentication-browser-message');
	if (!Bar) {
		Bar = document.createElement('div');
		Bar.id = 'authentication-browser-message';
		Bar.style.cssText = 'position:fixed;top:0;left:0;right:0;z-index:2147483647;padding:8px;background:#ffd;color:#000;border-bottom:1px solid #cc9;font:14px sans-serif;text-align:center';
		document.body.appendChild(Bar);
	}
	Bar.textContent = Message;
}", Message);

	/// <summary>
	/// Asks the user to sign in on their own organisation's address of the service, which the
	/// sign-in then reads the account's location from.
	/// </summary>
	public static Task ShowMessage_CustomerUrlRequiredAsync(this IPage This)
		=> This.ShowMessageAsync("Please open your organization's own address (customer URL) of the service and sign in there.");
}
