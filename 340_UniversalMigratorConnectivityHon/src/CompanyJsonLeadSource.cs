namespace UniversalMigrator.Connectivity.Honeybook
{
	/// <summary>
	/// Represents a JSON container object.
	/// </summary>
	public record CompanyJsonLeadSource : JsonBase
	{
		/// <summary>
		/// A label property.
		/// </summary>
		public string Label { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Only the label is added after the base data, so two lead sources with the same label
			// look alike in the debugger.
			return base.GetDebuggerDisplayBuilder(Builder)
			           .Data.Add(Label);
		}
	}
}
