using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy
{
	/// <summary>Represents a row in the 'trusttransactiontype' table.</summary>
	/// <remarks>Position: 85, Affinity: Data.</remarks>
	internal record TrustTransaction : LegacyRecord<string>
	{
		/// <remarks>Position: 1, Affinity: Data.</remarks>
		public required String? ReferenceCode {
			get;
			init;
		}
		
		/// <remarks>Position: 2, Affinity: Data.</remarks>
		public required String? Subject {
			get;
			init;
		}
		
		/// <remarks>Position: 3, Affinity: Data.</remarks>
		public required String? Description {
			get;
			init;
		}
		
		/// <remarks>Position: 4, Affinity: Data.</remarks>
		public required Int64 MatterId {
			get;
			init;
		}
		
		/// <remarks>Position: 5, Affinity: Data.</remarks>
		public required DateOnly? Date {
			get;
			init;
		}
		
		/// <remarks>Position: 6, Affinity: Data.</remarks>
		public required Decimal Amount {
			get;
			init;
		}
		
		/// <remarks>Position: 7, Affinity: Data.</remarks>
		public required String? Bank_ID {
			get;
			init;
		}

		/// <summary>
		/// Only the subject is added to the debugger display, after whatever the base record shows.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

		/// <summary>
		/// The key comes from "primarykeyid" as a string, matching the string key type of this
		/// record.
		/// </summary>
		private static TrustTransaction Parser(DataReaderParserContext Context)
		{
			// Every property is required, so adding a property without setting it here fails to
			// compile.
			return new TrustTransaction
			{
				Id = Context.TryParseString("primarykeyid"),
				ReferenceCode = Context.TryParseString("referencecode"),
				Subject = Context.TryParseString("subject"),
				Description = Context.TryParseString("description"),
				MatterId = Context.TryParseLong("matterid"),
				Amount = Context.TryParseDecimal("amount"),
				Date = Context.TryParseDateOnly("date_").OldIsNull(),
				Bank_ID = Context.TryParseString("bank_id"),
			};
		}

		public static IAsyncEnumerable<TrustTransaction> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The table read is "trusttransactiontype" even though the record is named
			// TrustTransaction; the summary above names the same table.
			const string TableName = "trusttransactiontype";
			var SqlQuery = $"SELECT * FROM dbo.[{TableName}]";
			// Rows are produced lazily as the caller enumerates, and the token is handed on so a
			// long read can be cancelled.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
		}

		/// <summary>Prints all the members of this record in a human-readable format.</summary>
		public override String ToString()
		{
			var Builder = new global::System.Text.StringBuilder();
			Builder.Append("TrustTransaction");
			Builder.Append(" { ");
			// PrintMembers returns true once it has written a member; the extra space pads the
			// closing brace.
			if (PrintMembers(Builder))
				Builder.Append(' ');
			Builder.Append('}');
			return Builder.ToString();
		}

		protected override Boolean PrintMembers(StringBuilder builder)
		{
			// Base members come first, so the shared columns print before this record's own.
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append("ReferenceCode = ");
			builder.Append((Object?)ReferenceCode);
			builder.Append(", ");
			builder.Append("Subject = ");
			builder.Append((Object?)Subject);
			builder.Append(", ");
			builder.Append("Description = ");
			builder.Append((Object?)Description);
			builder.Append(", ");
			builder.Append("MatterId = ");
			builder.Append(MatterId.ToString());
			builder.Append(", ");
			builder.Append("Date = ");
			// A null date prints as an empty value because Nullable ToString returns an empty
			// string when it has no value.
			builder.Append(Date.ToString());
			builder.Append(", ");
			builder.Append("Amount = ");
			// Decimal ToString follows the current culture, so the decimal separator in this text
			// can differ between machines.
			builder.Append(Amount.ToString());
			builder.Append(", ");
			builder.Append("Bank_ID = ");
			builder.Append((Object?)Bank_ID);
			// Always true because this record always writes its own members.
			return true;
		}

		/// <summary>Returns a hash code representing the current object using the <see cref="EqualityContract"/> type, <see cref="ReferenceCode"/>, <see cref="Subject"/>, <see cref="Description"/>, <see cref="MatterId"/>, <see cref="Date"/>, <see cref="Amount"/> and <see cref="Bank_ID"/> fields.</summary>
		/// <returns>The hash code of this object.</returns>
		public override Int32 GetHashCode()
			=> ((((((base.GetHashCode() * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ReferenceCode!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Subject!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Description!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.Int64>.Default.GetHashCode(MatterId)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateOnly>>.Default.GetHashCode(Date)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.Decimal>.Default.GetHashCode(Amount)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Bank_ID!);


		/// <summary>Check two instances of this object for value equality.</summary>
		/// <returns><see langword="true"/> if the objects have identical values, otherwise <see langword="false"/>.</returns>
		public virtual Boolean Equals(TrustTransaction? other)
			=> (Object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(ReferenceCode, other.ReferenceCode) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Subject, other.Subject) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Description, other.Description) && global::System.Collections.Generic.EqualityComparer<System.Int64>.Default.Equals(MatterId, other.MatterId) && global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateOnly>>.Default.Equals(Date, other.Date) && global::System.Collections.Generic.EqualityComparer<System.Decimal>.Default.Equals(Amount, other.Amount) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Bank_ID, other.Bank_ID));


		/// <summary>A record deriving from <see cref="TrustTransaction"/> must declare a copy-constructor that delegates to its base, i.e. must call its base's copy-constructor, e.g.
		/// <code>protected TrustTransaction(TrustTransaction original) : base(original) { }</code>
		/// </summary>
		/// <param name="original">The instance being copied.</param>
		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected TrustTransaction(TrustTransaction original) : base(original)
		{
			// The copy constructor backs the "with" expression, so each property added to the
			// record must also be copied here, or copies lose it.
			this.ReferenceCode = original.ReferenceCode;
			this.Subject = original.Subject;
			this.Description = original.Description;
			this.MatterId = original.MatterId;
			this.Date = original.Date;
			this.Amount = original.Amount;
			this.Bank_ID = original.Bank_ID;
		}
	}
}
