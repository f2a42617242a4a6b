/*
 * Maps each row of TBLREC_CATEGORY to a category record keyed by RCat_Id. ListAsync passes the
 * query and Parser to LegacyParser.ListAsync and returns the stream as is, with no Distinct step.
 * Unlike Subject, the ReferenceCode, IsActive and Display_Order properties have public setters, so
 * these values can change after parsing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
	record GLCategory : UniversalMigrator.Storage.Legacy.LegacyRecord<System.Int64>
	{
		/// <summary>
		/// These backing fields sit behind set rather than init accessors, yet all of them feed
		/// GetHashCode and Equals. Changing one therefore changes the record's hash and equality.
		/// </summary>
		private global::System.String referenceCode;
		private readonly global::System.String subject;
		private global::System.Boolean isActive;
		private global::System.Int64 display_Order;

		public required global::System.String ReferenceCode
		{
			get => this.referenceCode;
			set => this.referenceCode = value;
		}

		public required global::System.String Subject
		{
			get => this.subject;
			init => this.subject = value;
		}

		public required global::System.Boolean IsActive
		{
			get => this.isActive;
			set => this.isActive = value;
		}

		public required global::System.Int64 Display_Order
		{
			get => this.display_Order;
			set => this.display_Order = value;
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);

		/// <summary>
		/// IsActive inverts the Blocked flag, so a Blocked value of true gives an inactive
		/// category. Display_Order repeats the Id column, so a category with RCat_Id 7 gets Id 7
		/// and Display_Order 7, and display order follows the key.
		/// </summary>
		static GLCategory Parser(global::System.Data.DataReaderParserContext Context) =>
			new()
			{
				Id = Context.TryParseLong("Id"),
				IsActive = !Context.TryParseBool("Blocked"),
				ReferenceCode = Context.TryParseString("FinCategory_Id", throw_on_failure: true),
				Subject = Context.TryParseString("Description", throw_on_failure: true),
				Display_Order = Context.TryParseLong("Id")
			};

		/// <summary>
		/// The query has no ORDER BY, so rows arrive in whatever order the database returns them.
		/// </summary>
		public static global::System.Collections.Generic.IAsyncEnumerable<GLCategory> ListAsync(
			global::System.String ConnectionString, global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default) =>
				global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
					@"SELECT RCat_Id AS Id, Blocked AS Blocked, FinCategory_Id AS FinCategory_Id, Description AS Description FROM [{1}].[dbo].[TBLREC_CATEGORY]", Token);

		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			builder.Append("GLCategory");
			builder.Append(" { ");
			if (this.PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}

		/// <summary>
		/// Writes the four fields in declaration order after any base members, with the boolean and
		/// the number rendered by ToString, for example ", IsActive = False, Display_Order = 7".
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder) {
		    if (base.PrintMembers(builder))
		    {
		        builder.Append(", ");
		    }
		    builder.Append("ReferenceCode = ");
		    builder.Append(this.ReferenceCode);
		    builder.Append(", Subject = ");
		    builder.Append(this.Subject);
		    builder.Append(", IsActive = ");
		    builder.Append(this.IsActive.ToString());
		    builder.Append(", Display_Order = ");
		    builder.Append(this.Display_Order.ToString());
		    return true;
		}

		public override int GetHashCode() {
		    return (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.referenceCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.subject)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.isActive)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.display_Order);
		}

		public virtual bool Equals(GLCategory? other) {
		    return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.referenceCode, other.referenceCode) && EqualityComparer<string>.Default.Equals(this.subject, other.subject) && EqualityComparer<bool>.Default.Equals(this.isActive, other.isActive) && EqualityComparer<long>.Default.Equals(this.display_Order, other.display_Order);
		}

		/// <summary>
		/// Copy constructor used by with expressions. SetsRequiredMembers lets it build a copy
		/// without the caller setting the required properties, since all four fields are copied
		/// from original.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected GLCategory(GLCategory original)
		    : base(original)
		{
		    this.referenceCode = original.referenceCode;
		    this.subject = original.subject;
		    this.isActive = original.isActive;
		    this.display_Order = original.display_Order;
		}

		public GLCategory()
		{
		}
    }
}
