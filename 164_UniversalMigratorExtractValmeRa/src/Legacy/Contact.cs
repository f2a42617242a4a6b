namespace UniversalMigrator.Extract.ValmeRa.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


internal record Contact : LegacyBase
{
	/// <summary>Gets or sets the value of <c>ReferenceCode</c>.</summary>
	public required long? ReferenceCode { get; init; }

	/// <summary>Gets or sets the value of <c>Prefix</c>.</summary>
	public required string Prefix { get; init; }

	/// <summary>Gets or sets the value of <c>Title</c>.</summary>
	public required string Title { get; init; }

	/// <summary>Gets or sets the value of <c>FirstName</c>.</summary>
	public required string FirstName { get; init; }

	/// <summary>Gets or sets the value of <c>MiddleName</c>.</summary>
	public required string MiddleName { get; init; }

	/// <summary>Gets or sets the value of <c>LastName</c>.</summary>
	public required string LastName { get; init; }

	/// <summary>Gets or sets the value of <c>CompanyName</c>.</summary>
	public required string CompanyName { get; init; }

	/// <summary>Gets or sets the value of <c>Email</c>.</summary>
	public required string Email { get; init; }

	/// <summary>Gets or sets the value of <c>Website</c>.</summary>
	public required string Website { get; init; }

	/// <summary>Gets or sets the value of <c>Phone_Mobile</c>.</summary>
	public required string Phone_Mobile { get; init; }

	/// <summary>Gets or sets the value of <c>Phone_HomeFax</c>.</summary>
	public required string Phone_HomeFax { get; init; }

	/// <summary>Gets or sets the value of <c>Phone_Home</c>.</summary>
	public required string Phone_Home { get; init; }

	/// <summary>Gets or sets the value of <c>Phone_WorkFax</c>.</summary>
	public required string Phone_WorkFax { get; init; }

	/// <summary>Gets or sets the value of <c>Phone_Work1</c>.</summary>
	public required string Phone_Work1 { get; init; }

	/// <summary>Gets or sets the value of <c>Phone_Work1Ext</c>.</summary>
	public required string Phone_Work1Ext { get; init; }

	/// <summary>Gets or sets the value of <c>Phone_Work2</c>.</summary>
	public required string Phone_Work2 { get; init; }

	/// <summary>Gets or sets the value of <c>Phone_Work2Ext</c>.</summary>
	public required string Phone_Work2Ext { get; init; }

	/// <summary>Gets or sets the value of <c>MainStreet1</c>.</summary>
	public required string MainStreet1 { get; init; }

	/// <summary>Gets or sets the value of <c>MainStreet2</c>.</summary>
	public required string MainStreet2 { get; init; }

	/// <summary>Gets or sets the value of <c>MainCity</c>.</summary>
	public required string MainCity { get; init; }

	/// <summary>Gets or sets the value of <c>MainRegion</c>.</summary>
	public required string MainRegion { get; init; }

	/// <summary>Gets or sets the value of <c>MainPostalCode</c>.</summary>
	public required string MainPostalCode { get; init; }

	/// <summary>Gets or sets the value of <c>MainCountry</c>.</summary>
	public required string MainCountry { get; init; }

	/// <summary>Gets or sets the value of <c>AltStreet1</c>.</summary>
	public required string AltStreet1 { get; init; }

	/// <summary>Gets or sets the value of <c>AltStreet2</c>.</summary>
	public required string AltStreet2 { get; init; }

	/// <summary>Gets or sets the value of <c>AltCity</c>.</summary>
	public required string AltCity { get; init; }

	/// <summary>Gets or sets the value of <c>AltRegion</c>.</summary>
	public required string AltRegion { get; init; }

	/// <summary>Gets or sets the value of <c>AltPostalCode</c>.</summary>
	public required string AltPostalCode { get; init; }

	/// <summary>Gets or sets the value of <c>AltCountry</c>.</summary>
	public required string AltCountry { get; init; }

	/// <summary>Gets or sets the value of <c>UseAltAddress</c>.</summary>
	public required bool UseAltAddress { get; init; }

	/// <summary>Gets or sets the value of <c>Notes</c>.</summary>
	public required string Notes { get; init; }

	/// <summary>Gets or sets the value of <c>ContactCategory_Role_Subject</c>.</summary>
	public required string ContactCategory_Role_Subject { get; init; }

