/*
 * Holds one generic value per payment allocation field, tying a payment to a category, matter and
 * invoice, with its date, description and amount.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.CenterBase {
	public record PaymentAllocationFieldSet<TField, TOption> : FieldSet<TField, TOption> {
		public required TField PaymentId {
			get;
			init;
		}
		public required TField CategoryId {
			get;
			init;
		}
		public required TField MatterId {
			get;
			init;
		}
		public required TField InvoiceId {
			get;
			init;
		}
		public required TField PostedInvoiceId {
			get;
			init;
		}
		public required TField Date {
			get;
			init;
		}
		public required TField Description {
			get;
			init;
		}
		public required TField Amount {
			get;
			init;
		}
		/// <summary>
		/// Each call returns a new list of the base values followed by these eight, in the order
		/// added below.
		/// </summary>
		public override List<TField> ToList() {
			List<TField> List = [];
			List.AddRange(base.ToList());
			List.Add(PaymentId);
			List.Add(CategoryId);
			List.Add(MatterId);
			List.Add(InvoiceId);
			List.Add(PostedInvoiceId);
			List.Add(Date);
			List.Add(Description);
			List.Add(Amount);
			return List;
		}
	}
}
