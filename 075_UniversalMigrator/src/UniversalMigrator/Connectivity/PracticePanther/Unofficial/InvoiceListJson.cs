/*
 * Holds one invoice list row as an immutable record. Its string properties start as empty strings
 * rather than null, while the linked template, account, project, tenant and users are nullable and
 * stay null when not set. Its debugger display adds type, name, number, status and total to the
 * base display.
 */
using System;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record InvoiceListJson : JsonBase
{
	public bool IsSaleDocumentSelected { get; init; }

	public string Name { get; init; } = string.Empty;

	public string StatusName { get; init; } = string.Empty;

	public bool IsSentToCustomer { get; init; }

	public string ApprovedByDisplayName { get; init; } = string.Empty;

	/// <summary>
	/// Nullable, and set apart from IsSentToCustomer; nothing here ties the flag to the date.
	/// </summary>
	public DateTimeOffset? SentToCustomerDate { get; init; }

	public string CurrencyCode { get; init; } = string.Empty;

	public string CurrencySymbol { get; init; } = string.Empty;

	public InvoiceTemplateJson? SaleDocumentTemplate { get; init; } = default;

	public AccountJson? Account { get; init; } = default;

	public ProjectJson? Project { get; init; } = default;

	public TenantJson? Tenant { get; init; } = default;

	public DateTimeOffset? DueDate { get; init; }

	public DateTimeOffset? ExpDate { get; init; }

	/// <summary>
	/// The amount fields are kept as given; nothing here checks that AmountPaid plus AmountDue
	/// equals Total.
	/// </summary>
	public decimal AmountPaid { get; init; }

	public decimal AmountDue { get; init; }

	public decimal Sub { get; init; }

	public decimal Discount { get; init; }

	public decimal Tax { get; init; }

	public decimal Total { get; init; }

	public string PoNumber { get; init; } = string.Empty;

	public bool IsOverdue { get; init; }

	public bool IsExpired { get; init; }

	public InvoiceStatus Status { get; init; }

	public UserReferenceJson? CreatedBy { get; init; } = default;

	public UserReferenceJson? ApprovedBy { get; init; } = default;

	public DateTimeOffset? ApprovalDate { get; init; }

	public bool IsApproved { get; init; }

	/// <summary>
	/// Not nullable, so an unset value is default(DateTimeOffset) and not null.
	/// </summary>
	public DateTimeOffset CreatedDate { get; init; }

	public int Number { get; init; }

	public int Type { get; init; }

		public InvoiceType InvoiceType { get; init; }

	public DateTimeOffset Date { get; init; }

	/// <summary>
	/// Starts from the base builder, then adds both the raw Type number and the InvoiceType enum,
	/// since the record stores them separately; Total is written with AddExpression and "&gt;".
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder )
			.Type.Add( Type ).Type.Add( InvoiceType ).Data.Add( Name ).Prefix.Add( Number ).Status
			.Add( Status ).Postfix.AddExpression( Total, ">" );
}