	/// <summary>Gets or sets the value of <c>ContactCategory_Type_Subject</c>.</summary>
	public required string ContactCategory_Type_Subject { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(
			[
				FirstName,
				LastName,
				CompanyName,
			]);

	/// <summary>
	/// Each property is filled from the result column whose alias equals the property name, through
	/// nameof. Renaming a property without renaming its alias in the query in ListAsync breaks that
	/// column lookup, so the two must always change together. ReferenceCode goes through
	/// DefaultIsNull with 0, which is why it is a nullable long while the other numeric source
	/// columns arrive as strings. Every text field passes true as the second argument to
	/// TryParseString, and all eight phone columns, the two extensions included, go through
	/// TryParsePhoneNumber instead. UseAltAddress can be read with TryParseBool because the query
	/// casts AltAdd to BIT before it reaches the reader. The two category subjects come from LEFT
	/// JOINs, so a contact whose ccRole or ccType has no matching mstCategory row is still
	/// returned, with a null source value for that subject rather than being dropped.
	/// </summary>
	static Contact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(nameof(Id)),
		ReferenceCode = Context.TryParseLong(nameof(ReferenceCode)).DefaultIsNull(0),
		Prefix = Context.TryParseString(nameof(Prefix), true),
		Title = Context.TryParseString(nameof(Title), true),
		FirstName = Context.TryParseString(nameof(FirstName), true),
		MiddleName = Context.TryParseString(nameof(MiddleName), true),
		LastName = Context.TryParseString(nameof(LastName), true),
		CompanyName = Context.TryParseString(nameof(CompanyName), true),
		Email = Context.TryParseString(nameof(Email), true),
		Website = Context.TryParseString(nameof(Website), true),
		Phone_Mobile = Context.TryParsePhoneNumber(nameof(Phone_Mobile)),
		Phone_HomeFax = Context.TryParsePhoneNumber(nameof(Phone_HomeFax)),
		Phone_Home = Context.TryParsePhoneNumber(nameof(Phone_Home)),
		Phone_WorkFax = Context.TryParsePhoneNumber(nameof(Phone_WorkFax)),
		Phone_Work1 = Context.TryParsePhoneNumber(nameof(Phone_Work1)),
		Phone_Work1Ext = Context.TryParsePhoneNumber(nameof(Phone_Work1Ext)),
		Phone_Work2 = Context.TryParsePhoneNumber(nameof(Phone_Work2)),
		Phone_Work2Ext = Context.TryParsePhoneNumber(nameof(Phone_Work2Ext)),
		MainStreet1 = Context.TryParseString(nameof(MainStreet1), true),
		MainStreet2 = Context.TryParseString(nameof(MainStreet2), true),
		MainCity = Context.TryParseString(nameof(MainCity), true),
		MainRegion = Context.TryParseString(nameof(MainRegion), true),
		MainPostalCode = Context.TryParseString(nameof(MainPostalCode), true),
		MainCountry = Context.TryParseString(nameof(MainCountry), true),
		AltStreet1 = Context.TryParseString(nameof(AltStreet1), true),
		AltStreet2 = Context.TryParseString(nameof(AltStreet2), true),
		AltCity = Context.TryParseString(nameof(AltCity), true),
		AltRegion = Context.TryParseString(nameof(AltRegion), true),
		AltPostalCode = Context.TryParseString(nameof(AltPostalCode), true),
		AltCountry = Context.TryParseString(nameof(AltCountry), true),
		UseAltAddress = Context.TryParseBool(nameof(UseAltAddress)),
		Notes = Context.TryParseString(nameof(Notes), true),
		ContactCategory_Role_Subject = Context.TryParseString(nameof(ContactCategory_Role_Subject), true),
		ContactCategory_Type_Subject = Context.TryParseString(nameof(ContactCategory_Type_Subject), true),
	};


	/// <summary>Lists all Contacts in the legacy valmeRa system.</summary>
	/// <param name="ConnectionString">Connection string for the valmeRa raw database backend.</param>
	/// <param name="ConnectionType">Database provider type.</param>
	/// <param name="Token">Cancellation token.</param>
	public static IAsyncEnumerable<Contact> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default) =>
		LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			@"
SELECT
	C.[Identifier] AS [Id]
	, C.[dNumber] AS [ReferenceCode]
	, C.[strPrefix] AS [Prefix]
	, C.[strTitle] AS [Title]
	, C.[strFName] AS [FirstName]
	, C.[strMName] AS [MiddleName]
	, C.[strLName] AS [LastName]
	, C.[strTitle] AS [CompanyName]
	, C.[strEmail] AS [Email]
	, C.[wwwHomePage] AS [Website]
	, C.[Tel4] AS [Phone_Mobile]
	, C.[Tel3] AS [Phone_HomeFax]
	, C.[Tel1] AS [Phone_Home]
	, C.[Tel2] AS [Phone_WorkFax]
	, C.[Tel5] AS [Phone_Work1]
	, C.[Tel5Ext] AS [Phone_Work1Ext]
	, C.[Tel6] AS [Phone_Work2]
	, C.[Tel6Ext] AS [Phone_Work2Ext]
	, C.[strAdd1] AS [MainStreet1]
	, C.[strAdd2] AS [MainStreet2]
	, C.[strCity] AS [MainCity]
	, C.[strState] AS [MainRegion]
	, C.[intZip] AS [MainPostalCode]
	, C.[MacountryName] AS [MainCountry]
	, C.[strAdd3] AS [AltStreet1]
	, C.[strAdd4] AS [AltStreet2]
	, C.[strAdd5] AS [AltCity]
	, C.[strtempState] AS [AltRegion]
	, C.[intempZip] AS [AltPostalCode]
	, C.[AlternateCountryName] AS [AltCountry]
	, CAST(C.[AltAdd] AS BIT) AS [UseAltAddress]
	, C.[strNotes] AS [Notes]
	, CC.[Subject] AS [ContactCategory_Role_Subject]
	, CT.[Subject] AS [ContactCategory_Type_Subject]
FROM
	[dbo].[mstCourtDocket] AS C
	LEFT JOIN [dbo].[mstCategory] AS CC
		ON (CC.[Identifier] = C.[ccRole])
	LEFT JOIN [dbo].[mstCategory] AS CT
		ON (CT.[Identifier] = C.[ccType])
ORDER BY
	C.[Identifier] ASC
OFFSET @Offset ROWS
FETCH NEXT @PageSize ROWS ONLY;
",
			Token);
}
