namespace System.Threading.Tasks;

public static class TaskExtensions_WaitSafelyAsync
{
	/// <summary>
	/// Waits for the task and hands back its failure instead of throwing it; null when it ran to
	/// completion.
	/// </summary>
	public static async Task<Exception?> WaitSafelyAsync(this Task This)
	{
		Exception? Result = null;

		try
		{
			await This.DefaultAwait();
		}
		catch (Exception Exception)
		{
			Result = Exception;
		}

		return Result;
	}
}
