using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// Expense entry template.
/// </summary>
internal record ExpenseEntryTemplate : LegacyBase<long>
{
	/// <summary>
	/// Subject, for example, "300 page photocopies @ $.15 per page". Also used to identify the template.
	/// </summary>
	public required string Subject { get; init; }

	/// <summary>
	/// Reference code, usually a keyboard shortcut to quickly access it. For example, "CRT" for 
	/// "Certified Copy (filing)".
	/// </summary>
	public required string ReferenceCode { get; init; }

	/// <summary>
	/// Default amount when it appears as an expense entry for a case.
	/// </summary>
	public required decimal? DefaultAmount { get; init; }

	/// <summary>
	/// True if default amount is calculated using Medicare Rates.
	/// </summary>
	public required bool IsMedical { get; init; }

	/// <summary>
	/// The debugger display shows the reference code first and then the subject, after whatever the
	/// base display adds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add([
			ReferenceCode,
			Subject
		]);

	/// <summary>
	/// DefaultIsNull(0) turns a stored amount of exactly 0 into null, so a zero default and a
	/// missing default look the same to callers. For example, defaultamount 0 gives null, and 12.50
	/// stays 12.50. Raw_Content keeps all column values of the row.
	/// </summary>
	private static ExpenseEntryTemplate Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("id"), // This will always be not null because of the custom SQL passed in
		ReferenceCode = Context.TryParseString("referencecode"),
		Subject = Context.TryParseString("subject"),
		DefaultAmount = Context.TryParseDecimal("defaultamount").DefaultIsNull(0),
		IsMedical = Context.TryParseBool("ismedical"),
		Raw_Content = Context.TryParseAllValues()
	};

	/// <summary>
	/// Asynchronously retrieves a list of expense entry templates from the specified database.
	/// </summary>
	/// <remarks>Returned expense entry templates are active (deleted == false) and excluded template 1 and 2. Each
	/// entry includes fields such as ReferenceCode, Subject, DefaultAmount, IsMedical, and an internal Id that
	/// corresponds to the dbo.expenseentrytemplates. This is purely a query result, not tracked query.</remarks>
	/// <param name="ConnectionString">The connection string used to access the database.</param>
	/// <param name="ConnectionType">The type of database connection to use when querying expense entry templates.</param>
	/// <param name="Token">A cancellation token that can be used to cancel the asynchronous operation.</param>
	public static IAsyncEnumerable<ExpenseEntryTemplate> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Templates 1 and 2 are excluded by primary key, with the SQL comments marking them as
		// phone and internet. Soft-deleted templates are excluded too. The pk column is selected
		// twice under different aliases, and the Parser reads only the columns it names.
		string SQL = /*lang=SQL*/ @"
SELECT	entrytemplates.pk expenseentrytemplate_id,
		entrytemplates.referencecode,
		entrytemplates.subject,
		entrytemplates.defaultamount,
		entrytemplates.ismedical,
               entrytemplates.pk id
  FROM	dbo.expenseentrytemplates entrytemplates
 WHERE	deleted = FALSE
   AND	pk <> 1   -- phone
   AND	pk <> 2   -- internet";

		// Results also pass through WhereIdIsNotDefaultAsync, so a template whose Id is the
		// default value is dropped after parsing.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token).WhereIdIsNotDefaultAsync();
	}
}

/// <summary>
/// Gender.
/// </summary>
internal record Gender : LegacyBase<long>
{
	/// <summary>
	/// Gets One letter, typically M or F. This is printed on some court papers. The Subject field below
	/// instead is probably what you want to display.
	/// </summary>
	public required string ReferenceCode { get; init; }

	/// <summary>
	/// Subject typically contains the longer form of the reference code. For example if the
	/// Reference Code is "F", then the Subject might say "Female", and the Description field can be 
	/// blank. For most clients this is preferred instead of Reference Code for display purposes.
	/// </summary>
	public required string Subject { get; init; }

