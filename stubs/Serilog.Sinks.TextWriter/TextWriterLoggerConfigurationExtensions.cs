// Stands in for Serilog's TextWriter sink configuration (WriteTo.TextWriter), which no served package provides.
using Serilog.Configuration;
using Serilog.Formatting.Display;
using Serilog.Sinks.TextWriter;

namespace Serilog;

public static class TextWriterLoggerConfigurationExtensions
{
	private const string DefaultOutputTemplate = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}";

	/// <summary>
	/// Writes each event to the writer, rendered with the output template.
	/// </summary>
	public static LoggerConfiguration TextWriter(this LoggerSinkConfiguration sinkConfiguration, TextWriter textWriter, string outputTemplate = DefaultOutputTemplate)
	{
		ArgumentNullException.ThrowIfNull(sinkConfiguration);
		ArgumentNullException.ThrowIfNull(textWriter);
		ArgumentNullException.ThrowIfNull(outputTemplate);

		return sinkConfiguration.Sink(new TextWriterSink(textWriter, new MessageTemplateTextFormatter(outputTemplate)));
	}
}
