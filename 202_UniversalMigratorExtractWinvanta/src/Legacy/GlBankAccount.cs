/*
 * Reads bank and fund accounts from TBLBank_Fund, one record per row, keyed by Bank_Id.
 * LegacyParser.ListAsync runs the query and maps the rows through Parser. The result does not pass
 * through Distinct, so duplicate rows stay. All three text fields are init-only, so a record is
 * fixed once built, and changed copies come from with expressions through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
	record GlBankAccount : UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>
	{
		private readonly global::System.String referenceCode;
		private readonly global::System.String accountType;
		private readonly global::System.String subject;

		public required global::System.String ReferenceCode
		{
			get => this.referenceCode;
			init => this.referenceCode = value;
		}

		public required global::System.String AccountType
		{
			get => this.accountType;
			init => this.accountType = value;
		}

		public required global::System.String Subject
		{
			get => this.subject;
			init => this.subject = value;
		}

		/// <summary>
		/// Shows the reference code, account type and subject together in the debugger display
		/// rather than a single value.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.ReferenceCode, this.AccountType, this.Subject);

		/// <summary>
		/// The SQL aliases rename the columns, so Parser reads Bank_Fund_Id under BankAccount_Id
		/// and Bank_Fund_Desc under Description. If a query alias changes without the matching
		/// Parser key, the read breaks, and for the text columns it is asked to throw.
		/// </summary>
		static GlBankAccount Parser(global::System.Data.DataReaderParserContext Context) =>
			new()
			{
				Id = Context.TryParseLong("Id"),
				AccountType = Context.TryParseString("Credit_Type", throw_on_failure: true),
				ReferenceCode = Context.TryParseString("BankAccount_Id", throw_on_failure: true),
				Subject = Context.TryParseString("Description", throw_on_failure: true)
			};

		public static global::System.Collections.Generic.IAsyncEnumerable<GlBankAccount> ListAsync(
			global::System.String ConnectionString, global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default) =>
				global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
					@"SELECT Bank_Id AS Id, Bank_Fund_Id AS BankAccount_Id, Credit_Type AS Credit_Type, Bank_Fund_Desc AS Description FROM [{1}].[dbo].[TBLBank_Fund]", Token);

		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			builder.Append("GlBankAccount");
			builder.Append(" { ");
			if (this.PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder) {
		    if (base.PrintMembers(builder))
		    {
		        builder.Append(", ");
		    }
		    builder.Append("ReferenceCode = ");
		    builder.Append(this.ReferenceCode);
		    builder.Append(", AccountType = ");
		    builder.Append(this.AccountType);
		    builder.Append(", Subject = ");
		    builder.Append(this.Subject);
		    return true;
		}

		public override int GetHashCode() {
		    // Combines the three text fields into the base hash in the same order that Equals
		    // compares them. A null string contributes 0 through EqualityComparer<string>.Default.
		    return ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.referenceCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.accountType)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.subject);
		}

		public virtual bool Equals(GlBankAccount? other) {
		    return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.referenceCode, other.referenceCode) && EqualityComparer<string>.Default.Equals(this.accountType, other.accountType) && EqualityComparer<string>.Default.Equals(this.subject, other.subject);
		}

		/// <summary>
		/// Copy constructor behind with expressions. It copies the three backing fields directly
		/// instead of going through the init setters.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected GlBankAccount(GlBankAccount original)
		    : base(original)
		{
		    this.referenceCode = original.referenceCode;
		    this.accountType = original.accountType;
		    this.subject = original.subject;
		}

		public GlBankAccount()
		{
		}
    }
}