	/// <summary>
	/// The debugger display shows the one-letter code first and then the subject, after the base
	/// display data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add([
			ReferenceCode,
			Subject
		]);

	/// <summary>
	/// Only the reference code, subject and Id are mapped. Any other column remains available
	/// through Raw_Content.
	/// </summary>
	private static Gender Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("id"), // This will always be not null because of the custom SQL passed in
		ReferenceCode = Context.TryParseString("referencecode"),
		Subject = Context.TryParseString("subject"),
		Raw_Content = Context.TryParseAllValues()
	};

	/// <summary>
	/// Asynchronously retrieves a list of gender records from the specified database connection.
	/// </summary>
	/// <param name="ConnectionString">The connection string used to access the database containing gender data.</param>
	/// <param name="ConnectionType">The type of database connection to use when querying gender records.</param>
	/// <param name="Token">A cancellation token that can be used to cancel the asynchronous operation.</param>
	public static IAsyncEnumerable<Gender> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// This query has no deleted or inactive filter, so every row of dbo.genders is returned.
		string SQL = /*lang=SQL*/ @"
SELECT	genders.pk gender_id,
		genders.referencecode,
		genders.subject,
               genders.pk id
  FROM	dbo.genders";

		// No WhereIdIsNotDefaultAsync filter is applied here, so a record with a default Id is
		// still returned.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

/// <summary>
/// A judge contact record. Excludes users deleted or inactive.
/// </summary>
internal record Judge : LegacyBase<long>
{
	/// <summary>
	/// Gets the type of contact kind, such as entity or person.
	/// </summary>
	public required ContactKind ContactKind { get; init; }

	/// <summary>
	/// Gets or sets the first name.
	/// </summary>
	public required string FirstName { get; init; }

	/// <summary>
	/// Gets or sets the last name.
	/// </summary>
	public required string LastName { get; init; }

	/// <summary>
	/// Gets or sets the name of the contact, which may be from an entity or individual.
	/// </summary>
	public required string FullName { get; init; }

	/// <summary>
	/// Gets or sets the primary street number and name.
	/// </summary>
	public required string Street_1 { get; init; }

	/// <summary>
	/// Gets or sets the apartment, suite, floor, or building number.
	/// </summary>
	public required string Street_2 { get; init; }

	/// <summary>
	/// Gets or sets the City Id.
	/// </summary>
	public required long City_Id { get; init; }

	/// <summary>
	/// Gets or sets the State Id.
	/// </summary>
	public required long StateId { get; init; }

	/// <summary>
	/// Gets or sets the postal code.
	/// </summary>
	public required string PostalCode { get; init; }

	/// <summary>
	/// Gets or sets Unique identifier for the county.
	/// </summary>
	public required long County_Id { get; init; }

	/// <summary>
	/// Gets or sets the primary phone number.
	/// </summary>
	public required long? PhoneChambers { get; init; }

	/// <summary>
	/// Gets or sets the court phone number.
	/// </summary>
	public required long? PhoneCourt { get; init; }

	/// <summary>
	/// Gets or sets the primary fax number.
	/// </summary>
	public required long? PhoneFax { get; init; }

	/// <summary>
	/// Gets or sets the email address.
	/// </summary>
	public required string Email { get; init; }

	/// <summary>
	/// Gets or sets the law clerk.
	/// </summary>
	public required string Custom_Contact_LawClerk { get; init; }

	/// <summary>
	/// Gets or sets the particular clerk.
	/// </summary>
	public required string Custom_Contact_PartClerk { get; init; }

	/// <summary>
	/// Gets or sets the motions day.
	/// </summary>
	public required string Custom_Contact_MotionDay { get; init; }

	/// <summary>
	/// Gets or sets a value indicating whether the custom contact has clerical allowed to use ex-parte.
	/// </summary>
	public required bool Custom_Contact_ClericalAllowed { get; init; }

	/// <summary>
	/// Gets or sets a value indicating whether appearance is necessary.
	/// </summary>
	public required bool Custom_Contact_AppearanceNecessary { get; init; }

	/// <summary>
	/// Gets or sets the note.
	/// </summary>
	public required string Note { get; init; }

