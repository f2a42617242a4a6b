// The text of these tables is not in this repository: the column names of the activity tables that the
// activity records read through their parser layout, and the queries of the activity extract. Each
// property or constant gives its own name.
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// Marks a record whose parser reads its columns through the layout of its table that the parser
/// context gives (see <see cref="ParserLayouts"/>).
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class ParserLayoutAttribute : Attribute;

/// <summary>
/// The layouts of the activity tables, as the parser context gives them.
/// </summary>
internal static class ParserLayouts
{
	extension(DataReaderParserContext Context)
	{
		public ActivityEntriesLayout ActivityEntries => ActivityEntriesLayout.Instance;

		public ActivityTemplatesLayout ActivityTemplates => ActivityTemplatesLayout.Instance;

		public ActivityTemplateCategoriesLayout ActivityTemplateCategories => ActivityTemplateCategoriesLayout.Instance;
	}
}

internal sealed class ActivityEntriesLayout
{
	public static ActivityEntriesLayout Instance { get; } = new();

	public string Activity_ID => nameof(Activity_ID);
	public string Amount => nameof(Amount);
	public string Date => nameof(Date);
	public string Date_W4A => nameof(Date_W4A);
	public string Description => nameof(Description);
	public string Duration => nameof(Duration);
	public string Id => nameof(Id);
	public string Is_Invoiced => nameof(Is_Invoiced);
	public string Matter_ID => nameof(Matter_ID);
	public string Non_Billable => nameof(Non_Billable);
	public string Rate => nameof(Rate);
	public string Unit_ID => nameof(Unit_ID);
	public string User_ID => nameof(User_ID);
}

internal sealed class ActivityTemplatesLayout
{
	public static ActivityTemplatesLayout Instance { get; } = new();

	public string Activity_ID => nameof(Activity_ID);
	public string Category_ID => nameof(Category_ID);
	public string Default_Duration => nameof(Default_Duration);
	public string IsArchived => nameof(IsArchived);
	public string Reference_Code => nameof(Reference_Code);
	public string Subject1 => nameof(Subject1);
	public string Subject2 => nameof(Subject2);
	public string Subject3 => nameof(Subject3);
	public string Subject4 => nameof(Subject4);
	public string Subject5 => nameof(Subject5);
	public string Subject6 => nameof(Subject6);
	public string Subject7 => nameof(Subject7);
	public string Unit => nameof(Unit);
}

internal sealed class ActivityTemplateCategoriesLayout
{
	public static ActivityTemplateCategoriesLayout Instance { get; } = new();

	public string Category => nameof(Category);
	public string Category_ID => nameof(Category_ID);
	public string Subject1_Name => nameof(Subject1_Name);
	public string Subject2_Name => nameof(Subject2_Name);
	public string Subject3_Name => nameof(Subject3_Name);
	public string Subject4_Name => nameof(Subject4_Name);
	public string Subject5_Name => nameof(Subject5_Name);
	public string Subject6_Name => nameof(Subject6_Name);
	public string Subject7_Name => nameof(Subject7_Name);
}

/// <summary>
/// The queries of the activity extract.
/// </summary>
internal static class DLEngineExtract
{
	internal static class ExtractDLEngineActivityEntries
	{
		public const string Process_GetDataSqlCommandText = nameof(Process_GetDataSqlCommandText);
	}

	internal static class ExtractDLEngineActivityTemplates
	{
		public const string Process_GetDataSqlCommandText = nameof(Process_GetDataSqlCommandText);
	}

	internal static class ExtractDLEngineActivityTemplateCategories
	{
		public const string Process_GetDataSqlCommandText = nameof(Process_GetDataSqlCommandText);
	}
}
