/*
 * Init-only attribute set of a cost, in which amounts, status, type and payee stay raw strings,
 * while the requested, completed and check dates are nullable DateTimeOffset values.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer
{
	public record CostJsonAttributes: System.Text.Json.JsonRecord
	{
		public String Amount { get; init; }
		
		public String Check_Number { get; init; }
		
		public String Credit_Card_Last_Four { get; init; }
		
		public String Memo { get; init; }
		
		public String Priority { get; init; }
		
		public DateTimeOffset? Completed_Date { get; init; }
		
		public String Invoice { get; init; }
		
		/// <summary>
		/// This is not nullable, so it is false unless it is set.
		/// </summary>
		public Boolean Check_Void { get; init; }
		
		public String Cost_From { get; init; }
		
		public String Original_Amount { get; init; }
		
		public DateTimeOffset? Requested_Date { get; init; }
		
		public String Payee { get; init; }
		
		public DateTimeOffset? Check_Date { get; init; }
		
		public String Cost_Status { get; init; }
		
		public String Cost_Type { get; init; }
		/// <summary>
		/// This override adds nothing to the base debugger display.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder );
		public CostJsonAttributes() {}
	}
}
