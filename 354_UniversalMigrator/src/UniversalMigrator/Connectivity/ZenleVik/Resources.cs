/*
 * Text pieces for printing the connectivity's records, plus the sink's activity keys. A printer
 * joins a record's __Opn name, its __Sep and then its member labels in order. For example,
 * ActivityCommand__Opn, __Sep and __m_1 give "ActivityCommand { Activity_Name = " before the first
 * value.
 */
namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Texts of the connectivity's records. The original resource file is not in this repository: the
/// record printers take the texts of a compiler-made record ToString ("Name { A = 1, B = 2 }"),
/// and the activity keys are the command's own property names, which McAdd lowercases like every
/// other key.
/// </summary>
internal static class Resources
{
	/// <summary>
	/// nameof keeps only the member name, so this key is "Activity_Name" with no ActivityCommand
	/// prefix, and renaming the command property renames the key.
	/// </summary>
	public const string Sink__ActivityName = nameof(ActivityCommand.Activity_Name);
	public const string Sink__Description = nameof(ActivityCommand.Description);
	public const string Sink__Billable = nameof(ActivityCommand.Billable);
	public const string Sink__EntryDate = nameof(ActivityCommand.Entry_Date);
	public const string Sink__Case = nameof(ActivityCommand.Case);
	public const string Sink__Staff = nameof(ActivityCommand.Staff);

	/// <summary>
	/// Sep and Lb are shared by every record's __Sep and __Lb, so all records open and separate
	/// their members alike.
	/// </summary>
	private const string Sep = " { ";
	private const string Lb = ", ";

	public const string ActivityCommand__Opn = nameof(ActivityCommand);
	public const string ActivityCommand__Sep = Sep;
	public const string ActivityCommand__Lb = Lb;
	public const string ActivityCommand__m_1 = "Activity_Name = ";
	/// <summary>
	/// Labels from m_2 onward start with ", " while m_1 does not, so the labels chain straight on
	/// after __Sep.
	/// </summary>
	public const string ActivityCommand__m_2 = ", Description = ";
	public const string ActivityCommand__m_3 = ", Billable = ";
	public const string ActivityCommand__m_4 = ", Entry_Date = ";
	public const string ActivityCommand__m_5 = ", Case = ";
	public const string ActivityCommand__m_6 = ", Staff = ";

	public const string DataJson__Opn = "DataJson";
	public const string DataJson__Sep = Sep;
	public const string DataJson__Lb = Lb;
	public const string DataJson__m_1 = "Data = ";

	public const string ErrorJson__Opn = nameof(ErrorJson);
	public const string ErrorJson__Sep = Sep;
	public const string ErrorJson__Lb = Lb;
	public const string ErrorJson__m_1 = "Description = ";
	public const string ErrorJson__m_2 = ", Pointer = ";
	public const string ErrorJson__m_3 = ", Parameter = ";

	/// <summary>
	/// IdReferenceJson has only an opening name and a separator, with no member labels.
	/// </summary>
	public const string IdReferenceJson__Opn = "IdReferenceJson";
	public const string IdReferenceJson__Sep = Sep;

	public const string JsonBase__Opn = "JsonBase";
	public const string JsonBase__Sep = Sep;
	public const string JsonBase__Lb = Lb;
	public const string JsonBase__m_1 = "Created_At = ";
	public const string JsonBase__m_2 = ", Updated_At = ";

	public const string ResponseJson__Opn = nameof(ResponseJson);
	public const string ResponseJson__Sep = Sep;
	public const string ResponseJson__Lb = Lb;
	public const string ResponseJson__m_1 = "Meta = ";
	public const string ResponseJson__m_2 = ", Errors = ";
	/// <summary>
	/// Starts without a leading comma, as the first label of each record does.
	/// </summary>
	public const string ResponseJson__m_3 = "Data = ";

	public const string ResponseMetaJson__Opn = nameof(ResponseMetaJson);
	public const string ResponseMetaJson__Sep = Sep;
	public const string ResponseMetaJson__Lb = Lb;
	public const string ResponseMetaJson__m_1 = "Next_Page = ";
	public const string ResponseMetaJson__m_2 = ", Item_Count = ";
}
