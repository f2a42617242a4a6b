using System.Data;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy
{
	/// <summary>
	/// Shared column readers for the legacy records. Each reader has a default column name that
	/// callers can override, so a table that uses a different column name can reuse the same
	/// conversion.
	/// </summary>
	internal static class __DataReaderExtensions
	{
		/// <summary>
		/// Blank rows parse to a default Id, meaning Guid.Empty, and are removed here; this is what
		/// every ListAsync relies on to skip empty rows. Filtering is lazy, so nothing runs until
		/// the sequence is enumerated.
		/// </summary>
		public static IAsyncEnumerable<T> WhereIsNotDefault<T>(this IAsyncEnumerable<T> This)
			where T : BaseRecord
			=> This.Where(x => x.Id != default);
		/// <summary>
		/// Separator rows are real rows with an Id, so WhereIsNotDefault keeps them; this second
		/// filter is what excludes them. Apply both filters to tables that have an IsSeparator
		/// column.
		/// </summary>
		public static IAsyncEnumerable<T> WhereIsNotSeparator<T>(this IAsyncEnumerable<T> This)
			where T : IIsSeparator
			=> This.Where(x => !x.IsSeparator);

		/// <summary>
		/// The "IsSeparator" column.
		/// </summary>
		/// <seealso cref="IIsSeparator"/>
		public static bool IsSeparator(
			this DataReaderParserContext Context,
			string ParserKey = "IsSeparator"
			)
			=> Context.TryParseBool(ParserKey);
		/// <summary>
		/// The "Position" column.
		/// </summary>
		/// <seealso cref="IPosition"/>
		public static long Position(
			this DataReaderParserContext Context,
			string ParserKey = "Position"
			)
			=> Context.TryParseLong(ParserKey);
		/// <summary>
		/// The "Id" column.
		/// </summary>
		public static Guid Id(
			this DataReaderParserContext Context,
			string ParserKey = "Identifier"
			)
			=> Context.TryParseGuid(ParserKey);
		/// <summary>
		/// Generic foreign key function.
		/// </summary>
		public static Guid? ForeignKey(
			this DataReaderParserContext Context,
			string ParserKey
			)
			=> Context.TryParseGuid(ParserKey).DefaultIsNull(default);

		/// <summary>
		/// The "OutLawUserIdentifier" column.
		/// </summary>
		public static Guid? UserId(
			this DataReaderParserContext Context,
			string ParserKey = "OutLawUserIdentifier"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "MatterStatusIdentifier" column.
		/// </summary>
		public static Guid? MatterStatusId(
			this DataReaderParserContext Context,
			string ParserKey = "MatterStatusIdentifier"
			)
			=> Context.ForeignKey(ParserKey);

		/// <summary>
		/// The "MatterRoleIdentifier" column.
		/// </summary>
		public static Guid? MatterParticipantRoleId(
			this DataReaderParserContext Context,
			string ParserKey = "MatterRoleIdentifier"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "ResponsibleLawyerId" column.
		/// </summary>
		/// <remarks>
		/// "This column references the userrecord table.  This identifies the person responsible
		/// for the matter." — Reference Guide
		/// </remarks>
		public static Guid? ResponsibleUserId(
			this DataReaderParserContext Context,
			string ParserKey = "ResponsibleLawyerId"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "ContactOutlookItemProxyIdentifier" column.
		/// </summary>
		public static Guid? ContactId(
			this DataReaderParserContext Context,
			string ParserKey = "ContactOutlookItemProxyIdentifier"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// Reads a link to a contact proxy. As with every ForeignKey reader, a default Guid becomes
		/// null, so an unset link and a missing link look the same.
		/// </summary>
		public static Guid? ContactProxyIdentifier(
			this DataReaderParserContext Context,
			string ParserKey = "ContactProxyIdentifier"
			)
			=> Context.ForeignKey(ParserKey);

		/// <summary>
		/// The "PhoneIdentifier" column.
		/// </summary>
		/// <remarks>
		/// "Phone note link.  This column references the phone table.  This identifies the phone note." — Reference Guide
		/// </remarks>
		public static Guid? PhoneCommunicationId(
			this DataReaderParserContext Context,
			string ParserKey = "PhoneIdentifier"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "MatterIdentifier" column.
		/// </summary>
		/// <remarks>
		/// "This column references the matter table.  This identifies the matter." — Reference Guide
		/// </remarks>
		public static Guid? MatterId(
			this DataReaderParserContext Context,
			string ParserKey = "MatterIdentifier"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "RelatedObjectIdentifier" column.
		/// </summary>
		/// <remarks>
		/// "This column references the related objectrecord table.  This will identify the contact, matter,
		/// shared case commitment or timeactivity item the record is related to." — Reference Guide
		/// </remarks>
		public static Guid? RelatedObjectId(
			this DataReaderParserContext Context,
			string ParserKey = "RelatedObjectIdentifier"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "RelatedObjectTypeName" column.
		/// </summary>
		/// <remarks>
		/// "This column stores a meaningful string as to what record type the related object identifier should”
		/// - Reference Guide
		/// </remarks>
		public static string? RelatedObjectType(
			this DataReaderParserContext Context,
			string ParserKey = "RelatedObjectTypeName"
			)
			=> Context.TryParseString(ParserKey);
		/// <summary>
		/// The "MatterTypeIdentifier" column.
		/// </summary>
		/// <remarks>
		/// "This column references the matter type terminology table.  This identifies the matter type.
		/// matter type is usually used to associate a default set of task, matter alert templates and matter file
		/// identities with a matter when it is being opened." — Reference Guide
		/// </remarks>
		public static Guid? PracticeAreaId(
			this DataReaderParserContext Context,
			string ParserKey = "MatterTypeIdentifier"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "UserBillingRateIdentifier" column.
		/// </summary>
		public static Guid? TimeActivityTemplateId(
			this DataReaderParserContext Context,
			string ParserKey = "UserBillingRateIdentifier"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "BillIdentifier" column.
		/// </summary>
		public static Guid? InvoiceId(
			this DataReaderParserContext Context,
			string ParserKey = "BillIdentifier"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "DisplayTime" column.
		/// </summary>
		public static DateTime? DisplayDate(
			this DataReaderParserContext Context,
			string ParserKey = "DisplayTime"
			)
		{
			// The value is widened to DateTime? so that the comparisons below are lifted
			// comparisons, which return false for null. A null value therefore passes through
			// unchanged rather than being treated as out of range.
			DateTime? x = Context.TryParseDateTime(ParserKey);
			// Dates at or below DateTimes.UnknownMin, or at or above DateTimes.UnknownMax, count
			// as unknown and become null. Both limits are inclusive, so a value exactly equal to
			// either limit is also dropped.
			return x <= DateTimes.UnknownMin || x >= DateTimes.UnknownMax ? null : x;
		}
		/// <summary>
		/// The "CreatedDate" column.
		/// </summary>
		public static DateTime Created_At(
			this DataReaderParserContext Context,
			string ParserKey = "CreatedDate"
			)
			=> Context.TryParseDateTime(ParserKey);
		/// <summary>
		/// The "LastModified " column.
		/// </summary>
		public static DateTime Updated_At(
			this DataReaderParserContext Context,
			string ParserKey = "LastModified"
			)
			=> Context.TryParseDateTime(ParserKey);
		/// <summary>
		/// The "OwnerId" column.
		/// </summary>
		public static Guid? Created_By(
			this DataReaderParserContext Context,
			string ParserKey = "OwnerId"
			)
			=> Context.ForeignKey(ParserKey);
		/// <summary>
		/// The "LastModifiedByOutLawUserId" column.
		/// </summary>
		public static Guid? Updated_By(
			this DataReaderParserContext Context,
			string ParserKey = "LastModifiedByOutLawUserId"
			)
			=> Context.ForeignKey(ParserKey);


		/// <summary>
		/// The "DisplayName" column.
		/// </summary>
		public static string? DisplayName(
			this DataReaderParserContext Context,
			string ParserKey = "DisplayName"
			)
			=> Context.TryParseString(ParserKey);
		/// <summary>
		/// The "DisplayText" column.
		/// </summary>
		public static string? DisplayText(
			this DataReaderParserContext Context,
			string ParserKey = "DisplayText"
			)
			=> Context.TryParseString(ParserKey);
		/// <summary>
		/// The "Description" column.
		/// </summary>
		public static string? Description(
			this DataReaderParserContext Context,
			string ParserKey = "Description"
			)
			=> Context.TryParseString(ParserKey);

	}
}
