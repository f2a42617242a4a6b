// Stands in for Serilog's TextWriter sink (the ILogEventSink behind WriteTo.TextWriter), which no served package provides.
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

namespace Serilog.Sinks.TextWriter;

/// <summary>
/// Renders each event with the formatter and writes it to the writer, one event at a time, flushing
/// after each.
/// </summary>
public sealed class TextWriterSink : ILogEventSink
{
	private readonly System.IO.TextWriter TextWriter;
	private readonly ITextFormatter Formatter;
	private readonly object SyncRoot = new();

	public TextWriterSink(System.IO.TextWriter TextWriter, ITextFormatter Formatter)
	{
		this.TextWriter = TextWriter;
		this.Formatter = Formatter;
	}

	public void Emit(LogEvent logEvent)
	{
		ArgumentNullException.ThrowIfNull(logEvent);
		lock (SyncRoot)
		{
			Formatter.Format(logEvent, TextWriter);
			TextWriter.Flush();
		}
	}
}
