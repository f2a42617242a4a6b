/*
 * Immutable fixed-fee category record with a name, a description, an optional amount, visibility
 * flags, and id references to currency, UTBMS codes and groups. Each property is init-only over a
 * private field. The debugger display adds the name as data and the amount as a postfix.
 */
using System;
using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json
{
	public record FixedFeeCategoryJson : JsonBase<Int64, FixedFeeCategoryJson>
	{
		public String Name
		{
			get => ri;
			init => ri = value;
		}
		String ri;

		public String Description
		{
			get => rj;
			init => rj = value;
		}
		String rj;

		/// <summary>
		/// Nullable, so a missing amount stays distinct from zero.
		/// </summary>
		public Decimal? Amount
		{
			get => rk;
			init => rk = value;
		}
		Decimal? rk;

		public Boolean Visible_To_Co_Counsel
		{
			get => rl;
			init => rl = value;
		}
		Boolean rl;

		public Boolean Accessible_To_User
		{
			get => rm;
			init => rm = value;
		}
		Boolean rm;

		public IdReferenceJson<Int64, CurrencyJson> Currency
		{
			get => rn;
			init => rn = value;
		}
		IdReferenceJson<Int64, CurrencyJson> rn;

		public IdReferenceJson<Int64, UtbmsCodeJson> Utbms_Activity
		{
			get => ro;
			init => ro = value;
		}
		IdReferenceJson<Int64, UtbmsCodeJson> ro;

		public IdReferenceJson<Int64, UtbmsCodeJson> Utbms_Task
		{
			get => rp;
			init => rp = value;
		}
		IdReferenceJson<Int64, UtbmsCodeJson> rp;

		/// <summary>
		/// Null means no group list was supplied, which differs from an empty array.
		/// </summary>
		public ImmutableArray<IdReferenceJson<Int64, GroupJson>>? Groups
		{
			get => rq;
			init => rq = value;
		}
		ImmutableArray<IdReferenceJson<Int64, GroupJson>>? rq;

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Amount);
		}
	}
}
