/*
 * Loads each distinct name identifier and name type from TBLName, skipping rows whose type is
 * SPHERE. NameTypes holds uppercase type codes for comparing with NameType. Parser uppercases both
 * text values, so the values read here match those constants only in that case. Distinct then
 * drops records whose base members, NameId and NameType are equal after that uppercasing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
	/// <summary>
	/// Every value here is uppercase, matching the casing that Parser gives NameType.
	/// </summary>
	static class NameTypes
	{
		public static global::System.String BillAddress { get; } = "BILLADDRESS";
		
		public static global::System.String Vendor { get; } = "VENDOR";
		
		public static global::System.String DocAuth { get; } = "DOCAUTH";
		
		public static global::System.String Staff { get; } = "STAFF";

		public static global::System.String Client { get; } = "CLIENT";
	}

	record ContactIdLookUp : global::UniversalMigrator.Storage.Legacy.LegacyRecord<global::System.Int64>
	{
		private readonly global::System.String nameId;
		private readonly global::System.String nameType;

		public required global::System.String NameId
		{
			get => this.nameId;
			init => this.nameId = value;
		}

		public required global::System.String NameType
		{
			get => this.nameType;
			init => this.nameType = value;
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.NameId);

		public static global::System.Collections.Generic.IAsyncEnumerable<ContactIdLookUp> ListAsync(
			global::System.String ConnectionString, global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default) =>
				global::System.Linq.AsyncEnumerable.Distinct(global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(
					ConnectionString, ConnectionType, Parser,
					@"SELECT DISTINCT Name_Id AS ID, Name_Type AS NameType FROM [{1}].[dbo].[TBLName] WHERE Name_Type<>'SPHERE'", Token));

		/// <summary>
		/// The ID column feeds both the numeric Id and the text NameId, so an identifier such as
		/// "a12" is read as text and uppercased to "A12". The Id value depends on what TryParseLong
		/// makes of the same column. Uppercasing happens before Distinct compares records, so rows
		/// that differ only in case, such as "client" and "CLIENT", can fold into one even where
		/// SQL DISTINCT kept both.
		/// </summary>
		static ContactIdLookUp Parser(global::System.Data.DataReaderParserContext Context) =>
			new()
			{
				Id = Context.TryParseLong("ID"),
				NameId = Context.TryParseString("ID", throw_on_failure: true).ToUpperInvariant(),
				NameType = Context.TryParseString("NameType", throw_on_failure: true).ToUpperInvariant()
			};

		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			builder.Append("ContactIdLookUp");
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
		    builder.Append("NameId = ");
		    builder.Append(this.NameId);
		    builder.Append(", NameType = ");
		    builder.Append(this.NameType);
		    return true;
		}

		public override int GetHashCode() {
		    // Folds NameId and NameType into the base hash in the same order that Equals compares
		    // them. A field added to one must be added to the other, or Distinct stops matching
		    // duplicates.
		    return (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.nameId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.nameType);
		}

		public virtual bool Equals(ContactIdLookUp? other) {
		    return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.nameId, other.nameId) && EqualityComparer<string>.Default.Equals(this.nameType, other.nameType);
		}

		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected ContactIdLookUp(ContactIdLookUp original)
		    : base(original)
		{
		    this.nameId = original.nameId;
		    this.nameType = original.nameType;
		}

		public ContactIdLookUp()
		{
		}
    }
}