	/// <summary>
	/// Gets or sets the memo.
	/// </summary>
	public required string Memo { get; init; }

	/// <summary>
	/// Only FullName is added to the base display, since it holds the name for both entities and
	/// individuals.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add(FullName);

	/// <summary>
	/// Phone, court phone and fax treat a stored 0 the same as a missing value. For example, phone1
	/// = 0 gives PhoneChambers = null, and phone1 = 5551234 stays 5551234. City, state and county
	/// ids go through no such mapping, so a 0 there is kept as 0. ContactKind comes from the
	/// concernentityunit text through ContactKinds.Parse. Raw_Content keeps every column value from
	/// the row, including ones not mapped to a property.
	/// </summary>
	private static Judge Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("id"), // This will always be not null because of the custom SQL passed in
		ContactKind = ContactKinds.Parse(Context.TryParseString("concernentityunit")),
		FirstName = Context.TryParseString("firstname"),
		LastName = Context.TryParseString("lastname"),
		FullName = Context.TryParseString("concerndisplayname"),
		Street_1 = Context.TryParseString("street1"),
		Street_2 = Context.TryParseString("street2"),
		City_Id = Context.TryParseLong("city_rowid"),
		StateId = Context.TryParseLong("state_rowid"),
		County_Id = Context.TryParseLong("county_rowid"),
		PostalCode = Context.TryParseString("postalcode"),
		PhoneChambers = Context.TryParseLong("phone1").DefaultIsNull(0),
		PhoneCourt = Context.TryParseLong("phone9").DefaultIsNull(0),
		PhoneFax = Context.TryParseLong("fax").DefaultIsNull(0),
		Email = Context.TryParseString("email"),
		Custom_Contact_LawClerk = Context.TryParseString("Custom_Contact_LawClerk"),
		Custom_Contact_PartClerk = Context.TryParseString("Custom_Contact_PartClerk"),
		Custom_Contact_MotionDay = Context.TryParseString("Custom_Contact_MotionDay"),
		Custom_Contact_ClericalAllowed = Context.TryParseBool("Custom_Contact_ClericalAllowed"),
		Custom_Contact_AppearanceNecessary = Context.TryParseBool("Custom_Contact_AppearanceNecessary"),
		Note = Context.TryParseString("note"),
		Memo = Context.TryParseString("memo"),
		Raw_Content = Context.TryParseAllValues()
	};

	/// <summary>
	/// Asynchronously retrieves a list of judges from the specified database connection.
	/// </summary>
	/// <param name="ConnectionString">The connection string used to access the database containing judge data.</param>
	/// <param name="ConnectionType">The type of database connection to use when querying judge records.</param>
	/// <param name="Token">A cancellation token that can be used to cancel the asynchronous operation.</param>
	public static IAsyncEnumerable<Judge> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Only rows flagged as judges that are neither deleted nor inactive are returned. The
		// column list must keep supplying every name the Parser reads, because the Parser looks
		// values up by column name.
		string SQL = /*lang=SQL*/ @"
SELECT	concerns.pk concern_id,
		concerns.concernentityunit,
		concerns.firstname,
		concerns.lastname,
		concerns.concerndisplayname,
		concerns.street1,
		concerns.street2,
		concerns.city_rowid,
		concerns.state_rowid,
		concerns.county_rowid,
		concerns.postalcode,
		concerns.phone1,
		concerns.phone9,
		concerns.fax,
		concerns.email,
		concerns.note,
		concerns.memo,
		concerns.custom_contact_lawclerk,
		concerns.custom_contact_partclerk,
		concerns.custom_contact_motionday,
		concerns.custom_contact_clericalallowed,
		concerns.custom_contact_appearancenecessary,
               concerns.pk id
  FROM	dbo.concerns concerns
 WHERE	isjudge = true
   AND	deleted = false
   AND	inactive = false";

		// Unlike Gender, the results here pass through WhereIdIsNotDefaultAsync, so any record
		// whose Id is the default value is dropped after parsing.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token).WhereIdIsNotDefaultAsync();
	}
}
