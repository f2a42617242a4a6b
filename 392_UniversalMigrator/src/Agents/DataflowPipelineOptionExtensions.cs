#region using

using System.Threading.Tasks.Dataflow;

#endregion

namespace UniversalMigrator.Agents
{
	public static class DataflowPipelineOptionExtensions
	{
		/// <summary>
		/// Ausführung des Prozess.
		/// </summary>
		public static async Task InvokeAsync<TInput, TOutput>(
			this DataflowPipelineOption<TInput, TOutput> This)
		{
			// The final block is linked without link options, so the output's completion is not
			// forwarded to it; the await below watches the output block itself.
			ITargetBlock<TOutput> finalBlock = DataflowExtractorAgent.FinalBlock<TOutput>();

			This.Output.LinkTo(finalBlock);

			// Filling starts only after the final block is linked, so no item reaches an output
			// without a consumer; the token is passed both to the source and to the fill.
			Task fillTask = This.Input.FillAsync(This.Source(This.CancellationToken), cancellationToken: This.CancellationToken);
			// The output completes only once completion has travelled down the whole chain; the
			// fill task is awaited afterwards so a fault from filling is still observed.
			await This.Output.Completion.DefaultAwait();
			await fillTask.DefaultAwait();
		}

		/// <summary>
		/// Erstinitialisierung einer Aktion des Prozess.
		/// </summary>
		/// <returns>
		/// Rückgabewert ist die neue Configuration.
		/// </returns>
		public static DataflowPipelineOption<TInput, TOldOutput, TNewOutput> Append<TInput, TOldProcess, TOldOutput, TNewOutput>(
			this DataflowPipelineOption<TInput, TOldProcess, TOldOutput> This,
			Func<CancellationToken, IPropagatorBlock<TOldOutput, TNewOutput>> BlockBuilder)
		{
			IPropagatorBlock<TOldOutput, TNewOutput> block = BlockBuilder(This.CancellationToken);
			return Append<TInput, TOldProcess, TOldOutput, TNewOutput>(This, block);
		}

		/// <summary>
		/// Erstinitialisierung einer Aktion des Prozess.
		/// </summary>
		/// <returns>
		/// Rückgabewert ist die neue Configuration.
		/// </returns>
		public static DataflowPipelineOption<TInput, TOldOutput, TNewOutput> Append<TInput, TOldProcess, TOldOutput, TNewOutput>(
			this DataflowPipelineOption<TInput, TOldProcess, TOldOutput> This,
			IPropagatorBlock<TOldOutput, TNewOutput> Block)
		{
			// The new configuration keeps the original source and input block; only the output
			// moves to the appended block, so InvokeAsync still fills the first block of the
			// chain.
			DataflowPipelineOption<TInput, TOldOutput, TNewOutput> next =
				new(This.Source, This.Input, Block)
				{
					CancellationToken = This.CancellationToken,
					LinkOptions = This.LinkOptions,
				};

			// Without explicit link options the agent's defaults are used, but the new
			// configuration keeps the null, so later stages fall back to the defaults again.
			DataflowLinkOptions link = This.LinkOptions ?? DataflowExtractorAgent.LinkOptions();
			@This.Output.LinkTo(next.Output, link);
			return next;
		}

		/// <summary>
		/// Erstinitialisierung einer Aktion des Prozess.
		/// </summary>
		/// <returns>
		/// Rückgabewert ist die neue Configuration.
		/// </returns>
		public static DataflowPipelineOption<TInput, TOldOutput, TNewOutput> Expand<TInput, TOldProcess, TOldOutput, TNewOutput>(
			this DataflowPipelineOption<TInput, TOldProcess, TOldOutput> This,
			Func<TOldOutput, IAsyncEnumerable<TNewOutput>> Action,
			Action<ExecutionDataflowBlockOptions>? ConfigureOptions = null)
		{
			// The block is built with this configuration's token, so a token set afterwards with
			// WithCancellationToken does not reach blocks already created.
			TransformManyBlock<TOldOutput, TNewOutput> block =
				DataflowExtractorAgent.ConvertBlock<TOldOutput, TNewOutput>(
					Action,
					ConfigureOptions,
					This.CancellationToken);

			return Append<TInput, TOldProcess, TOldOutput, TNewOutput>(This, block);
		}

		/// <summary>
		/// Erstinitialisierung des Prozess.
		/// </summary>
		/// <returns>
		/// Rückgabewert ist die neue Configuration.
		/// </returns>
		public static DataflowPipelineOption<TData, TData, TData> From<TData>(
			this DataflowPipelineOption This,
			Func<CancellationToken, IAsyncEnumerable<TData>> Source)
		{
			// One buffer block serves as both input and output until the first stage is appended.
			BufferBlock<TData> firstBlock = DataflowExtractorAgent.SourceBlock<TData>(This.CancellationToken);

			DataflowPipelineOption<TData, TData, TData> next =
				new(Source, firstBlock, firstBlock)
				{
					CancellationToken = This.CancellationToken,
					LinkOptions = This.LinkOptions,
				};

			return next;
		}

		/// <summary>
		/// Setzt die Verknüpfungsoptionen des Prozess.
		/// </summary>
		/// <returns>
		/// Rückgabewert ist eine Kopie der Configuration.
		/// </returns>
		public static T WithLinkOptions<T>(
			this T This,
			DataflowLinkOptions? Link = null)
			where T : DataflowPipelineOption
		{
			// The copy goes through the base record, but the record's virtual clone keeps the
			// runtime type, so casting back to T keeps Source, Input and Output.
			T next = (T)(((DataflowPipelineOption)This) with
			{
				LinkOptions = Link ?? DataflowExtractorAgent.LinkOptions(),
			});

			return next;
		}

		/// <summary>
		/// Setzt das Abbruchtoken des Prozess.
		/// </summary>
		/// <returns>
		/// Rückgabewert ist eine Kopie der Configuration.
		/// </returns>
		public static T WithCancellationToken<T>(
			this T This,
			CancellationToken Token)
			where T : DataflowPipelineOption
		{
			// Only the token on the copy changes; blocks created earlier keep the token they were
			// built with.
			T next = (T)(((DataflowPipelineOption)This) with
			{
				CancellationToken = Token,
			});

			return next;
		}
	}
}
