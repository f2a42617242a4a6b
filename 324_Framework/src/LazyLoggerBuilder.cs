/*
 * Immutable builder record holding the logger factories for LazyLogger. Build passes the builder
 * itself, so the logger copies Targets at construction and later with-copies do not change loggers
 * already built.
 */
using System.Collections.Immutable;
using System.Text;

namespace Framework;

public record LazyLoggerBuilder:
	DelegatingLoggerBuilder
{
#region Properties
	public ImmutableArray<Func<ILogger>> Targets { get; init; } = ImmutableArray<Func<ILogger>>.Empty;
#endregion

#region Methods
	public override ILogger Build() => new LazyLogger(this);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(LazyLoggerBuilder));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		// Targets is written after any base members, with a comma separator only when the base
		// wrote something.
		builder.Append($"Targets = {Targets}");
		return true;
	}
#endregion
}
