namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides primitive data resource representation.
	/// </summary>
	/// <typeparam name="TData">Typically a JSON:API compliant wrapper for a data property in a response body.</typeparam>
	public record DataJson<TData> : JsonRecord
	{
		/// <summary>
		/// Entity data object.
		/// </summary>
		public TData Data { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The debugger display takes over the wrapped data's display when it has one.
			return base.GetDebuggerDisplayBuilder(Builder).TryInherit(Data);
		}
	}

	/// <summary>
	/// Represents a document list as correlative to JSON:API specification.
	/// </summary>
	/// <typeparam name="TData"></typeparam>
	public record DataJsonList<TData> : DataJson<ImmutableArray<TData>?>
	{
	}
}
