/*
 * Common base for payable and receivable invoices. It holds total and outstanding amounts with
 * overrides, plus issue and due dates. It derives the effective dates, the amount paid and a
 * printable reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using static System.StringExtensions_Join;
using static System.StringExtensions_NullAndEmpty;
using static PrivateHelpers_PartitionsV1;

namespace UniversalMigrator.Storage
{
	public abstract class InvoicePacketBase : CategoryPacket
	{
		/// <summary>
		/// With no issue date set, falls back to the packet's computed creation date.
		/// </summary>
		public DateTimeOffset? Issued_At_Computed()
		=> Issued.At ?? this.Created_At_Computed();

		/// <summary>
		/// Uses the due date, or the issue date when none is set, and never returns a due date
		/// before the issue date.
		/// </summary>
		public DateTimeOffset? Due_At_Computed()
		{
			var Issued_At = Issued_At_Computed();

			var Result = Due.At ?? Issued_At;

			// A due date earlier than the issue date is raised to it, so issue day 10 and due day
			// 1 give day 10. A comparison with a null side is false, so nulls pass through
			// unchanged.
			if (Result < Issued_At)
			{
				Result = Issued_At;
			}

			return Result;
		}

		/// <summary>
		/// The paid amount is the total override minus the outstanding override, so 500 and 120
		/// give 380.
		/// </summary>
		public decimal Paid_Override
		=> Total.Override - Outstanding.Override
		;

		public string ReferenceCode_Computed()
		{
			var ReferenceCode_Computed = ReferenceCode;

			// A blank reference code falls back to the display order, so 42 gives "Invoice # 42".
			// With neither set, only "Invoice #" remains.
			if (ReferenceCode_Computed.IsBlank())
			{
				if (DisplayOrder is not null)
				{
					ReferenceCode_Computed = $"{DisplayOrder.GetValueOrDefault()}";
				}
			}

			var Result = new string?[] { "Invoice #", ReferenceCode_Computed }.WhereIsNotBlank().JoinSpace();
			return Result;
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ReferenceCode)
			.Postfix.Add(Total.Override)
			;

		public BillingOverride Total
		{ get; set; } = new()
			;
		public BillingOverride Outstanding
		{ get; set; } = new()
			;
		public DateMember Issued
		{ get; set; } = new()
			;
		public DateMember Due
		{ get; set; } = new()
			;
	}
}
