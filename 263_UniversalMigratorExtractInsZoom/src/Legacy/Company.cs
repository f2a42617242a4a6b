/*
 * Reads company rows from the legacy database and holds each one as an immutable record. ListAsync
 * builds one SELECT over the company table and hands it, with the static Parser delegate, to
 * LegacyParser.ListAsync, returning that call's IAsyncEnumerable as is. Parser maps named columns
 * onto the required init-only properties. The hand-written equality, hashing, printing and copy
 * members each walk the same nineteen properties declared here on top of the base record's
 * members, so a property added to the record has to be added to every one of them in step.
 */
using UniversalMigrator.Storage.Legacy;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.InsZoom.Legacy;

// Inside the namespace, so the alias is not taken for the App namespace of the store.
using App = UniversalMigrator.Extract.InsZoom.Properties.Resources;

/// <summary>
/// Every parsed property is marked required, so any object initializer, Parser's included, fails to
/// compile unless it sets all of them.
/// </summary>
internal record Company : LegacyBase<string>
{
	#region NON-PARSED Properties

	#endregion
	#region Protected members

	/// <summary>
	/// Overrides the type value that record equality uses, so equality checks that compare it treat
	/// Company as its own type rather than as its base.
	/// </summary>
	protected override Type EqualityContract => typeof(Company);

	#endregion
	#region PARSED Properties

	/// <summary>
	/// NOT NULL: The active standing of this record.
	/// </summary>
	public required bool IsActive
	{
		get;
		init;
	}
	public required string Title
	{
		get;
		init;
	}
	public required string FullName
	{
		get;
		init;
	}
	public required string FirstName
	{
		get;
		init;
	}
	public required string MiddleName
	{
		get;
		init;
	}
	public required string LastName
	{
		get;
		init;
	}
	public required string Email
	{
		get;
		init;
	}
	public required string Email_Billing
	{
		get;
		init;
	}
	public required string Note_Billing
	{
		get;
		init;
	}
	/// <summary>
	/// A Date/Time Stamp indicating when the record was deleted 
	/// </summary>
	public required DateTime? Date_Deleted
	{
		get;
		init;
	}
	public required bool Custom_Contact_Agreed
	{
		get;
		init;
	}
	public required string Custom_Contact_NickName
	{
		get;
		init;
	}
	public required string Admin_Salutation
	{
		get;
		init;
	}
	public required string Admin_FirstName
	{
		get;
		init;
	}
	public required string Admin_MiddleName
	{
		get;
		init;
	}
	public required string Admin_LastName
	{
		get;
		init;
	}
	public required string Admin_Title
	{
		get;
		init;
	}
	public required string Admin_Email
	{
		get;
		init;
	}
	public required string Admin_Nickname
	{
		get;
		init;
	}
	#endregion

	#region Debugging Support

	/// <summary>
	/// Takes the builder the base fills in and adds FullName to its Data, so the debugger view
	/// shows the company's full name next to the base's entries.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(FullName);

	#endregion

	#region Parser

