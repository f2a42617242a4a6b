/*
 * Runs a migration as a TPL Dataflow pipeline that converts each Source item into zero or more
 * objects, groups them into batches, saves each batch, counts it, and finally drops it into a
 * do-nothing sink. InvokeAsync builds and links these blocks, then starts feeding Source into the
 * convert block. It waits for the sink to complete and then for the feeding task. Save and Count
 * take one batch at a time and can hold only one waiting batch, so a slow save holds batches back
 * upstream.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading.Channels;
using System.Threading.Tasks.Dataflow;
using Framework;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record ProcessItemsAsyncStrategy<TData> : DisplayRecord
{
	public required IAsyncEnumerable<TData> Source { get; init; }

	/// <summary>
	/// An item may yield none, one or many objects, and every yielded object goes on to the
	/// grouper.
	/// </summary>
	public required Func<TData, IAsyncEnumerable<object>> TryConvertItemAsync { get; init; }

	public required ILogger Logger { get; init; }

	public required Counter<Type> TotalsByType { get; init; }

	public required Func<MigrationDbContext> ContextFactory { get; init; }

	public required Localizer Localizer { get; init; }

	/// <summary>
	/// When these are null, capacity falls back to DataflowExtractorAgent.ConvertCapacity and
	/// parallelism falls back to DataflowExtractorAgent.ConvertConcurrency.
	/// </summary>
	public int? Convert_BufferSize { get; init; }
	public int? Convert_Concurrency { get; init; }
	public ImmutableArray<int> Grouper_BufferSizes { get; init; } = DataflowExtractorAgent.SaveBatchSizes;
	public ImmutableArray<TimeSpan> Grouper_Intervals { get; init; } = DataflowExtractorAgent.SaveBatchIntervals;
	public int Grouper_Buffer { get; init; } = DataflowExtractorAgent.SaveBatchBuffer;

	public async Task InvokeAsync(CancellationToken Token)
	{
		// Taken once per run and passed to every count call, so each batch is reported against the
		// same start time.
		var Started_At = DateTimeOffset.UtcNow;

		var LOptions = DataflowExtractorAgent.LinkOptions();

		// Capacity is capped by the largest grouper batch size: a Convert_BufferSize of 5000 with
		// Grouper_BufferSizes of 100 and 1000 gives 1000. An empty Grouper_BufferSizes makes Max
		// throw before any block exists.
		var ABuffer = Math.Min(Convert_BufferSize ?? DataflowExtractorAgent.ConvertCapacity, Grouper_BufferSizes.Max());

		// With EnsureOrdered false, outputs leave as soon as they finish, so batches need not
		// follow Source order when several conversions run at once.
		var ConvertProcess = new TransformManyBlock<TData, object>(TryConvertItemAsync, new()
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			BoundedCapacity = ABuffer,
			MaxDegreeOfParallelism = Convert_Concurrency ?? DataflowExtractorAgent.ConvertConcurrency,
		});

		var Grouper = ProgressiveBatchBlock.Create<object>(Grouper_BufferSizes, Grouper_Buffer, Grouper_Intervals);

		// Returns the same array it saved, so Count only sees a batch after its save has finished.
		async Task<object[]> saveActionAsync(object[] x)
		{
			await DataflowExtractorAgent.SaveActionAsync(Logger, ContextFactory, x).DefaultAwait();
			return x;
		}
		// Only one save runs at a time and capacity is one, so while a batch is being written the
		// next one waits in the grouper.
		var Save = new TransformBlock<object[], object[]>(saveActionAsync, new()
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			MaxDegreeOfParallelism = 1,
			BoundedCapacity = 1,
		});

		async Task<object[]> countActionAsync(object[] x)
		{
			await DataflowExtractorAgent.CountActionAsync(Logger, TotalsByType, Localizer, x, Started_At).DefaultAwait();
			return x;
		}
		var Count = new TransformBlock<object[], object[]>(countActionAsync, new()
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			MaxDegreeOfParallelism = 1,
			BoundedCapacity = 1,
		});

		// Discards every batch, so Count's output is always taken, and its Completion marks the
		// end of the chain.
		var DBSet = new ActionBlock<object>(x => { }, new()
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			MaxDegreeOfParallelism = 1,
			BoundedCapacity = 1,
		});

		ConvertProcess
			.LinkTo(Grouper, LOptions);

		Grouper
			.LinkTo(Save, LOptions);

		Save
			.LinkTo(Count, LOptions);

		Count
			.LinkTo(DBSet,  LOptions);

		// Feeding starts only after all links are in place, so converted objects have somewhere to
		// flow.
		var Read = ConvertProcess.FillAsync(Source, Token);

		// The feeding task is awaited after the sink, so an exception it ended with still
		// surfaces.
		await DBSet.Completion.DefaultAwait();
		await Read.DefaultAwait();
	}

	public override string ToString()
	{
		var ret = new System.Text.StringBuilder();
		ret.Append("ProcessItemsAsyncStrategy");
		ret.Append(" { ");
		if (PrintMembers(ret))
		{
			ret.Append(' ');
		}

		ret.Append('}');
		return ret.ToString();
	}
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("Source = ");
		builder.Append(this.Source);
		builder.Append(", TryConvertItemAsync = ");
		builder.Append(this.TryConvertItemAsync);
		builder.Append(", Logger = ");
		builder.Append(this.Logger);
		builder.Append(", TotalsByType = ");
		builder.Append(this.TotalsByType);
		builder.Append(", ContextFactory = ");
		builder.Append(this.ContextFactory);
		builder.Append(", Localizer = ");
		builder.Append(this.Localizer);
		builder.Append(", Convert_BufferSize = ");
		builder.Append(this.Convert_BufferSize);
		builder.Append(", Convert_Concurrency = ");
		builder.Append(this.Convert_Concurrency);
		builder.Append(", Grouper_BufferSizes = ");
		builder.Append(this.Grouper_BufferSizes);
		builder.Append(", Grouper_Intervals = ");
		builder.Append(this.Grouper_Intervals);
		builder.Append(", Grouper_Buffer = ");
		builder.Append(this.Grouper_Buffer);
		return true;
	}
	public override int GetHashCode()
	{
		return ((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<IAsyncEnumerable<TData>>.Default.GetHashCode(this.Source)) * -1521134295 + EqualityComparer<Func<TData, IAsyncEnumerable<object>>>.Default.GetHashCode(this.TryConvertItemAsync)) * -1521134295 + EqualityComparer<ILogger>.Default.GetHashCode(this.Logger)) * -1521134295 + EqualityComparer<Counter<Type>>.Default.GetHashCode(this.TotalsByType)) * -1521134295 + EqualityComparer<Func<MigrationDbContext>>.Default.GetHashCode(this.ContextFactory)) * -1521134295 + EqualityComparer<Localizer>.Default.GetHashCode(this.Localizer)) * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(this.Convert_BufferSize)) * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(this.Convert_Concurrency)) * -1521134295 + EqualityComparer<ImmutableArray<int>>.Default.GetHashCode(this.Grouper_BufferSizes)) * -1521134295 + EqualityComparer<ImmutableArray<TimeSpan>>.Default.GetHashCode(this.Grouper_Intervals)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.Grouper_Buffer);
	}
	/// <summary>
	/// ImmutableArray properties compare by the array they wrap, not by contents, so copies holding
	/// equal but separate arrays are not equal.
	/// </summary>
	public virtual bool Equals(ProcessItemsAsyncStrategy<TData>? other)
	{
		return (object)this == other || (base.Equals(other)
		&& EqualityComparer<IAsyncEnumerable<TData>>.Default.Equals(this.Source, other.Source)
		&& EqualityComparer<Func<TData, IAsyncEnumerable<object>>>.Default.Equals(this.TryConvertItemAsync, other.TryConvertItemAsync)
		&& EqualityComparer<ILogger>.Default.Equals(this.Logger, other.Logger)
		&& EqualityComparer<Counter<Type>>.Default.Equals(this.TotalsByType, other.TotalsByType)
		&& EqualityComparer<Func<MigrationDbContext>>.Default.Equals(this.ContextFactory, other.ContextFactory)
		&& EqualityComparer<Localizer>.Default.Equals(this.Localizer, other.Localizer)
		&& EqualityComparer<int?>.Default.Equals(this.Convert_BufferSize, other.Convert_BufferSize)
		&& EqualityComparer<int?>.Default.Equals(this.Convert_Concurrency, other.Convert_Concurrency)
		&& EqualityComparer<ImmutableArray<int>>.Default.Equals(this.Grouper_BufferSizes, other.Grouper_BufferSizes)
		&& EqualityComparer<ImmutableArray<TimeSpan>>.Default.Equals(this.Grouper_Intervals, other.Grouper_Intervals)
		&& EqualityComparer<int>.Default.Equals(this.Grouper_Buffer, other.Grouper_Buffer));
	}
	/// <summary>
	/// SetsRequiredMembers lets this copy constructor, which a with expression uses, satisfy the
	/// required properties.
	/// </summary>
	[SetsRequiredMembers]
	protected ProcessItemsAsyncStrategy(ProcessItemsAsyncStrategy<TData> original) : base(original)
	{
		this.Source = original.Source;
		this.TryConvertItemAsync = original.TryConvertItemAsync;
		this.Logger = original.Logger;
		this.TotalsByType = original.TotalsByType;
		this.ContextFactory = original.ContextFactory;
		this.Localizer = original.Localizer;
		this.Convert_BufferSize = original.Convert_BufferSize;
		this.Convert_Concurrency = original.Convert_Concurrency;
		this.Grouper_BufferSizes = original.Grouper_BufferSizes;
		this.Grouper_Intervals = original.Grouper_Intervals;
		this.Grouper_Buffer = original.Grouper_Buffer;
	}

	public ProcessItemsAsyncStrategy()
	{
	}
}
