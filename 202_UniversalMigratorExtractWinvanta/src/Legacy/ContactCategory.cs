/*
 * Reads distinct complaint codes from the TBLMPILog table as category records, using each code as
 * both key and subject. ListAsync hands the SQL text and the static Parser to
 * LegacyParser.ListAsync, which maps each row through Parser. The stream then passes through
 * Distinct, which relies on the Equals and GetHashCode overrides below, so those two must keep
 * comparing the same fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
	record ContactCategory : global::UniversalMigrator.Storage.Legacy.LegacyRecord<string>
	{
		private readonly global::System.String subject;

		public required global::System.String Subject
		{
			get => this.subject;
			init => this.subject = value;
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);

		/// <summary>
		/// Id and Subject both come from the Cat_Code column, so a row with code X yields Id X and
		/// Subject X. Each read is asked to throw on failure.
		/// </summary>
		static ContactCategory Parser(global::System.Data.DataReaderParserContext Context) =>
			new()
			{
				Id = Context.TryParseString(@"Cat_Code", throw_on_failure: true),
				Subject = Context.TryParseString(@"Cat_Code", throw_on_failure: true)
			};

		public static global::System.Collections.Generic.IAsyncEnumerable<ContactCategory> ListAsync(
			global::System.String ConnectionString, global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default) =>
				global::System.Linq.AsyncEnumerable.Distinct(global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(
					ConnectionString, ConnectionType, Parser, @"SELECT DISTINCT Complaint_Name_Id AS Cat_Code FROM [{1}].[dbo].[TBLMPILog] ORDER BY Cat_Code", Token));

		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			builder.Append("ContactCategory");
			builder.Append(" { ");
			if (this.PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}

		/// <summary>
		/// Writes the base members first and adds the ", " separator only when the base wrote
		/// something, then "Subject = ". ToString wraps the result as "ContactCategory { ... }".
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder) {
		    if (base.PrintMembers(builder))
		    {
		        builder.Append(", ");
		    }
		    builder.Append("Subject = ");
		    builder.Append(this.Subject);
		    return true;
		}

		public override int GetHashCode() {
		    return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.subject);
		}

		public virtual bool Equals(ContactCategory? other) {
		    return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.subject, other.subject);
		}

		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected ContactCategory(ContactCategory original)
		    : base(original)
		{
		    this.subject = original.subject;
		}

		public ContactCategory()
		{
		}
    }
}
