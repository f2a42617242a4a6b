/*
 * Wraps a Serilog logger as an ILogger and owns it. Disposal disposes the wrapped logger once, and
 * later Dispose calls do nothing.
 */
namespace Framework;

public partial class SerilogLogger:
	ILogger
{
#region Properties
	private readonly Serilog.Core.Logger Logger;
	/// <summary>
	/// Set after the first disposal so repeated Dispose calls skip the inner logger.
	/// </summary>
	private          bool                disposedValue;
#endregion

#region Constructor
	public SerilogLogger(Serilog.Core.Logger Logger)
	{
		this.Logger = Logger;
	}
#endregion

#region Methods
	protected virtual void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			// The inner logger is released only on an explicit Dispose call.
			if (disposing)
			{
				Logger.Dispose();
			}
			disposedValue = true;
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
#endregion
}
