/*
 * General-ledger activity: a signed amount on an optional date. It is tied to a transaction, a
 * bank account and a category, and it has a parent of any packet type and a free-text kind.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using static System.TyperefExtensions_Typeref;
using static PrivateHelpers_PartitionsV1;

namespace UniversalMigrator.Storage
{
	public class GlActivityPacket : CategoryPacket
	, IPolymorphicPacket
	, IDate
	, IKind<string>
	{
		// Parent can be any Packet type
		public PolymorphicId Parent
		{ get; set; } = new()
			;
		public GlTransactionPacketId GlTransaction
		{ get; set; } = new()
			;

		public GlBankAccountPacketId GlBankAccount
		{ get; set; } = new()
			;
		public GlCategoryPacketId GlCategory
		{ get; set; } = new()
			;

		public decimal Amount
		{ get; set; } = default
			;
		public DateTimeOffset? Date
		{ get; set; } = null
			;
		public string Kind
		{ get; set; } = Empty
			;

		/// <summary>
		/// Debugger text adds the kind to the type label and the amount to the data.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Kind)
			.Data.Add(Amount)
		;
		/// <summary>
		/// A zero amount fails validation, while both positive and negative amounts pass.
		/// </summary>
		public override bool IsValid()
		=> base.IsValid()
		&& Amount != 0
		;
	}
}