	/// <summary>
	/// Maps one row of the reader context to a Company. Each non-id column read here also appears
	/// in ListAsync's select list, so keep the two lists matched when editing either. Date_Deleted
	/// goes through TryParseDateTime and then OldIsNull(default) before it is assigned. The audit
	/// fields use the context's dedicated Created_ and Updated_ helpers instead of the generic
	/// TryParse calls.
	/// </summary>
	private static Company Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.ContactId(IdColumn),
		IsActive = Context.TryParseBoolYN(Company_IsActive),
		Title = Context.TryParseString(Company_Title),
		FullName = Context.TryParseString(Company_FullName),
		FirstName = Context.TryParseString(Company_FirstName),
		MiddleName = Context.TryParseString(Company_MiddleName),
		LastName = Context.TryParseString(Company_LastName),
		Email = Context.TryParseString(Company_Email),
		Email_Billing = Context.TryParseString(Company_Email_Billing),
		Note_Billing = Context.TryParseString(Company_Note_Billing),
		Date_Deleted = Context.TryParseDateTime(Common_Date_Deleted).OldIsNull(default),
		Admin_Salutation = Context.TryParseString(Company_Admin_Salutation),
		Admin_FirstName = Context.TryParseString(Company_Admin_FirstName),
		Admin_MiddleName = Context.TryParseString(Company_Admin_MiddleName),
		Admin_LastName = Context.TryParseString(Company_Admin_LastName),
		Admin_Title = Context.TryParseString(Company_Admin_Title),
		Admin_Email = Context.TryParseString(Company_Admin_Email),
		Admin_Nickname = Context.TryParseString(Company_Admin_Nickname),
		Custom_Contact_Agreed = Context.TryParseBoolYN(Company_Custom_Contact_Agreed),
		Custom_Contact_NickName = Context.TryParseString(Company_Custom_Contact_NickName),
		Created_At = Context.Created_At(Common_Created_At),
		Created_By = Context.Created_By(Common_Created_By),
		Updated_At = Context.Updated_At(Common_Updated_At),
		Updated_By = Context.Updated_By(Common_Updated_By),
	};

	/// <summary>
	/// Only builds the query text and delegates; the token is forwarded to LegacyParser.ListAsync
	/// and not checked here.
	/// </summary>
	public static IAsyncEnumerable<Company> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Column and table names are interpolated into the raw string literal as plain text, and
		// the id column is aliased to the common id name. The indentation of the closing quotes
		// sets how much leading whitespace is stripped from every line.
		string Query = $"""
			SELECT	{IdColumn}				AS	{Common_Id}
					, {Company_IsActive}
					, {Company_Title}
					, {Company_FullName}
					, {Company_FirstName}
					, {Company_MiddleName}
					, {Company_LastName}
					, {Company_Email}
					, {Company_Email_Billing}
					, {Company_Note_Billing}
					, {Common_Date_Deleted}
					, {Company_Admin_Salutation}
					, {Company_Admin_FirstName}
					, {Company_Admin_MiddleName}
					, {Company_Admin_LastName}
					, {Company_Admin_Title}
					, {Company_Admin_Email}
					, {Company_Admin_Nickname}
					, {Company_Custom_Contact_Agreed}
					, {Company_Custom_Contact_NickName}
					, {Common_Created_At}
					, {Common_Created_By}
					, {Common_Updated_At}
					, {Common_Updated_By}
					, {Company_PrimaryKey}
					, {Company_ForeignKey}
			FROM	{Company}
			""";

		// Method-group conversion of Parser to the factory delegate type that
		// LegacyParser.ListAsync takes.
		DataReaderParserFactory<Company, DataReaderParserContext> Pipe = Parser;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Pipe, Query, Token);
	}

	#endregion

	#region Generated code

	/// <summary>
	/// Multiplier that GetHashCode uses to fold each property's hash into the running value.
	/// </summary>
	private const int Prime = -1521134295;

	/// <summary>
	/// Writes the type label, the start marker, the members and the end marker, all taken from
	/// resources. Because PrintMembers here always returns true, a space is always written before
	/// the end marker.
	/// </summary>
	public override string ToString()
	{
		StringBuilder Builder = new();
		Builder.Append(App.Company_ToString);
		Builder.Append(App.RecordToStringStart);

		if (PrintMembers(Builder))
		{
			Builder.Append(' ');
		}

		Builder.Append(App.RecordToStringEnd);
		return Builder.ToString();
	}

	/// <summary>
	/// Writes the base's members first, then a delimiter only if the base reported writing any. It
	/// then appends a resource label and a value for each property in a fixed order, which differs
	/// from Parser's order. A null string appends nothing and a null Date_Deleted prints as empty,
	/// so those fields show only their label. The method returns true unconditionally because at
	/// least the labels are written.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(App.ToString_Delimiter);
		}
		builder.Append(App.Company_IsActive);
		builder.Append(IsActive.ToString());
		builder.Append(App.Company_Title);
		builder.Append(Title);
		builder.Append(App.Company_FullName);
		builder.Append(FullName);
		builder.Append(App.Company_FirstName);
		builder.Append(FirstName);
		builder.Append(App.Company_MiddleName);
		builder.Append(MiddleName);
		builder.Append(App.Company_LastName);
		builder.Append(LastName);
		builder.Append(App.Company_Email);
		builder.Append(Email);
		builder.Append(App.Company_Email_Billing);
		builder.Append(Email_Billing);
		builder.Append(App.Company_Note_Billing);
		builder.Append(Note_Billing);
		builder.Append(App.Common_Date_Deleted);
		builder.Append(Date_Deleted.ToString());
		builder.Append(App.Company_Custom_Contact_Agreed);
		builder.Append(Custom_Contact_Agreed.ToString());
		builder.Append(App.Company_Custom_Contact_NickName);
		builder.Append(Custom_Contact_NickName);
		builder.Append(App.Company_Admin_Salutation);
		builder.Append(Admin_Salutation);
		builder.Append(App.Company_Admin_FirstName);
		builder.Append(Admin_FirstName);
		builder.Append(App.Company_Admin_MiddleName);
		builder.Append(Admin_MiddleName);
		builder.Append(App.Company_Admin_LastName);
		builder.Append(Admin_LastName);
		builder.Append(App.Company_Admin_Title);
		builder.Append(Admin_Title);
		builder.Append(App.Company_Admin_Email);
		builder.Append(Admin_Email);
		builder.Append(App.Company_Admin_Nickname);
		builder.Append(Admin_Nickname);
		return true;
	}

	/// <summary>
	/// Starts from the base hash and folds in each property as hash * Prime + fieldHash, always in
	/// the same order. For example, from a base hash of 1 with IsActive true (bool hash 1), the
	/// first step gives 1 * -1521134295 + 1 = -1521134294. A null string contributes 0. The method
	/// covers exactly the properties Equals compares, so records that are equal also hash equal.
	/// </summary>
	public override int GetHashCode()
	{
		int hash = base.GetHashCode();

		hash = hash * Prime + EqualityComparer<bool>.Default.GetHashCode(IsActive);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Title);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(FullName);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(FirstName);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(MiddleName);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(LastName);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Email);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Email_Billing);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Note_Billing);
		hash = hash * Prime + EqualityComparer<DateTime?>.Default.GetHashCode(Date_Deleted);
		hash = hash * Prime + EqualityComparer<bool>.Default.GetHashCode(Custom_Contact_Agreed);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Custom_Contact_NickName);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Admin_Salutation);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Admin_FirstName);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Admin_MiddleName);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Admin_LastName);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Admin_Title);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Admin_Email);
		hash = hash * Prime + EqualityComparer<string>.Default.GetHashCode(Admin_Nickname);

		return hash;
	}

	/// <summary>
	/// Because &amp;&amp; binds tighter than ||, this is either the same reference or base.Equals
	/// together with a match on every property. The reads of other's properties run only after
	/// base.Equals has returned true. Strings compare ordinally and case-sensitively, so "Acme" and
	/// "ACME" are not equal.
	/// </summary>
	public virtual bool Equals(Company? other)
	{
		return (object)this == other || base.Equals(other)
			&& EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive)
			&& EqualityComparer<string>.Default.Equals(Title, other.Title)
			&& EqualityComparer<string>.Default.Equals(FullName, other.FullName)
			&& EqualityComparer<string>.Default.Equals(FirstName, other.FirstName)
			&& EqualityComparer<string>.Default.Equals(MiddleName, other.MiddleName)
			&& EqualityComparer<string>.Default.Equals(LastName, other.LastName)
			&& EqualityComparer<string>.Default.Equals(Email, other.Email)
			&& EqualityComparer<string>.Default.Equals(Email_Billing, other.Email_Billing)
			&& EqualityComparer<string>.Default.Equals(Note_Billing, other.Note_Billing)
			&& EqualityComparer<DateTime?>.Default.Equals(Date_Deleted, other.Date_Deleted)
			&& EqualityComparer<bool>.Default.Equals(Custom_Contact_Agreed, other.Custom_Contact_Agreed)
			&& EqualityComparer<string>.Default.Equals(Custom_Contact_NickName, other.Custom_Contact_NickName)
			&& EqualityComparer<string>.Default.Equals(Admin_Salutation, other.Admin_Salutation)
			&& EqualityComparer<string>.Default.Equals(Admin_FirstName, other.Admin_FirstName)
			&& EqualityComparer<string>.Default.Equals(Admin_MiddleName, other.Admin_MiddleName)
			&& EqualityComparer<string>.Default.Equals(Admin_LastName, other.Admin_LastName)
			&& EqualityComparer<string>.Default.Equals(Admin_Title, other.Admin_Title)
			&& EqualityComparer<string>.Default.Equals(Admin_Email, other.Admin_Email)
			&& EqualityComparer<string>.Default.Equals(Admin_Nickname, other.Admin_Nickname);
	}

	/// <summary>
	/// Copy constructor that with-expressions use to clone the record. SetsRequiredMembers lets it
	/// stand in for the required initializers, so it must copy every property itself, or a copy
	/// silently gets default values.
	/// </summary>
	[SetsRequiredMembers]
	protected Company(Company original): base(original)
	{
		IsActive = original.IsActive;
		Title = original.Title;
		FullName = original.FullName;
		FirstName = original.FirstName;
		MiddleName = original.MiddleName;
		LastName = original.LastName;
		Email = original.Email;
		Email_Billing = original.Email_Billing;
		Note_Billing = original.Note_Billing;
		Date_Deleted = original.Date_Deleted;
		Custom_Contact_Agreed = original.Custom_Contact_Agreed;
		Custom_Contact_NickName = original.Custom_Contact_NickName;
		Admin_Salutation = original.Admin_Salutation;
		Admin_FirstName = original.Admin_FirstName;
		Admin_MiddleName = original.Admin_MiddleName;
		Admin_LastName = original.Admin_LastName;
		Admin_Title = original.Admin_Title;
		Admin_Email = original.Admin_Email;
		Admin_Nickname = original.Admin_Nickname;
	}

	/// <summary>
	/// Parameterless constructor used by Parser's object initializer; any caller still has to set
	/// every required property.
	/// </summary>
	public Company()
	{
	}

	#endregion
}
