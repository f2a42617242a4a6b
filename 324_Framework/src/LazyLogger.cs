/*
 * Stores logger factories rather than loggers and resolves them each time the base class asks for
 * targets. Factories that return null are skipped.
 */
namespace Framework;

using System.Collections.Immutable;

public class LazyLogger:
	DelegatingLoggerBase
{
#region Properties
	private ImmutableArray<Func<ILogger>> Targets { get; set; } = ImmutableArray<Func<ILogger>>.Empty;
#endregion

#region Constructor
	public LazyLogger(LazyLoggerBuilder Builder):
		base(Builder)
	{
		Targets = Builder.Targets;
	}
#endregion

#region Methods
	protected override void ClearTargets() => Targets = ImmutableArray<Func<ILogger>>.Empty;

	/// <summary>
	/// Each call invokes every factory again. ToList makes them run once per call rather than on
	/// each enumeration.
	/// </summary>
	protected override IEnumerable<ILogger> GetTargets() => Targets.Select(x => x.Invoke()).WhereIsNotNull().ToList();
#endregion
}
