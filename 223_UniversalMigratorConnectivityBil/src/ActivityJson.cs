using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Bill4Time
{
	/// <summary>
	/// JSON for activity
	/// </summary>
	public abstract record ActivityJson : JsonBase<Int64>
	{
		/// <summary>
		/// Relates the entry to a particular client. [Optional]
		/// </summary>
		public Int64?				ClientId { get; init; }

		/// <summary>
		/// Relates the entry to a particular project. [Optional]
		/// </summary>
		public Int64?				ProjectId { get; init; }

		/// <summary>
		/// Indicates the employee associated with the entries 
		/// </summary>
		public Int64?				UserId { get; init; }

		/// <summary>
		/// Field describes the invoice id
		/// </summary>
		public Int64?				InvoiceId { get; init; }

		/// <summary>
		/// Indicates whether the entry is billable [Optional]
		/// </summary>
		public bool					IsBillable { get; init; }

		/// <summary>
		/// Indicates whether the entry should not be included in the invoice [Optional]
		/// </summary>
		public bool					ExcludeFromInvoice { get; init; }

		/// <summary>
		/// Field describes the date the entry was created based on the time zone setting of the employee
		/// </summary>
		public DateTimeOffset		CreatedDate { get; init; }

		/// <summary>
		/// Field describes the private desecription of the entry 
		/// </summary>
		public String?				DescriptionPrivate { get; init; }

		/// <summary>
		/// Field describes the public desecription of the entry 
		/// </summary>
		public String?				DescriptionPublic { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Only the public description is shown in the debugger summary, so private text stays
			// out of it.
			return base.GetDebuggerDisplayBuilder(Builder).Data
				.Add(DescriptionPublic);
		}
	}

}
