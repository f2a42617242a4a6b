/*
 * Maps rows returned by legacy SQL queries into immutable records: names, links between names,
 * links between names and users, and percentage shares per order detail. Each concrete record
 * pairs a private static Parser, which builds one instance from the current row through
 * DataReaderParserContext, with a public ListAsync. ListAsync hands that parser and a query text
 * taken from column to LegacyParser.ListAsync. Callers get one async stream of records per query
 * and never touch the reader. NameAddressLink holds fields only and has neither a parser nor a
 * query here.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// A name row keyed by its own long row id; ParentNameId is nullable, so a name may have no parent.
/// </summary>
internal record Name : Entity<long>
{
	public required NameType Type			{ get; init; }
	public required bool     IsActive		{ get; init; }
	public required long?    ParentNameId	{ get; init; }
	public required string   ReferenceCode	{ get; init; }
	public required string   Subject		{ get; init; }
	public required string?   Description	{ get; init; }


	/// <summary>
	/// Extends the base display with the type, the reference code as prefix, the subject as data
	/// and the active flag as status, so a debugger view shows which name a record is without
	/// expanding it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Prefix.Add(ReferenceCode).Data.Add(Subject).Status.IsEnabled(IsActive);

	/// <summary>
	/// Builds one Name from the current row; the type id read from FK_NAMETYPE becomes a NameType
	/// through NameTypes.Parse, and the audit fields come from the creating user, last user and
	/// timestamp columns.
	/// </summary>
	private static Name Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(column.IDROW),

		ParentNameId  = Context.TryParseLong(column.FK_PARENTNAME).ZeroIsNull(),

		ReferenceCode = Context.ReferenceCode(column.CODE),
		Subject       = Context.Description(column.NAME),
		Description   = Context.TryParseString(column.NOTE, true),

		Type     = NameTypes.Parse(Context.TypeId(column.FK_NAMETYPE)),
		IsActive = Context.IsActive(column.ISACTIVE),

		Created_By = Context.Created_By(column.FK_USERCREATED),
		Updated_By = Context.Updated_By(column.FK_USER),

		Created_At = Context.Created_At(column.CREATED),
		Updated_At = Context.Updated_At(column.MODIFIED)
	};

	/// <summary>
	/// The query and parser are fixed for this record type; only the connection details and the
	/// cancellation token come from the caller.
	/// </summary>
	public static IAsyncEnumerable<Name> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = column.QUERY_NAME;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}



/// <summary>
/// Abstract, so only derived records can be created from it, and unlike the other records here it
/// takes no Id type argument.
/// </summary>
internal abstract record NameAddressLink : LegacyRecord
{
	public required Int64 NameId    { get; init; }
	public required Int64 AddressId { get; init; }
	public required Boolean IsDefault { get; init; }
}



/// <summary>
/// Keyed by its own row id, so the same parent and child pair may appear on several order details,
/// each with its own Percent.
/// </summary>
internal record NameOriginatingName : LegacyRecord<Int64>
{
	public required Int64   DetailId     { get; init; }
	public required Int64   ParentNameId { get; init; }
	public required Int64   ChildNameId  { get; init; }
	public required Decimal Percent      { get; init; }


	/// <summary>
	/// The parent comes from the company column, the child from the employee column, and Percent
	/// from PERCENT.
	/// </summary>
	private static NameOriginatingName Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(column.IDROW),

		DetailId     = Context.DetailId(column.FK_ORDERDETAIL),
		ParentNameId = Context.CustomerNameId(column.FK_COMPANYNAME),
		ChildNameId  = Context.EmployeeNameId(column.FK_EMPLOYEENAME),
		Percent      = Context.TryParseDecimal(column.PERCENT)
	};

	public static IAsyncEnumerable<NameOriginatingName> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = column.QUERY_NAMEORIGINATINGNAME;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}



/// <summary>
/// Keyed by the pair itself: company 10 with contact 42 gets Id (10, 42), so two rows for the same
/// pair produce equal keys.
/// </summary>
internal record NameRelatedName : LegacyRecord<(Int64 ParentNameId, Int64 ChildNameId)>
{
	public required Int64   ParentNameId  { get; init; }
	public required Int64   ChildNameId   { get; init; }
	public required Int64?  ContactRoleId { get; init; }
	public required String? Role          { get; init; }


	/// <summary>
	/// Both ids are read once into locals so the same values fill the tuple key and the two
	/// properties.
	/// </summary>
	private static NameRelatedName Parser(DataReaderParserContext Context)
	{
		var customerNameId = Context.CustomerNameId(column.FK_COMPANYNAME);
		var contactNameId  = Context.ContactNameId(column.FK_NAME);
		return new()
		{
			Id = (customerNameId, contactNameId),

			ParentNameId  = customerNameId,
			ChildNameId   = contactNameId,
			ContactRoleId = Context.TryParseLong(column.FK_CONTACTROLE).DefaultIsNull(),
			Role          = Context.TryParseString(column.ROLE, true)
		};
	}

	public static IAsyncEnumerable<NameRelatedName> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = column.QUERY_NAMERELATEDNAME;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}


/// <summary>
/// Same pair-keyed shape as NameRelatedName, but the child is a user and no free-text role is kept.
/// </summary>
internal record NameRelatedUser : LegacyRecord<(Int64 ParentNameId, Int64 ChildUserId)>
{
	public required Int64 ParentNameId { get; init; }
	public required Int64 ChildUserId  { get; init; }

	public required Int64? CustomerRoleId { get; init; }


	/// <summary>
	/// ChildUserId is filled from the employee name column, so the user id here is whatever that
	/// column holds.
	/// </summary>
	private static NameRelatedUser Parser(DataReaderParserContext Context)
	{
		var customerNameId = Context.CustomerNameId(column.FK_COMPANYNAME);
		var employeeNameId = Context.EmployeeNameId(column.FK_EMPLOYEENAME);
		return new()
		{
			Id = (customerNameId, employeeNameId),

			ParentNameId   = customerNameId,
			ChildUserId    = employeeNameId,
			CustomerRoleId = Context.TryParseLong(column.FK_CUSTOMERROLE).DefaultIsNull()
		};
	}

	public static IAsyncEnumerable<NameRelatedUser> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = column.QUERY_NAMERELATEDUSER;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}


/// <summary>
/// Same shape as NameOriginatingName; the two differ only in their query and in reading Percent
/// from PERCENTRESPONSIBLE instead of PERCENT.
/// </summary>
internal record NameResponsibleName : LegacyRecord<Int64>
{
	public required Int64   DetailId     { get; init; }
	public required Int64   ParentNameId { get; init; }
	public required Int64   ChildNameId  { get; init; }
	public required Decimal Percent      { get; init; }


	private static NameResponsibleName Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(column.IDROW),

		DetailId     = Context.DetailId(column.FK_ORDERDETAIL),
		ParentNameId = Context.CustomerNameId(column.FK_COMPANYNAME),
		ChildNameId  = Context.EmployeeNameId(column.FK_EMPLOYEENAME),
		Percent      = Context.TryParseDecimal(column.PERCENTRESPONSIBLE)
	};

	public static IAsyncEnumerable<NameResponsibleName> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = column.QUERY_NAMERESPONSIBLENAME;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
