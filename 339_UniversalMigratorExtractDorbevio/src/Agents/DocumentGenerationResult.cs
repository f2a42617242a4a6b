namespace UniversalMigrator.Extract.Dorbevio.Agents
{
	using System;

	/// <summary>
	/// When a Dorbevio document is produced, this object is used to return the necessary information regarding the result of the process.
	/// </summary>
	internal record DocumentGenerationResult : DisplayRecord
	{
		/// <summary>Path to the produced document.</summary>
		public string FullPath { get; init; } = nameof(FullPath);
		/// <summary>Date and time the document was produced.</summary>
		public DateTime Created_At { get; init; }
		/// <summary>When the process fails, holds the error that occurred.</summary>
		public Exception? Error { get; init; }
		/// <summary>When set to <see langword="true"/>, indicates that not all the pages of the document were found.</summary>
		public bool MissingPages { get; init; }

		/// <summary>
		/// Only the path is shown in the debugger view; the error and missing page flag are left
		/// out.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(FullPath)
				;
		}
	}
}
