/*
 * Shared shape of payment records: an optional date, an amount and a free-text kind, added to the
 * category packet fields.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static System.TyperefExtensions_Typeref;

namespace UniversalMigrator.Storage
{
	public class PaymentPacketBase : CategoryPacket
	, IDate
	, IKind<string>
	{
		public DateTimeOffset? Date
		{ get; set; } = null
			;
		public decimal Amount
		{ get; set; } = default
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
	}
}
