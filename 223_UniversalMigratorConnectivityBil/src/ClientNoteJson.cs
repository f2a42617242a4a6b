/*
 * Holds a client note as an Int64-keyed record linking its text to a client and an employee.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Bill4Time
{
	/// <summary>
	/// JSON for client note
	/// </summary>
	public record ClientNoteJson : JsonBase<Int64>
	{
		public Int64?				ClientId { get; init; }

		public Int64?				EmployeeId { get; init; }

		/// <summary>
		/// Nullable, so an absent date stays null rather than a default value.
		/// </summary>
		public DateTimeOffset?		Date { get; init; }

		public String?				Text { get; init; }


		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data
				.Add(Text);
		}
	}

}
