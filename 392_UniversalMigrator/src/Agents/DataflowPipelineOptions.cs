/*
 * Records with only init-only properties hold the settings a dataflow pipeline is built from: a
 * cancellation token and optional link options, then a source function with input and output
 * blocks, then those blocks narrowed to propagator blocks. The extension methods start from
 * Default, use `with` copies to change the token or link options, and build each new stage from
 * the previous record's fields. Each ToString writes the fixed name, then a PrintMembers chain
 * where every level prints its base's members, a comma, and then its own.
 */
#region using

using System.Text;
using System.Threading.Tasks.Dataflow;

#endregion

namespace UniversalMigrator.Agents
{
	public static class DataflowPipelineOptions
	{
		/// <summary>
		/// Shared starting record with the non-cancelable default token and null LinkOptions; while
		/// LinkOptions is null, Append links stages with DataflowExtractorAgent.LinkOptions().
		/// </summary>
		public static DataflowPipelineOption Default { get; }

		static DataflowPipelineOptions()
		{
			Default = new DataflowPipelineOption();
		}
	}

	public record DataflowPipelineOption : DisplayRecord
	{
		/// <summary>
		/// Abbruchtoken.
		/// </summary>
		public CancellationToken CancellationToken { get; init; }

		/// <summary>
		/// Verknüpfungsoptionen der Aktion.
		/// </summary>
		public DataflowLinkOptions? LinkOptions { get; init; }

		/// <inheritdoc />
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("DataflowPipelineOption");
			stringBuilder.Append(" { ");
			// PrintMembers at this level always returns true, so a space always comes before the
			// closing brace, as in "DataflowPipelineOption { ..., LinkOptions = ... }".
			if (PrintMembers(stringBuilder))
			{
				stringBuilder.Append(' ');
			}
			stringBuilder.Append('}');
			return stringBuilder.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("CancellationToken = ");
			builder.Append(CancellationToken.ToString());
			builder.Append(", LinkOptions = ");
			// The cast picks Append(object), which appends nothing when LinkOptions is null.
			builder.Append((object?)LinkOptions);
			return true;
		}
	}

	public record DataflowPipelineOption<TInput, TOutput> : DataflowPipelineOption
	{
		/// <summary>
		/// Erstinitialisierung des Prozess.
		/// </summary>
		public DataflowPipelineOption(
			Func<CancellationToken, IAsyncEnumerable<TInput>> Source,
			ITargetBlock<TInput> Input,
			ISourceBlock<TOutput> Output)
		{
			this.Source = Source;
			this.Input = Input;
			this.Output = Output;
		}

		/// <summary>
		/// Stream source.
		/// </summary>
		public Func<CancellationToken, IAsyncEnumerable<TInput>> Source { get; init; }

		/// <summary>
		/// Stream Eingabe.
		/// </summary>
		public ITargetBlock<TInput> Input { get; init; }

		/// <summary>
		/// Stream Ausgabe.
		/// </summary>
		public ISourceBlock<TOutput> Output { get; init; }

		/// <inheritdoc />
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("DataflowPipelineOption");
			stringBuilder.Append(" { ");
			if (PrintMembers(stringBuilder))
			{
				stringBuilder.Append(' ');
			}
			stringBuilder.Append('}');
			return stringBuilder.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("Source = ");
			builder.Append((object?)Source);
			builder.Append(", Input = ");
			builder.Append((object?)Input);
			builder.Append(", Output = ");
			builder.Append((object?)Output);
			return true;
		}
	}

	public record DataflowPipelineOption<TInput, TProcess, TOutput> : DataflowPipelineOption<TInput, TOutput>
	{
		/// <summary>
		/// Erstinitialisierung des Prozess.
		/// </summary>
		public DataflowPipelineOption(
			Func<CancellationToken, IAsyncEnumerable<TInput>> Source,
			IPropagatorBlock<TInput, TInput> Input,
			IPropagatorBlock<TProcess, TOutput> Output)
			: base(Source, Input, Output)
		{
			// The base constructor only set the hidden base Input and Output; without these
			// assignments the narrowed properties would stay null while the base ones hold the
			// blocks.
			this.Input = Input;
			this.Output = Output;
		}

		/// <summary>
		/// Stream Eingabe.
		/// </summary>
		public new IPropagatorBlock<TInput, TInput> Input { get; init; }

		/// <summary>
		/// Stream Ausgabe.
		/// </summary>
		public new IPropagatorBlock<TProcess, TOutput> Output { get; init; }

		/// <inheritdoc />
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("DataflowPipelineOption");
			stringBuilder.Append(" { ");
			if (PrintMembers(stringBuilder))
			{
				stringBuilder.Append(' ');
			}
			stringBuilder.Append('}');
			return stringBuilder.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			// The base level has already printed Input and Output through the hidden properties,
			// so the same blocks appear again here.
			builder.Append("Input = ");
			builder.Append((object?)Input);
			builder.Append(", Output = ");
			builder.Append((object?)Output);
			return true;
		}
	}
}
