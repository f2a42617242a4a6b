/*
 * Holds one fee activity record as read from JSON: its name, status, linked account, project, user
 * and product, description, notes, quantity, price, total and dates. It also holds an optional
 * link to the invoice item it was billed on. Its debugger display adds status, name and total to
 * the base output.
 */
using System;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial {
	[PublicAPI]
	public record FeeActivityListJson : JsonBase {
		public bool                      IsFlatFeesSelected { get; set; }
		public string                    Name               { get; set; } = string.Empty;
		public string                    StatusName { get; set; } = string.Empty;
		public AccountJson?              Account            { get; set; }
		public ProjectJson?              Project            { get; set; }
		public UserReferenceJson?        User               { get; set; }
		public QuickReferenceJson?       Product            { get; set; }
		public object?                   UtbmsCode          { get; set; }
		public string                    Description        { get; set; } = string.Empty;
		public string                    Notes              { get; set; } = string.Empty;
		public DateTimeOffset            Date               { get; set; }
		public decimal                   Qty                { get; set; }
		public decimal                   Price              { get; set; }
		public decimal                   Total              { get; set; }
		public DateTimeOffset            CreatedDate        { get; set; }
		public UserReferenceJson?        CreatedBy          { get; set; }
		public BillableEntryStatus       Status             { get; set; }
		/// <summary>
		/// Init-only, unlike the settable properties above, so the invoice link can be set only
		/// when the record is created.
		/// </summary>
		public InvoiceItemJson?          SaleDocumentItem   { get; init; }

		/// <summary>
		/// Runs the base builder first, then puts Status in the status section, Name in the data
		/// section and the total as "Amount: …" in the postfix.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder ).Status.Add(Status).Data.Add(Name).Postfix.Add($"Amount: {Total}");
	}
}
