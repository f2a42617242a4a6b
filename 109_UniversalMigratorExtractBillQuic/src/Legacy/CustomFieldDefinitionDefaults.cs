/*
 * Builds a fixed set of custom field definition defaults and gathers them into one ordered
 * collection. Each entry pairs a TableName with a FieldName, sets Type to DataType.Text and takes
 * its Subject from Subjects.CustomFieldDefinitionDefaults. Column names such as Other1 repeat
 * across tables, so an entry is identified only by its Table and Field together, never by Field
 * alone. Callers either read one named entry directly or enumerate All, which holds the 42 entries
 * grouped by table.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

/// <summary>
/// Has only static members, so each entry is a single shared instance, created no later than the
/// first access to any member of the class. That includes All, so All is already filled when a
/// caller first reads it.
/// </summary>
internal static class CustomFieldDefinitionDefaults
{
	/// <summary>
	/// Client table columns Other1 to Other5, each with its own Contact subject. These fields are
	/// plain static fields, not readonly, but All keeps the values read during class
	/// initialisation. Reassigning one of them afterwards therefore does not change what All
	/// returns.
	/// </summary>
	public static CustomFieldDefinitionDefault Custom_Contact_Other1 = new()
	{
		Table = TableName.Client,
		Field = FieldName.Other1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Contact_Other1
	};

	public static CustomFieldDefinitionDefault Custom_Contact_Other2 = new()
	{
		Table = TableName.Client,
		Field = FieldName.Other2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Contact_Other2
	};

	public static CustomFieldDefinitionDefault Custom_Contact_Other3 = new()
	{
		Table = TableName.Client,
		Field = FieldName.Other3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Contact_Other3
	};

	public static CustomFieldDefinitionDefault Custom_Contact_Other4 = new()
	{
		Table = TableName.Client,
		Field = FieldName.Other4,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Contact_Other4
	};

	public static CustomFieldDefinitionDefault Custom_Contact_Other5 = new()
	{
		Table = TableName.Client,
		Field = FieldName.Other5,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Contact_Other5
	};

	/// <summary>
	/// The Matter fields are declared here and listed in All, so anything that enumerates
	/// All sees the seven project columns.
	/// </summary>
	public static CustomFieldDefinitionDefault Custom_Matter_Other1 = new()
	{
		Table = TableName.Project,
		Field = FieldName.Other1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Matter_Other1
	};

	public static CustomFieldDefinitionDefault Custom_Matter_Other2 = new()
	{
		Table = TableName.Project,
		Field = FieldName.Other2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Matter_Other2
	};

	public static CustomFieldDefinitionDefault Custom_Matter_Other3 = new()
	{
		Table = TableName.Project,
		Field = FieldName.Other3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Matter_Other3
	};

	public static CustomFieldDefinitionDefault Custom_Matter_Other4 = new()
	{
		Table = TableName.Project,
		Field = FieldName.Other4,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Matter_Other4
	};

	public static CustomFieldDefinitionDefault Custom_Matter_Other5 = new()
	{
		Table = TableName.Project,
		Field = FieldName.Other5,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Matter_Other5
	};

	public static CustomFieldDefinitionDefault Custom_Matter_Other6 = new()
	{
		Table = TableName.Project,
		Field = FieldName.Other6,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Matter_Other6
	};

	public static CustomFieldDefinitionDefault Custom_Matter_Other7 = new()
	{
		Table = TableName.Project,
		Field = FieldName.Other7,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Matter_Other7
	};

	/// <summary>
	/// Employee table entries stop at Other2, so only two employee columns appear in All, against
	/// five for Client and seven for Project. Their subjects are the Contact members, so editing
	/// Custom_Contact_Other1 or Custom_Contact_Other2 in Subjects also changes the label of these
	/// two entries.
	/// </summary>
	public static CustomFieldDefinitionDefault Custom_User_Other1 = new()
	{
		Table = TableName.Employee,
		Field = FieldName.Other1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Contact_Other1
	};

	public static CustomFieldDefinitionDefault Custom_User_Other2 = new()
	{
		Table = TableName.Employee,
		Field = FieldName.Other2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Contact_Other2
	};

	/// <summary>
	/// TimeEntry has nine entries in three families: Flag1 to Flag3, Tax1 to Tax3 and Other1 to
	/// Other3. The flag and tax columns use DataType.Text like every other entry in this class, so
	/// no entry here carries a numeric or boolean type.
	/// </summary>
	public static CustomFieldDefinitionDefault Custom_TimeEntry_Flag1 = new()
	{
		Table = TableName.TimeEntry,
		Field = FieldName.Flag1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Flag1
	};

	public static CustomFieldDefinitionDefault Custom_TimeEntry_Flag2 = new()
	{
		Table = TableName.TimeEntry,
		Field = FieldName.Flag2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Flag2
	};

	public static CustomFieldDefinitionDefault Custom_TimeEntry_Flag3 = new()
	{
		Table = TableName.TimeEntry,
		Field = FieldName.Flag3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Flag3
	};

	public static CustomFieldDefinitionDefault Custom_TimeEntry_Tax1 = new()
	{
		Table = TableName.TimeEntry,
		Field = FieldName.Tax1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Tax1
	};

	public static CustomFieldDefinitionDefault Custom_TimeEntry_Tax2 = new()
	{
		Table = TableName.TimeEntry,
		Field = FieldName.Tax2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Tax2
	};

	public static CustomFieldDefinitionDefault Custom_TimeEntry_Tax3 = new()
	{
		Table = TableName.TimeEntry,
		Field = FieldName.Tax3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Tax3
	};

	public static CustomFieldDefinitionDefault Custom_TimeEntry_Other1 = new()
	{
		Table = TableName.TimeEntry,
		Field = FieldName.Other1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Other1
	};

	public static CustomFieldDefinitionDefault Custom_TimeEntry_Other2 = new()
	{
		Table = TableName.TimeEntry,
		Field = FieldName.Other2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Other2
	};

	public static CustomFieldDefinitionDefault Custom_TimeEntry_Other3 = new()
	{
		Table = TableName.TimeEntry,
		Field = FieldName.Other3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Other3
	};

	/// <summary>
	/// ExpenseLog repeats the TimeEntry set column for column and reuses the TimeEntry subjects.
	/// Each expense entry therefore differs from its TimeEntry counterpart only in Table. For
	/// example, Custom_Expense_Tax2 and Custom_TimeEntry_Tax2 both have Field Tax2, Type Text and
	/// subject Custom_TimeEntry_Tax2.
	/// </summary>
	public static CustomFieldDefinitionDefault Custom_Expense_Flag1 = new()
	{
		Table = TableName.ExpenseLog,
		Field = FieldName.Flag1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Flag1
	};

	public static CustomFieldDefinitionDefault Custom_Expense_Flag2 = new()
	{
		Table = TableName.ExpenseLog,
		Field = FieldName.Flag2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Flag2
	};

	public static CustomFieldDefinitionDefault Custom_Expense_Flag3 = new()
	{
		Table = TableName.ExpenseLog,
		Field = FieldName.Flag3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Flag3
	};

	public static CustomFieldDefinitionDefault Custom_Expense_Tax1 = new()
	{
		Table = TableName.ExpenseLog,
		Field = FieldName.Tax1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Tax1
	};

	public static CustomFieldDefinitionDefault Custom_Expense_Tax2 = new()
	{
		Table = TableName.ExpenseLog,
		Field = FieldName.Tax2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Tax2
	};

	public static CustomFieldDefinitionDefault Custom_Expense_Tax3 = new()
	{
		Table = TableName.ExpenseLog,
		Field = FieldName.Tax3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Tax3
	};

	public static CustomFieldDefinitionDefault Custom_Expense_Other1 = new()
	{
		Table = TableName.ExpenseLog,
		Field = FieldName.Other1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Other1
	};

	public static CustomFieldDefinitionDefault Custom_Expense_Other2 = new()
	{
		Table = TableName.ExpenseLog,
		Field = FieldName.Other2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Other2
	};

	public static CustomFieldDefinitionDefault Custom_Expense_Other3 = new()
	{
		Table = TableName.ExpenseLog,
		Field = FieldName.Other3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_TimeEntry_Other3
	};

	/// <summary>
	/// Invoice table columns Other1 to Other5, each with a matching Invoice subject, so these five
	/// share no subject with any other table.
	/// </summary>
	public static CustomFieldDefinitionDefault Custom_Invoice_Other1 = new()
	{
		Table = TableName.Invoice,
		Field = FieldName.Other1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Invoice_Other1
	};

	public static CustomFieldDefinitionDefault Custom_Invoice_Other2 = new()
	{
		Table = TableName.Invoice,
		Field = FieldName.Other2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Invoice_Other2
	};

	public static CustomFieldDefinitionDefault Custom_Invoice_Other3 = new()
	{
		Table = TableName.Invoice,
		Field = FieldName.Other3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Invoice_Other3
	};

	public static CustomFieldDefinitionDefault Custom_Invoice_Other4 = new()
	{
		Table = TableName.Invoice,
		Field = FieldName.Other4,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Invoice_Other4
	};

	public static CustomFieldDefinitionDefault Custom_Invoice_Other5 = new()
	{
		Table = TableName.Invoice,
		Field = FieldName.Other5,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Invoice_Other5
	};

	/// <summary>
	/// Company table columns Other1 to Other5 take their subjects from the Statement members of
	/// Subjects.CustomFieldDefinitionDefaults. Editing one of those Statement subjects therefore
	/// changes the label of the matching Company entry here.
	/// </summary>
	public static CustomFieldDefinitionDefault Custom_Ofice_Other1 = new()
	{
		Table = TableName.Company,
		Field = FieldName.Other1,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Statement_Other1
	};

	public static CustomFieldDefinitionDefault Custom_Ofice_Other2 = new()
	{
		Table = TableName.Company,
		Field = FieldName.Other2,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Statement_Other2
	};

	public static CustomFieldDefinitionDefault Custom_Ofice_Other3 = new()
	{
		Table = TableName.Company,
		Field = FieldName.Other3,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Statement_Other3
	};

	public static CustomFieldDefinitionDefault Custom_Ofice_Other4 = new()
	{
		Table = TableName.Company,
		Field = FieldName.Other4,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Statement_Other4
	};

	public static CustomFieldDefinitionDefault Custom_Ofice_Other5 = new()
	{
		Table = TableName.Company,
		Field = FieldName.Other5,
		Type = DataType.Text,
		Subject = Subjects.CustomFieldDefinitionDefaults.Custom_Statement_Other5
	};

	/// <summary>
	/// Lists every field above exactly once, in the same group order as the declarations: Client,
	/// Project, Employee, TimeEntry, ExpenseLog, Invoice and Company, for 5 + 7 + 2 + 9 + 9 + 5 + 5
	/// = 42 entries. This property must stay below the fields, because static initialisers run in
	/// textual order, and a field declared later would still be unassigned when the array is built.
	/// The array is built once and the getter returns that same immutable instance, so callers
	/// cannot add, remove or reorder entries. A new default must be declared as a field and also
	/// added to this list.
	/// </summary>
	public static System.Collections.Immutable.ImmutableArray<CustomFieldDefinitionDefault> All { get; } =
	[
		Custom_Contact_Other1,
		Custom_Contact_Other2,
		Custom_Contact_Other3,
		Custom_Contact_Other4,
		Custom_Contact_Other5,

		Custom_Matter_Other1,
		Custom_Matter_Other2,
		Custom_Matter_Other3,
		Custom_Matter_Other4,
		Custom_Matter_Other5,
		Custom_Matter_Other6,
		Custom_Matter_Other7,

		Custom_User_Other1,
		Custom_User_Other2,

		Custom_TimeEntry_Flag1,
		Custom_TimeEntry_Flag2,
		Custom_TimeEntry_Flag3,
		Custom_TimeEntry_Tax1,
		Custom_TimeEntry_Tax2,
		Custom_TimeEntry_Tax3,
		Custom_TimeEntry_Other1,
		Custom_TimeEntry_Other2,
		Custom_TimeEntry_Other3,
		
		Custom_Expense_Flag1,
		Custom_Expense_Flag2,
		Custom_Expense_Flag3,
		Custom_Expense_Tax1,
		Custom_Expense_Tax2,
		Custom_Expense_Tax3,
		Custom_Expense_Other1,
		Custom_Expense_Other2,
		Custom_Expense_Other3,

		Custom_Invoice_Other1,
		Custom_Invoice_Other2,
		Custom_Invoice_Other3,
		Custom_Invoice_Other4,
		Custom_Invoice_Other5,

		Custom_Ofice_Other1,
		Custom_Ofice_Other2,
		Custom_Ofice_Other3,
		Custom_Ofice_Other4,
		Custom_Ofice_Other5
	];
}
