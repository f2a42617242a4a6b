// The text of this table is not in this repository.
// The column and table names of this table are not in this repository; each member gives its own
// name. A column is selected under its own name, so each reader finds it by that name.

namespace UniversalMigrator.Storage.Statements;

/// <summary>
/// One column of a legacy table: its name, and the select text that each reader of it takes.
/// </summary>
internal sealed class SchemaColumn(string Name)
{
	public string Name { get; } = Name;

	public string FullName => Name;

	/// <summary>
	/// The value that marks a company in the column.
	/// </summary>
	public string TmC => nameof(TmC);

	private string Select => "[" + Name + "]";

	public string TryParseString_AsSelect() => Select;
	public string TryParseText_AsSelect() => Select;
	public string TmId_AsSelect() => Select;
	public string TmContactId_AsSelect() => Select;
	public string TmMatterId_AsSelect() => Select;
	public string TmMemo_AsSelect() => Select;
	public string TmDescription_AsSelect() => Select;
	public string TmCCode_AsSelect() => Select;
	public string TmDuration_AsSelect() => Select;
	public string TmBool_AsSelect() => Select;
	public string TmTime_AsSelect() => Select;
	public string Primary_Staff_Initials_AsSelect() => Select;
	public string Assisting_Staff_Initials_AsSelect() => Select;

	/// <summary>
	/// The date column together with its time column, which the reader combines.
	/// </summary>
	public string TmCreatedAt_AsSelect(string Time) => Select + ", " + Time;
	public string TmUpdatedAt_AsSelect(string Time) => Select + ", " + Time;
	public string TmDateTime_AsSelect(string Time) => Select + ", " + Time;

	public static implicit operator string(SchemaColumn This) => This.Name;

	public override string ToString() => Name;
}

/// <summary>
/// The tables and columns that the readers of codes, contacts and calendar entries select.
/// </summary>
internal static class SchemaNotation
{
	internal static class CalendarEntry
	{
		public static SchemaColumn Assisted_Staff_Initials { get; } = new(nameof(Assisted_Staff_Initials));
		public const string CalendarAlias = nameof(CalendarAlias);
		public static SchemaColumn Codes { get; } = new(nameof(Codes));
		public static SchemaColumn ContactId { get; } = new(nameof(ContactId));
		public static SchemaColumn Created_At { get; } = new(nameof(Created_At));
		public static SchemaColumn Created_At_Local { get; } = new(nameof(Created_At_Local));
		public static SchemaColumn Date { get; } = new(nameof(Date));
		public static SchemaColumn Date_Local { get; } = new(nameof(Date_Local));
		public static SchemaColumn DescriptionRaw { get; } = new(nameof(DescriptionRaw));
		public static SchemaColumn DurationValue { get; } = new(nameof(DurationValue));
		public static SchemaColumn Id { get; } = new(nameof(Id));
		public static SchemaColumn IsPrivate { get; } = new(nameof(IsPrivate));
		public static SchemaColumn MatterId { get; } = new(nameof(MatterId));
		public static SchemaColumn Memo { get; } = new(nameof(Memo));
		public static SchemaColumn Primary_Staff_Initials { get; } = new(nameof(Primary_Staff_Initials));
		public const string SchemaName = nameof(SchemaName);
		public static SchemaColumn Updated_At { get; } = new(nameof(Updated_At));
		public static SchemaColumn Updated_At_Local { get; } = new(nameof(Updated_At_Local));
	}
	internal static class Code
	{
		public static SchemaColumn DescriptionRaw { get; } = new(nameof(DescriptionRaw));
		public static SchemaColumn Id { get; } = new(nameof(Id));
		public const string SchemaName = nameof(SchemaName);
		public static SchemaColumn Subject { get; } = new(nameof(Subject));
		public static SchemaColumn Type { get; } = new(nameof(Type));
	}
	internal static class Contact
	{
		public static SchemaColumn Codes { get; } = new(nameof(Codes));
		public static SchemaColumn Company { get; } = new(nameof(Company));
		public static SchemaColumn Created_At { get; } = new(nameof(Created_At));
		public static SchemaColumn Created_At_Local { get; } = new(nameof(Created_At_Local));
		public static SchemaColumn Display_Number { get; } = new(nameof(Display_Number));
		public static SchemaColumn FirstName { get; } = new(nameof(FirstName));
		public static SchemaColumn FullName { get; } = new(nameof(FullName));
		public static SchemaColumn Id { get; } = new(nameof(Id));
		public static SchemaColumn IsCompany { get; } = new(nameof(IsCompany));
		public static SchemaColumn LastName { get; } = new(nameof(LastName));
		public static SchemaColumn Memo { get; } = new(nameof(Memo));
		public static SchemaColumn MiddleName { get; } = new(nameof(MiddleName));
		public static SchemaColumn Prefix { get; } = new(nameof(Prefix));
		public const string SchemaName = nameof(SchemaName);
		public static SchemaColumn Suffix { get; } = new(nameof(Suffix));
		public static SchemaColumn Title { get; } = new(nameof(Title));
		public static SchemaColumn UDF_PcLaw_Contact_Id { get; } = new(nameof(UDF_PcLaw_Contact_Id));
		public static SchemaColumn UDF_PcLaw_Contact_Ref_Code { get; } = new(nameof(UDF_PcLaw_Contact_Ref_Code));
		public static SchemaColumn Updated_At { get; } = new(nameof(Updated_At));
		public static SchemaColumn Updated_At_Local { get; } = new(nameof(Updated_At_Local));
	}
}
