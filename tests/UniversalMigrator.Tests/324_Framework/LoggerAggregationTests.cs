/*
 * Tests combining loggers. Aggregate sends each entry to every non-null target, once for each time
 * that target is listed. WithPrefix puts a prefix placeholder in front of the template and the
 * prefix in front of the values. A lazy logger calls its target function again for every entry and
 * drops the entry when that function returns null.
 */
using Framework;

namespace UniversalMigrator.Tests.Framework;

public class LoggerAggregationTests
{
	private sealed class RecordingLogger : ILogger
	{
		public List<string> Entries { get; } = [];

		/// <summary>
		/// Records level, template and values as one string, so a test can compare exactly what
		/// each target got.
		/// </summary>
		public void Log(LogLevel Type, Exception? exception, string messageTemplate, params object?[] propertyValues) =>
			Entries.Add($"{Type} {messageTemplate} [{string.Join(", ", propertyValues)}]");

		public void Dispose()
		{
		}
	}

	[Fact]
	public void Aggregate_SendsEachEntryToEveryTarget_WithPrefixFirst()
	{
		var A = new RecordingLogger();
		var B = new RecordingLogger();

		using var Logger = new ILogger[] { A, null!, B, A }.Aggregate().WithPrefix("Agent").Build();
		Logger.Warning("Copied {Count}", 3);

		// A stands twice among the targets, so it gets the entry twice; the null target is dropped.
		var Expected = "Warning {TypePrefix1_1,-25}:  Copied {Count} [Agent, 3]";
		Assert.Equal([Expected, Expected], A.Entries);
		Assert.Equal([Expected], B.Entries);
	}

	[Fact]
	public void Lazy_FetchesTargetsOnEveryEntry_SkippingNull()
	{
		RecordingLogger? Current = null;
		var First = new RecordingLogger();
		var Second = new RecordingLogger();

		using var Logger = new LazyLoggerBuilder().AppendTargets(() => Current!).Build();
		// Current is still null here, so this entry reaches no logger.
		Logger.Information("none");
		Current = First;
		Logger.Information("one");
		Current = Second;
		Logger.Information("two");

		Assert.Equal(["Information one []"], First.Entries);
		Assert.Equal(["Information two []"], Second.Entries);
	}
}
