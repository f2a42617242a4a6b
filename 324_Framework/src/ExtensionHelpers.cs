namespace Framework;

/// <summary>
/// Runs an extension's start or stop and records each phase in its State: requested, then success
/// or faulted. A failure is passed on to the caller.
/// </summary>
public static class ExtensionHelpers
{
	public static class StartExtension
	{
		public static Task InvokeAsync(Extension Extension) =>
			ExtensionHelpers.InvokeAsync(Extension, ExtensionState.Start_Requested, ExtensionState.Start_Success, ExtensionState.Start_Faulted, x => x.StartAsync());
	}

	public static class StopExtension
	{
		public static Task InvokeAsync(Extension Extension) =>
			ExtensionHelpers.InvokeAsync(Extension, ExtensionState.Stop_Requested, ExtensionState.Stop_Success, ExtensionState.Stop_Faulted, x => x.StopAsync());
	}

	private static async Task InvokeAsync(Extension Extension, ExtensionState Requested, ExtensionState Success, ExtensionState Faulted, Func<IExtensionInternals, Task> Action)
	{
		Extension.State = Requested;
		try
		{
			await Action(Extension).ConfigureAwait(false);
			Extension.State = Success;
		}
		catch
		{
			Extension.State = Faulted;
			throw;
		}
	}
}
