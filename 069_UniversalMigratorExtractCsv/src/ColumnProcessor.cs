/*
 * Column processors turn one parsed CSV row (a DynamicCsv) into a typed value through GetValue.
 * ConstantColumnProcessor ignores the row, and FuncColumnProcessor hands it to a delegate.
 * MultiColumnProcessor holds an ordered list of header references. The First variants return the
 * first listed column whose text is present and parses, or a type default if none does. The
 * remaining variants pass every column's lookup result, in order, to a combining helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CsvHelper;
using System.Collections.Immutable;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Csv;

public record ConstantColumnProcessor<T> : DisplayRecord, IColumnProcessor<T>
{
	/// <summary>
	/// Returned unchanged for every row.
	/// </summary>
	public T Constant { get; init; }

	public ConstantColumnProcessor(T Constant)
	{
		this.Constant = Constant;
	}

	public T GetValue(DynamicCsv Input) => Constant;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Constant);
}

public abstract record MultiColumnProcessor<T> : DisplayRecord, IColumnProcessor<T>
{
	/// <summary>
	/// Order matters: it is the priority order for the First variants and the join order for the
	/// combining variants.
	/// </summary>
	public ImmutableArray<HeaderReference> ColumnNames { get; init; }

	protected MultiColumnProcessor(IEnumerable<HeaderReference> ColumnNames)
	{
		this.ColumnNames = ColumnNames.ToImmutableArray();
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(ColumnNames);

	public abstract T GetValue(DynamicCsv Input);
}

public abstract record FirstColumnProcessor<T> : MultiColumnProcessor<T>
{
	protected FirstColumnProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	/// <summary>
	/// Columns are tried in order, and a present but unparseable column is skipped rather than
	/// failing. For example, FirstLongColumnProcessor over [A, B] gives 42 when A is absent and B
	/// is "42". It gives 0 when A is "x" and B is absent.
	/// </summary>
	public override T GetValue(DynamicCsv Input)
	{
		T Value = GetDefault();
		foreach (HeaderReference Name in ColumnNames)
			if (Input.TryGetValue(Name, out string? Text) && TryParse(Text, out T New))
			{
				Value = New;
				break;
			}

		return Value;
	}

	/// <summary>
	/// Returned when no column matches, including when ColumnNames is empty.
	/// </summary>
	protected abstract T GetDefault();
	/// <summary>
	/// Returning false makes GetValue move on to the next column, and Value is then discarded.
	/// </summary>
	protected abstract bool TryParse(string Input, out T Value);
}

public record FirstStringColumnProcessor : FirstColumnProcessor<string>
{
	public FirstStringColumnProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	protected override string GetDefault() => String.Empty;

	/// <summary>
	/// Any present text is accepted, even an empty string, so the first present column always wins.
	/// </summary>
	protected override bool TryParse(string Input, out string Value)
	{
		Value = Input;
		return true;
	}
}

public record FirstPipeStringColumnProcessor : FirstColumnProcessor<string>
{
	public FirstPipeStringColumnProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	protected override string GetDefault() => String.Empty;

	protected override bool TryParse(string Input, out string Value)
	{
		// Each pipe becomes the platform newline, so "a|b" yields "a", a newline, then "b"; text
		// without pipes passes through unchanged.
		Value = Input.Replace("|", Environment.NewLine, StringComparison.InvariantCultureIgnoreCase);
		return true;
	}
}

public record FirstDateTimeOffsetColumnProcessor : FirstColumnProcessor<DateTimeOffset?>
{
	public FirstDateTimeOffsetColumnProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	protected override DateTimeOffset? GetDefault() => default;
	protected override bool TryParse(string Input, out DateTimeOffset? Value)
	{
		// Value is assigned even when parsing fails, but GetValue only keeps it on success.
		bool Result = Input.Parse().AsDateTimeOffset().TryGetValue(out DateTimeOffset New);
		Value = New;
		return Result;
	}
}

public record FirstUnixDateTimeOffsetColumnProcessor : FirstColumnProcessor<DateTimeOffset?>
{
	public FirstUnixDateTimeOffsetColumnProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	protected override DateTimeOffset? GetDefault() => default;
	protected override bool TryParse(string Input, out DateTimeOffset? Value)
	{
		// The text is read as whole seconds since the Unix epoch with a zero offset, so "60" is
		// one minute after the epoch.
		bool Result = Input.Parse().AsLong().TryGetValue(out long New);
		Value = DateTimeOffset.FromUnixTimeSeconds(New);
		return Result;
	}
}

public record FirstLongColumnProcessor : FirstColumnProcessor<long>
{
	public FirstLongColumnProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	protected override long GetDefault() => default;
	protected override bool TryParse(string Input, out long Value)
	{
		bool Result = Input.Parse().AsLong().TryGetValue(out long New);
		Value = New;
		return Result;
	}
}

public record FirstDecimalColumnProcessor : FirstColumnProcessor<decimal>
{
	public FirstDecimalColumnProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	protected override decimal GetDefault() => default;
	protected override bool TryParse(string Input, out decimal Value)
	{
		bool Result = Input.Parse().AsDecimal().TryGetValue(out decimal New);
		Value = New;
		return Result;
	}
}

public record DisplayNumberColumnsProcessor : MultiColumnProcessor<string>
{
	public DisplayNumberColumnsProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	/// <summary>
	/// Every column is looked up, and the results, one per entry in ColumnNames order, go to
	/// MatterPacket.Create_DisplayNumber; unlike the First variants, no column is skipped.
	/// </summary>
	public override string GetValue(DynamicCsv Input) => MatterPacket.Create_DisplayNumber(ColumnNames.Select(x => Input.TryGetValue(x)!));

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}

public record PathColumnsProcessor : MultiColumnProcessor<string>
{
	public PathColumnsProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	/// <summary>
	/// The per-column lookup results, in ColumnNames order, are combined by JoinPath.
	/// </summary>
	public override string GetValue(DynamicCsv Input) => ColumnNames.Select(x => Input.TryGetValue(x)).JoinPath();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}

public record AggregateIdColumnsProcessor : MultiColumnProcessor<string>
{
	public AggregateIdColumnsProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	/// <summary>
	/// The per-column lookup results, in ColumnNames order, are passed to Frame.AggregateId.
	/// </summary>
	public override string GetValue(DynamicCsv Input) => Frame.AggregateId(ColumnNames.Select(x => Input.TryGetValue(x)));

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}

public record FolderColumnsProcessor : MultiColumnProcessor<string>
{
	public FolderColumnsProcessor(IEnumerable<HeaderReference> ColumnNames) : base(ColumnNames) { }

	/// <summary>
	/// The per-column lookup results, in ColumnNames order, are passed to
	/// FolderNames.JoinFolderName.
	/// </summary>
	public override string GetValue(DynamicCsv Input) => FolderNames.JoinFolderName(ColumnNames.Select(x => Input.TryGetValue(x)));

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}

public record FuncColumnProcessor<T> : DisplayRecord, IColumnProcessor<T>
{
	public Func<DynamicCsv, T> Func { get; init; }

	public FuncColumnProcessor(Func<DynamicCsv, T> Func)
	{
		this.Func = Func;
	}

	/// <summary>
	/// The delegate runs on every call, and any exception it throws reaches the caller.
	/// </summary>
	public T GetValue(DynamicCsv Input) => Func(Input);

	/// <summary>
	/// The delegate is left out of the debugger display; only the base data is shown.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);
}
