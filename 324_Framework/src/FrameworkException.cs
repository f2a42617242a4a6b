namespace Framework;

/// <summary>
/// A failure that the framework's own code reports, e.g. a record without the id it needs.
/// </summary>
public class FrameworkException : Exception
{
	public FrameworkException(string Message) : base(Message)
	{
	}
}
