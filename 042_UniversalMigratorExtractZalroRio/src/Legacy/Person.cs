/*
 * Maps each row of the AdrDir table to an immutable Person record. ListAsync hands a fixed SELECT
 * and the static Parser to LegacyParser.ListAsync, which yields the results as an async stream.
 * Parser builds one record per row by asking the DataReaderParserContext for each column by name.
 * The remaining members give value semantics over the thirty properties declared here plus
 * whatever the LegacyRecord<long> base holds: Equals and GetHashCode walk the properties in
 * declaration order, PrintMembers and ToString render them, and the copy constructor duplicates
 * them. A new property has to be added to the SELECT, Parser, Equals, GetHashCode, PrintMembers
 * and the copy constructor, or these members will disagree about what a Person contains.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;
/// <summary>
/// Record whose Id is a long inherited from LegacyRecord&lt;long&gt;; Parser sets that Id together
/// with the thirty required properties declared below.
/// </summary>
record Person : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
{
#pragma warning disable
	/// <summary>
	/// Every property is required and init-only. A Person can therefore only be created through an
	/// object initializer that sets all of them, as Parser does, or through the copy constructor.
	/// </summary>
	public required bool IsArchived { get; init; }
	public required string CategoryId { get; init; }
	/// <summary>
	/// LastName is filled from the name1 column and FirstName from name2.
	/// </summary>
	public required string LastName { get; init; }
	public required string FirstName { get; init; }
	public required string Custom_Contact_Salutation { get; init; }
	public required string Prefix { get; init; }
	public required string Title { get; init; }
	public required string Suffix { get; init; }
	/// <summary>
	/// Note_1 is filled from the institution column and Note_2 from memo.
	/// </summary>
	public required string Note_1 { get; init; }
	public required string Note_2 { get; init; }
	public required string CustomContact_Occupation { get; init; }
	public required string CustomContact_Nationality { get; init; }
	/// <summary>
	/// The three remarks columns are mapped in reverse order: remarks_1 goes to Nationality,
	/// remarks_2 to Occupation and remarks_3 to MaritalStatus.
	/// </summary>
	public required string CustomContact_MaritalStatus { get; init; }
	/// <summary>
	/// This is the only nullable property. Two null values compare equal, and a null value prints
	/// as nothing after "BirthDate = ".
	/// </summary>
	public required DateOnly? BirthDate { get; init; }
	public required long CustomContact_Language_Id { get; init; }
	public required string Custom_Contact_Title_1 { get; init; }
	public required string Custom_Contact_Title_2 { get; init; }
	public required string Custom_Contact_Title_3 { get; init; }
	public required string Custom_Contact_Area_1 { get; init; }
	public required string Custom_Contact_Area_2 { get; init; }
	public required string Custom_Contact_Area_3 { get; init; }
	/// <summary>
	/// The three Recovery properties are filled from gegenstand1 to gegenstand3, in that order.
	/// </summary>
	public required string CustomContact_Recovery_1 { get; init; }
	public required string CustomContact_Recovery_2 { get; init; }
	public required string CustomContact_Recovery_3 { get; init; }
	public required string CustomContact_ReferralSource { get; init; }
	public required string CustomContact_Birth_Place { get; init; }
	/// <summary>
	/// The four amounts use decimal equality, which ignores scale. For example, 1.5 and 1.50 count
	/// as equal and give the same hash code.
	/// </summary>
	public required decimal CustomContact_MinimumAmount { get; init; }
	public required decimal CustomContact_MaximumAmount { get; init; }
	public required decimal CustomContact_Quote { get; init; }
	public required decimal CustomContact_InterestRate { get; init; }
#pragma warning restore

	/// <summary>
	/// Extends the base debugger display by adding FirstName and then LastName to its Data, so the
	/// first name is shown before the last name.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add([FirstName, LastName]);
	}

	/// <summary>
	/// Builds one Person from the current row; every column name used here must also appear in the
	/// SELECT in ListAsync. Each string read passes true as its second argument and ends with !,
	/// but ! only silences nullability warnings and does no check at run time, so a property typed
	/// string can still hold null. BirthDate is passed through OldIsNull with a null DateOnly?
	/// argument before it is stored.
	/// </summary>
	static Person Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("id"),
		IsArchived = Context.TryParseBool("ib_archived"),
		CategoryId = Context.TryParseString("contact_type", true)!,
		LastName = Context.TryParseString("name1", true)!,
		FirstName = Context.TryParseString("name2", true)!,
		Prefix = Context.TryParseString("name_prefix", true)!,
		Title = Context.TryParseString("prfx_tit", true)!,
		Suffix = Context.TryParseString("name_suffix", true)!,
		Note_1 = Context.TryParseString("institution", true)!,
		Note_2 = Context.TryParseString("memo", true)!,
		CustomContact_MaritalStatus = Context.TryParseString("remarks_3", true)!,
		CustomContact_Occupation = Context.TryParseString("remarks_2", true)!,
		CustomContact_Nationality = Context.TryParseString("remarks_1", true)!,
		BirthDate = Context.TryParseDateOnly("birthday")!.OldIsNull(default(DateOnly?)),
		CustomContact_Birth_Place = Context.TryParseString("birth_place", true)!,
		CustomContact_Language_Id = Context.TryParseLong("language_id"),
		CustomContact_ReferralSource = Context.TryParseString("introduction", true)!,
		Custom_Contact_Salutation = Context.TryParseString("salutation", true)!,
		Custom_Contact_Title_1 = Context.TryParseString("title_1", true)!,
		Custom_Contact_Title_2 = Context.TryParseString("title_2", true)!,
		Custom_Contact_Title_3 = Context.TryParseString("title_3", true)!,
		Custom_Contact_Area_1 = Context.TryParseString("kz1", true)!,
		Custom_Contact_Area_2 = Context.TryParseString("kz2", true)!,
		Custom_Contact_Area_3 = Context.TryParseString("kz3", true)!,
		CustomContact_Recovery_1 = Context.TryParseString("gegenstand1", true)!,
		CustomContact_Recovery_2 = Context.TryParseString("gegenstand2", true)!,
		CustomContact_Recovery_3 = Context.TryParseString("gegenstand3", true)!,
		CustomContact_MinimumAmount = Context.TryParseDecimal("min_auftragswert"),
		CustomContact_MaximumAmount = Context.TryParseDecimal("max_auftragswert"),
		CustomContact_Quote = Context.TryParseDecimal("tarif_auftraggeber"),
		CustomContact_InterestRate = Context.TryParseDecimal("ls_rabatt_prz")
	};

	/// <summary>
	/// Does no work itself and awaits nothing. It returns the sequence from LegacyParser.ListAsync,
	/// passing the connection string, connection type, Parser, the query and the token through
	/// unchanged, so when the query runs and how cancellation is honoured are decided there.
	/// </summary>
	public static IAsyncEnumerable<Person> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Selects exactly the columns that Parser reads, from AdrDir, with no WHERE or ORDER BY.
		// Every row is returned, in whatever order the database produces. Parser asks for columns
		// by these names, so renaming a column here means renaming it there as well.
		const string sql = "SELECT id, ib_archived, contact_type, name1, name2, name_prefix, prfx_tit, name_suffix, institution, memo, remarks_3, remarks_2, remarks_1, birthday, birth_place, language_id, introduction, salutation, title_1, title_2, title_3, kz1, kz2, kz3, gegenstand1, gegenstand2, gegenstand3, min_auftragswert, max_auftragswert, tarif_auftraggeber, ls_rabatt_prz FROM AdrDir";
		return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<Person>(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	/// <summary>
	/// Renders "Person { ... }". PrintMembers here always returns true, so a space is always
	/// written before the closing brace, giving for example "Person { &lt;base members&gt;,
	/// IsArchived = False, ..., CustomContact_InterestRate = 0.5 }".
	/// </summary>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("Person");
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes the base members first and adds ", " only if the base reports that it wrote
	/// something. Each property then follows as "Name = value", separated by ", " and in
	/// declaration order rather than Parser's order. A null string or null BirthDate appends
	/// nothing, leaving "Name = " directly before the next separator. StringBuilder.Append formats
	/// the decimals, and the boxed date, with the current culture.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
#pragma warning disable
		builder.Append(nameof(IsArchived));
		builder.Append(" = ");
		builder.Append(this.IsArchived);
		builder.Append(", ");
		builder.Append(nameof(CategoryId));
		builder.Append(" = ");
		builder.Append(this.CategoryId);
		builder.Append(", ");
		builder.Append(nameof(LastName));
		builder.Append(" = ");
		builder.Append(this.LastName);
		builder.Append(", ");
		builder.Append(nameof(FirstName));
		builder.Append(" = ");
		builder.Append(this.FirstName);
		builder.Append(", ");
		builder.Append(nameof(Custom_Contact_Salutation));
		builder.Append(" = ");
		builder.Append(this.Custom_Contact_Salutation);
		builder.Append(", ");
		builder.Append(nameof(Prefix));
		builder.Append(" = ");
		builder.Append(this.Prefix);
		builder.Append(", ");
		builder.Append(nameof(Title));
		builder.Append(" = ");
		builder.Append(this.Title);
		builder.Append(", ");
		builder.Append(nameof(Suffix));
		builder.Append(" = ");
		builder.Append(this.Suffix);
		builder.Append(", ");
		builder.Append(nameof(Note_1));
		builder.Append(" = ");
		builder.Append(this.Note_1);
		builder.Append(", ");
		builder.Append(nameof(Note_2));
		builder.Append(" = ");
		builder.Append(this.Note_2);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_Occupation));
		builder.Append(" = ");
		builder.Append(this.CustomContact_Occupation);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_Nationality));
		builder.Append(" = ");
		builder.Append(this.CustomContact_Nationality);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_MaritalStatus));
		builder.Append(" = ");
		builder.Append(this.CustomContact_MaritalStatus);
		builder.Append(", ");
		builder.Append(nameof(BirthDate));
		builder.Append(" = ");
		builder.Append(this.BirthDate);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_Language_Id));
		builder.Append(" = ");
		builder.Append(this.CustomContact_Language_Id);
		builder.Append(", ");
		builder.Append(nameof(Custom_Contact_Title_1));
		builder.Append(" = ");
		builder.Append(this.Custom_Contact_Title_1);
		builder.Append(", ");
		builder.Append(nameof(Custom_Contact_Title_2));
		builder.Append(" = ");
		builder.Append(this.Custom_Contact_Title_2);
		builder.Append(", ");
		builder.Append(nameof(Custom_Contact_Title_3));
		builder.Append(" = ");
		builder.Append(this.Custom_Contact_Title_3);
		builder.Append(", ");
		builder.Append(nameof(Custom_Contact_Area_1));
		builder.Append(" = ");
		builder.Append(this.Custom_Contact_Area_1);
		builder.Append(", ");
		builder.Append(nameof(Custom_Contact_Area_2));
		builder.Append(" = ");
		builder.Append(this.Custom_Contact_Area_2);
		builder.Append(", ");
		builder.Append(nameof(Custom_Contact_Area_3));
		builder.Append(" = ");
		builder.Append(this.Custom_Contact_Area_3);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_Recovery_1));
		builder.Append(" = ");
		builder.Append(this.CustomContact_Recovery_1);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_Recovery_2));
		builder.Append(" = ");
		builder.Append(this.CustomContact_Recovery_2);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_Recovery_3));
		builder.Append(" = ");
		builder.Append(this.CustomContact_Recovery_3);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_ReferralSource));
		builder.Append(" = ");
		builder.Append(this.CustomContact_ReferralSource);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_Birth_Place));
		builder.Append(" = ");
		builder.Append(this.CustomContact_Birth_Place);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_MinimumAmount));
		builder.Append(" = ");
		builder.Append(this.CustomContact_MinimumAmount);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_MaximumAmount));
		builder.Append(" = ");
		builder.Append(this.CustomContact_MaximumAmount);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_Quote));
		builder.Append(" = ");
		builder.Append(this.CustomContact_Quote);
		builder.Append(", ");
		builder.Append(nameof(CustomContact_InterestRate));
		builder.Append(" = ");
		builder.Append(this.CustomContact_InterestRate);
#pragma warning restore
		return true;
	}

	/// <summary>
	/// Starts from the base hash and folds in each property in declaration order as h = h *
	/// -1521134295 + fieldHash. These are the same fields Equals compares, so equal records hash
	/// alike, and in the default unchecked context the multiplication wraps around int. Worked
	/// example: with a base hash of 0 and IsArchived true (bool hash 1), h becomes 0 * -1521134295
	/// + 1 = 1. A null CategoryId hashes to 0, giving 1 * -1521134295 + 0 = -1521134295, and the
	/// remaining 28 properties continue the same way. String hashes are randomized per process, so
	/// these values are not stable across runs.
	/// </summary>
	public override int GetHashCode()
	{
		return (((((((((((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsArchived)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CategoryId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.LastName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.FirstName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Custom_Contact_Salutation)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Prefix)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Title)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Suffix)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Note_1)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Note_2)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CustomContact_Occupation)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CustomContact_Nationality)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CustomContact_MaritalStatus)) * -1521134295 + EqualityComparer<DateOnly?>.Default.GetHashCode(this.BirthDate)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.CustomContact_Language_Id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Custom_Contact_Title_1)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Custom_Contact_Title_2)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Custom_Contact_Title_3)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Custom_Contact_Area_1)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Custom_Contact_Area_2)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Custom_Contact_Area_3)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CustomContact_Recovery_1)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CustomContact_Recovery_2)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CustomContact_Recovery_3)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CustomContact_ReferralSource)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CustomContact_Birth_Place)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(this.CustomContact_MinimumAmount)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(this.CustomContact_MaximumAmount)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(this.CustomContact_Quote)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(this.CustomContact_InterestRate);
	}

	/// <summary>
	/// Returns true at once when other is this same reference. Otherwise it requires
	/// base.Equals(other) and then compares each property in declaration order, stopping at the
	/// first mismatch. Strings compare ordinally and case-sensitively, so "Smith" and "smith"
	/// differ, while two null strings or two null BirthDates count as equal.
	/// </summary>
	public virtual bool Equals(Person? other)
	{
		return (object)this == other || base.Equals(other) && EqualityComparer<bool>.Default.Equals(this.IsArchived, other.IsArchived) && EqualityComparer<string>.Default.Equals(this.CategoryId, other.CategoryId) && EqualityComparer<string>.Default.Equals(this.LastName, other.LastName) && EqualityComparer<string>.Default.Equals(this.FirstName, other.FirstName) && EqualityComparer<string>.Default.Equals(this.Custom_Contact_Salutation, other.Custom_Contact_Salutation) && EqualityComparer<string>.Default.Equals(this.Prefix, other.Prefix) && EqualityComparer<string>.Default.Equals(this.Title, other.Title) && EqualityComparer<string>.Default.Equals(this.Suffix, other.Suffix) && EqualityComparer<string>.Default.Equals(this.Note_1, other.Note_1) && EqualityComparer<string>.Default.Equals(this.Note_2, other.Note_2) && EqualityComparer<string>.Default.Equals(this.CustomContact_Occupation, other.CustomContact_Occupation) && EqualityComparer<string>.Default.Equals(this.CustomContact_Nationality, other.CustomContact_Nationality) && EqualityComparer<string>.Default.Equals(this.CustomContact_MaritalStatus, other.CustomContact_MaritalStatus) && EqualityComparer<DateOnly?>.Default.Equals(this.BirthDate, other.BirthDate) && EqualityComparer<long>.Default.Equals(this.CustomContact_Language_Id, other.CustomContact_Language_Id) && EqualityComparer<string>.Default.Equals(this.Custom_Contact_Title_1, other.Custom_Contact_Title_1) && EqualityComparer<string>.Default.Equals(this.Custom_Contact_Title_2, other.Custom_Contact_Title_2) && EqualityComparer<string>.Default.Equals(this.Custom_Contact_Title_3, other.Custom_Contact_Title_3) && EqualityComparer<string>.Default.Equals(this.Custom_Contact_Area_1, other.Custom_Contact_Area_1) && EqualityComparer<string>.Default.Equals(this.Custom_Contact_Area_2, other.Custom_Contact_Area_2) && EqualityComparer<string>.Default.Equals(this.Custom_Contact_Area_3, other.Custom_Contact_Area_3) && EqualityComparer<string>.Default.Equals(this.CustomContact_Recovery_1, other.CustomContact_Recovery_1) && EqualityComparer<string>.Default.Equals(this.CustomContact_Recovery_2, other.CustomContact_Recovery_2) && EqualityComparer<string>.Default.Equals(this.CustomContact_Recovery_3, other.CustomContact_Recovery_3) && EqualityComparer<string>.Default.Equals(this.CustomContact_ReferralSource, other.CustomContact_ReferralSource) && EqualityComparer<string>.Default.Equals(this.CustomContact_Birth_Place, other.CustomContact_Birth_Place) && EqualityComparer<decimal>.Default.Equals(this.CustomContact_MinimumAmount, other.CustomContact_MinimumAmount) && EqualityComparer<decimal>.Default.Equals(this.CustomContact_MaximumAmount, other.CustomContact_MaximumAmount) && EqualityComparer<decimal>.Default.Equals(this.CustomContact_Quote, other.CustomContact_Quote) && EqualityComparer<decimal>.Default.Equals(this.CustomContact_InterestRate, other.CustomContact_InterestRate);
	}

	/// <summary>
	/// Returns typeof(Person), which record equality and copying use to tell this record apart from
	/// types derived from it.
	/// </summary>
	protected override Type EqualityContract => typeof(Person);

	/// <summary>
	/// Copy constructor used by with-expressions. It runs the base copy first and then copies all
	/// thirty properties. SetsRequiredMembers lets it satisfy the required properties without an
	/// initializer, so any property left out of this list would silently keep its default value in
	/// every copy.
	/// </summary>
	[SetsRequiredMembers]
	protected Person(Person original) : base(original)
	{
		this.IsArchived = original.IsArchived;
		this.CategoryId = original.CategoryId;
		this.LastName = original.LastName;
		this.FirstName = original.FirstName;
		this.Custom_Contact_Salutation = original.Custom_Contact_Salutation;
		this.Prefix = original.Prefix;
		this.Title = original.Title;
		this.Suffix = original.Suffix;
		this.Note_1 = original.Note_1;
		this.Note_2 = original.Note_2;
		this.CustomContact_Occupation = original.CustomContact_Occupation;
		this.CustomContact_Nationality = original.CustomContact_Nationality;
		this.CustomContact_MaritalStatus = original.CustomContact_MaritalStatus;
		this.BirthDate = original.BirthDate;
		this.CustomContact_Language_Id = original.CustomContact_Language_Id;
		this.Custom_Contact_Title_1 = original.Custom_Contact_Title_1;
		this.Custom_Contact_Title_2 = original.Custom_Contact_Title_2;
		this.Custom_Contact_Title_3 = original.Custom_Contact_Title_3;
		this.Custom_Contact_Area_1 = original.Custom_Contact_Area_1;
		this.Custom_Contact_Area_2 = original.Custom_Contact_Area_2;
		this.Custom_Contact_Area_3 = original.Custom_Contact_Area_3;
		this.CustomContact_Recovery_1 = original.CustomContact_Recovery_1;
		this.CustomContact_Recovery_2 = original.CustomContact_Recovery_2;
		this.CustomContact_Recovery_3 = original.CustomContact_Recovery_3;
		this.CustomContact_ReferralSource = original.CustomContact_ReferralSource;
		this.CustomContact_Birth_Place = original.CustomContact_Birth_Place;
		this.CustomContact_MinimumAmount = original.CustomContact_MinimumAmount;
		this.CustomContact_MaximumAmount = original.CustomContact_MaximumAmount;
		this.CustomContact_Quote = original.CustomContact_Quote;
		this.CustomContact_InterestRate = original.CustomContact_InterestRate;
	}

	/// <summary>
	/// Parameterless constructor used by Parser's object initializer, which must then set every
	/// required property.
	/// </summary>
	public Person()
	{
	}
}
