using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.TrustAccounts
{
	/// <summary>
	/// This element is the standard pagination object used for APIs that have the potential to return large numbers of objects.
	/// </summary>
	[PublicAPI]
	public record PaginationJson(): JsonBase
	{
		/// <summary>
		/// The first element on this page of a larger result set.
		/// </summary>
		public long? StartingIndex { get; init; }

		/// <summary>
		/// The maximum number of results per page. When null, then an unbounded number of results to be returned at once.
		/// </summary>
		public long? ResultsPerPage { get; init; }

		/// <summary>
		/// The total number of entities in the result set.
		/// </summary>
		public long? TotalCount { get; init; }

		/// <remarks>
		/// Is virtual because it has to work together with the EqualityContract property, for which there is no way to determine the correct value during consumer code generation.
		/// </remarks>
		public virtual bool Equals(PaginationJson? other)
			=> ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<long?>.Default.Equals(x: StartingIndex, y: other.StartingIndex) && EqualityComparer<long?>.Default.Equals(x: ResultsPerPage, y: other.ResultsPerPage) && EqualityComparer<long?>.Default.Equals(x: TotalCount, y: other.TotalCount);


		/// <summary>
		/// Only TotalCount is shown. StartingIndex and ResultsPerPage are left out of the debugger
		/// view.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder: Builder).Data.AddCount(Count: TotalCount ?? 0, Name: Literals.Results);
	}
}
