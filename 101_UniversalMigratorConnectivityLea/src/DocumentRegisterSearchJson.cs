/*
 * Holds one row of a document register search as an immutable record whose init-only properties
 * each read and write one private readonly field. The record members are written out by hand
 * rather than generated: EqualityContract, PrintMembers, ToString, GetHashCode, Equals and the
 * copy constructor all walk the same fields in the same declaration order. Adding, removing or
 * retyping a field therefore means editing the field, its property and each of those members
 * together. If one is missed, equality, hashing, printing or `with` copies silently lose that
 * field.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Numerics;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;
using UniversalMigrator.Auth;
using UniversalMigrator.Connectivity.LeapDesktop.Domain;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoverySearch;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InterestBearingDeposit;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.OfficeLedger;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.ProductSubscriptions;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.SearchMatters;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.StaffMembers;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.StaffRoles;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TaskV2;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Options;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Packages.ContentPackageGet;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Packages.ContentPackagePost;
using UniversalMigrator.Data;


namespace UniversalMigrator.Connectivity.LeapDesktop
{
	/// <summary>
	/// The JetBrains PublicAPI annotation tells code analysis that these members are used from
	/// outside, so they are not reported as unused.
	/// </summary>
	[PublicAPI]
	public record DocumentRegisterSearchJson : JsonRecord
	{
		#region Members

		/// <summary>
		/// Backing fields are readonly, so after construction they change only through the init
		/// accessors, the copy constructor or a `with` expression; string and nullable fields stay
		/// null when nothing sets them.
		/// </summary>
		private readonly bool amd;
		private readonly string ame;
		private readonly string amf;
		private readonly string amg;
		private readonly DateTimeOffset? amh;
		private readonly long ami;
		private readonly string amj;
		private readonly string amk;
		private readonly string aml;
		private readonly string amm;
		private readonly string amn;
		private readonly string amo;
		private readonly long amp;
		private readonly string amq;
		private readonly string amr;
		private readonly string ams;
		private readonly string amt;
		private readonly DateTimeOffset? amu;
		private readonly DateTimeOffset? amv;
		private readonly DateTimeOffset? amw;
		private readonly long amx;

		#endregion

		#region Properties

		/// <summary>
		/// Returning this exact type lets record equality distinguish this record from any derived
		/// record, which would override it with its own type.
		/// </summary>
		protected override Type EqualityContract => typeof(DocumentRegisterSearchJson);
		
		/// <summary>
		/// Every property follows this pattern: an init-only accessor over one field, so values are
		/// set in an object initializer, by a deserializer or by `with`, and never later.
		/// </summary>
		public bool Deleted
		{
			get	{ return amd; }
			init { amd = value; }
		}

		public string PacketNumber
		{
			get	{ return ame; }
			init { ame = value; }
		}

		public string DocumentTypeName
		{
			get	{ return amf; }
			init { amf = value; }
		}

		public string DocumentTypeId
		{
			get	{ return amg; }
			init { amg = value; }
		}

		/// <summary>
		/// Nullable date properties are null when the source omits them; PrintMembers then prints
		/// an empty value, because a Nullable without a value converts to an empty string.
		/// </summary>
		public DateTimeOffset? StoredDate
		{
			get	{ return amh; }
			init { amh = value; }
		}

		public long RemovedID
		{
			get	{ return ami; }
			init { ami = value; }
		}

		public string RemovedStaffGUID
		{
			get	{ return amj; }
			init { amj = value; }
		}

		public string DocumentRegisterGUID
		{
			get	{ return amk; }
			init { amk = value; }
		}

		public string DocumentDescription
		{
			get	{ return aml; }
			init { aml = value; }
		}

		public string MatterGUID
		{
			get	{ return amm; }
			init { amm = value; }
		}

		public string CardGUID
		{
			get	{ return amn; }
			init { amn = value; }
		}

		public string DocumentNumber
		{
			get	{ return amo; }
			init { amo = value; }
		}

		public long RowVersion
		{
			get	{ return amp; }
			init { amp = value; }
		}

		public string CardShortName
		{
			get	{ return amq; }
			init { amq = value; }
		}

		public string MatterFileNo
		{
			get	{ return amr; }
			init { amr = value; }
		}

		public string RemovedStaffInitials
		{
			get	{ return ams; }
			init { ams = value; }
		}

		public string RemovedStatus
		{
			get	{ return amt; }
			init { amt = value; }
		}

		public DateTimeOffset? DocumentDate
		{
			get	{ return amu; }
			init { amu = value; }
		}

		public DateTimeOffset? CreatedDTS
		{
			get	{ return amv; }
			init { amv = value; }
		}

		public DateTimeOffset? RemovedDate
		{
			get	{ return amw; }
			init { amw = value; }
		}

		public long SequenceNumber
		{
			get	{ return amx; }
			init { amx = value; }
		}

		#endregion

		#region Public

		/// <summary>
		/// Extends whatever the base builder produces, adding the description to its Data part and
		/// the removed status to its Status part, so these two values appear in the debugger
		/// summary.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(DocumentDescription).Status.Add(RemovedStatus);
		}


		/// <summary>
		/// Produces the same shape as a compiler-generated record, for example
		/// "DocumentRegisterSearchJson { Deleted = False, PacketNumber = ..., SequenceNumber = 0
		/// }".
		/// </summary>
		public override string ToString()
		{
   			var stringBuilder = new StringBuilder();
			stringBuilder.Append("DocumentRegisterSearchJson");
			stringBuilder.Append(" { ");
			// This type's PrintMembers always returns true, so the space before the closing brace
			// is always written.
			if (PrintMembers(stringBuilder))
				stringBuilder.Append(' ');
			stringBuilder.Append('}');
			return stringBuilder.ToString();
		}


		/// <summary>
		/// Writes the base members first and adds a comma separator only when the base reports it
		/// wrote something, then every property in declaration order. Returning true tells a
		/// caller, such as ToString or a derived record's PrintMembers, that text was written and a
		/// separator is needed.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append("Deleted = ");
			// Boolean text is "True" or "False", not lowercase JSON.
			builder.Append(Deleted.ToString());
			builder.Append(", ");
			builder.Append("PacketNumber = ");
			// A null string appends nothing, so a missing value prints as "PacketNumber = , ".
			builder.Append(PacketNumber);
			builder.Append(", ");
			builder.Append("DocumentTypeName = ");
			builder.Append(DocumentTypeName);
			builder.Append(", ");
			builder.Append("DocumentTypeId = ");
			builder.Append(DocumentTypeId);
			builder.Append(", ");
			builder.Append("StoredDate = ");
			// A null StoredDate prints as "StoredDate = , " because Nullable.ToString returns an
			// empty string when there is no value.
			builder.Append(StoredDate.ToString());
			builder.Append(", ");
			builder.Append("RemovedID = ");
			builder.Append(RemovedID.ToString());
			builder.Append(", ");
			builder.Append("RemovedStaffGUID = ");
			builder.Append(RemovedStaffGUID);
			builder.Append(", ");
			builder.Append("DocumentRegisterGUID = ");
			builder.Append(DocumentRegisterGUID);
			builder.Append(", ");
			builder.Append("DocumentDescription = ");
			builder.Append(DocumentDescription);
			builder.Append(", ");
			builder.Append("MatterGUID = ");
			builder.Append(MatterGUID);
			builder.Append(", ");
			builder.Append("CardGUID = ");
			builder.Append(CardGUID);
			builder.Append(", ");
			builder.Append("DocumentNumber = ");
			builder.Append(DocumentNumber);
			builder.Append(", ");
			builder.Append("RowVersion = ");
			builder.Append(RowVersion.ToString());
			builder.Append(", ");
			builder.Append("CardShortName = ");
			builder.Append(CardShortName);
			builder.Append(", ");
			builder.Append("MatterFileNo = ");
			builder.Append(MatterFileNo);
			builder.Append(", ");
			builder.Append("RemovedStaffInitials = ");
			builder.Append(RemovedStaffInitials);
			builder.Append(", ");
			builder.Append("RemovedStatus = ");
			builder.Append(RemovedStatus);
			builder.Append(", ");
			builder.Append("DocumentDate = ");
			builder.Append(DocumentDate.ToString());
			builder.Append(", ");
			builder.Append("CreatedDTS = ");
			builder.Append(CreatedDTS.ToString());
			builder.Append(", ");
			builder.Append("RemovedDate = ");
			builder.Append(RemovedDate.ToString());
			builder.Append(", ");
			builder.Append("SequenceNumber = ");
			builder.Append(SequenceNumber.ToString());
			return true;
		}


		/// <summary>
		/// Folds the base hash and each field in turn: multiply the running value by -1521134295,
		/// then add the field's hash. This relies on unchecked integer arithmetic, the C# default,
		/// so overflow wraps instead of throwing. It covers exactly the fields Equals compares,
		/// which keeps records that are equal producing equal hashes. DateTimeOffset hashes by UTC
		/// instant, matching its equality.
		/// </summary>
		public override int GetHashCode()
		{
			return
 				((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(amd)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ame)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amf)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amg)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(amh)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ami)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amj)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amk)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(aml)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amm)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amn)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amo)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(amp)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amq)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amr)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ams)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(amt)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(amu)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(amv)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(amw)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(amx);
		}


		/// <summary>
		/// Identical references return true at once. Otherwise the base comparison runs first and
		/// must reject a null other, because the field checks after it dereference other. Strings
		/// compare ordinally and case-sensitively. Dates compare by UTC instant, so 10:00 at +02:00
		/// equals 08:00 at +00:00.
		/// </summary>
		public virtual bool Equals(DocumentRegisterSearchJson? other)
		{
			return
 				ReferenceEquals(this, other) ||
 				base.Equals((JsonRecord) other) &&
				EqualityComparer<bool>.Default.Equals(amd, other.amd) &&
				EqualityComparer<string>.Default.Equals(ame, other.ame) &&
				EqualityComparer<string>.Default.Equals(amf, other.amf) &&
				EqualityComparer<string>.Default.Equals(amg, other.amg) &&
				EqualityComparer<DateTimeOffset?>.Default.Equals(amh, other.amh) &&
				EqualityComparer<long>.Default.Equals(ami, other.ami) &&
				EqualityComparer<string>.Default.Equals(amj, other.amj) &&
				EqualityComparer<string>.Default.Equals(amk, other.amk) &&
				EqualityComparer<string>.Default.Equals(aml, other.aml) &&
				EqualityComparer<string>.Default.Equals(amm, other.amm) &&
				EqualityComparer<string>.Default.Equals(amn, other.amn) &&
				EqualityComparer<string>.Default.Equals(amo, other.amo) &&
				EqualityComparer<long>.Default.Equals(amp, other.amp) &&
				EqualityComparer<string>.Default.Equals(amq, other.amq) &&
				EqualityComparer<string>.Default.Equals(amr, other.amr) &&
				EqualityComparer<string>.Default.Equals(ams, other.ams) &&
				EqualityComparer<string>.Default.Equals(amt, other.amt) &&
				EqualityComparer<DateTimeOffset?>.Default.Equals(amu, other.amu) &&
				EqualityComparer<DateTimeOffset?>.Default.Equals(amv, other.amv) &&
				EqualityComparer<DateTimeOffset?>.Default.Equals(amw, other.amw) &&
				EqualityComparer<long>.Default.Equals(amx, other.amx);
		}


		#endregion

		#region Constructors

		/// <summary>
		/// Used by `with` expressions to clone the record; base(original) copies the base state
		/// first. Any field not copied here would come back at its default in every `with` copy, as
		/// InvoiceEndpoint and OfficeLedgerEndpoint rely on.
		/// </summary>
		protected DocumentRegisterSearchJson(DocumentRegisterSearchJson original)
			: base(original)
		{
			amd = original.amd;
			ame = original.ame;
			amf = original.amf;
			amg = original.amg;
			amh = original.amh;
			ami = original.ami;
			amj = original.amj;
			amk = original.amk;
			aml = original.aml;
			amm = original.amm;
			amn = original.amn;
			amo = original.amo;
			amp = original.amp;
			amq = original.amq;
			amr = original.amr;
			ams = original.ams;
			amt = original.amt;
			amu = original.amu;
			amv = original.amv;
			amw = original.amw;
			amx = original.amx;
		}

		/// <summary>
		/// Leaves every field at its default (false, null, 0) so that object initializers or a
		/// deserializer can fill the init-only properties afterwards.
		/// </summary>
		public DocumentRegisterSearchJson()
		{

		}

		#endregion
	}
}
