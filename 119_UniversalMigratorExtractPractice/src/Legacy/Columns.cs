// The text of this table is not in this repository: the column, table and query names that the
// legacy records read. Each member gives its own name.
namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

/// <summary>
/// A column of a legacy table: its name reads as the column's text, and <see cref="Name"/> gives it
/// for a query.
/// </summary>
internal sealed record LegacyField(string Name)
{
	/// <summary>
	/// Converting a LegacyField to string yields Name, so a field can go wherever a string is
	/// expected. A null LegacyField throws NullReferenceException here, because Name is read
	/// without a check.
	/// </summary>
	public static implicit operator string(LegacyField Field) => Field.Name;

	/// <summary>
	/// Replaces the record's generated ToString, which would print "LegacyField { Name = idField
	/// }". With this override, $"{idField}" gives just "idField".
	/// </summary>
	public override string ToString() => Name;
}

/// <summary>The columns that every audit record has.</summary>
internal static class AuditRecord
{
	internal static class Columns
	{
		/// <summary>
		/// This value equals the UniqueId constants of EmployeeColumns, Maps.Columns and Records,
		/// all "UniqueId". The value alone does not show which table it came from.
		/// </summary>
		public const string UniqueId = nameof(UniqueId);
	}
}

internal partial record User
{
	/// <summary>
	/// Each field's Name is the field's own identifier, suffix included: idField.Name is "idField",
	/// not "id". The fields are created once when the record type initializes and are shared by
	/// every instance.
	/// </summary>
	private static readonly LegacyField idField = new(nameof(idField));
	private static readonly LegacyField userNameField = new(nameof(userNameField));
	private static readonly LegacyField emailField = new(nameof(emailField));
	private static readonly LegacyField isDeletedField = new(nameof(isDeletedField));
	private static readonly LegacyField isDisabledField = new(nameof(isDisabledField));
	private static readonly LegacyField uniqueIdField = new(nameof(uniqueIdField));
	private static readonly LegacyField createdOnField = new(nameof(createdOnField));
	private static readonly LegacyField lastUpdatedOnField = new(nameof(lastUpdatedOnField));
	private static readonly LegacyField createdByField = new(nameof(createdByField));
	private static readonly LegacyField lastUpdatedByField = new(nameof(lastUpdatedByField));
	/// <summary>
	/// tableName holds "tableName" in User, TaskEntryType and UserRole alike, so the three
	/// constants are equal strings.
	/// </summary>
	private const string tableName = nameof(tableName);
}

internal partial record TaskEntryType
{
	/// <summary>
	/// LegacyField is a record, so equality goes by Name. This idField equals the idField of User
	/// and of UserRole, and a set of these fields would keep only one of them.
	/// </summary>
	private static readonly LegacyField idField = new(nameof(idField));
	private static readonly LegacyField subjectField = new(nameof(subjectField));
	private static readonly LegacyField descriptionField = new(nameof(descriptionField));
	private static readonly LegacyField snippetField = new(nameof(snippetField));
	private static readonly LegacyField expansionField = new(nameof(expansionField));
	private static readonly LegacyField isDeletedField = new(nameof(isDeletedField));
	private static readonly LegacyField uniqueIdField = new(nameof(uniqueIdField));
	private static readonly LegacyField createdOnField = new(nameof(createdOnField));
	private static readonly LegacyField lastUpdatedOnField = new(nameof(lastUpdatedOnField));
	private static readonly LegacyField createdByField = new(nameof(createdByField));
	private static readonly LegacyField lastUpdatedByField = new(nameof(lastUpdatedByField));
	private const string tableName = nameof(tableName);
}

internal partial record UserRole
{
	/// <summary>
	/// UserRole has no isDeleted field, unlike User and TaskEntryType. It keeps the same audit
	/// fields as the other two.
	/// </summary>
	private static readonly LegacyField idField = new(nameof(idField));
	private static readonly LegacyField userIdField = new(nameof(userIdField));
	private static readonly LegacyField roleIdField = new(nameof(roleIdField));
	private static readonly LegacyField uniqueIdField = new(nameof(uniqueIdField));
	private static readonly LegacyField createdOnField = new(nameof(createdOnField));
	private static readonly LegacyField lastUpdatedOnField = new(nameof(lastUpdatedOnField));
	private static readonly LegacyField createdByField = new(nameof(createdByField));
	private static readonly LegacyField lastUpdatedByField = new(nameof(lastUpdatedByField));
	private const string tableName = nameof(tableName);
}

internal partial record InvoiceAllocation
{
	/// <summary>
	/// Nested Columns classes let one short name exist per record. InvoiceAllocation.Columns.Id,
	/// InvoiceItem.Columns.Id and Label.Columns.Id are separate members, all holding "Id".
	/// </summary>
	internal static class Columns
	{
		public const string Id = nameof(Id);
		public const string LedgerEntryId = nameof(LedgerEntryId);
		public const string InvoiceId = nameof(InvoiceId);
		public const string Type = nameof(Type);
		public const string ItemType = nameof(ItemType);
		public const string Amount = nameof(Amount);
		public const string Tax = nameof(Tax);
	}
}

internal partial record InvoiceItem
{
	internal static class Columns
	{
		public const string Id = nameof(Id);
		public const string Subject = nameof(Subject);
		public const string Description = nameof(Description);
		public const string Units = nameof(Units);
		public const string UnitsPrice = nameof(UnitsPrice);
		/// <summary>
		/// Total_Override equals ListsExtensions.WorkItemEntry.Total_Override() as a string. Being
		/// a const, it can appear in case labels and attribute arguments, where the method call
		/// cannot.
		/// </summary>
		public const string Total_Override = nameof(Total_Override);
		public const string DisbursementId = nameof(DisbursementId);
		public const string WorkItemEntryId = nameof(WorkItemEntryId);
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string ReferenceDate = nameof(ReferenceDate);
	}
}

internal partial record Label
{
	internal static class Columns
	{
		public const string Id = nameof(Id);
		public const string LabelType = nameof(LabelType);
		/// <summary>
		/// Inside Columns, nameof(Name) binds to this constant, the innermost member of that name,
		/// so the value is "Name".
		/// </summary>
		public const string Name = nameof(Name);
		public const string Description = nameof(Description);
	}
}

internal static class EmployeeColumns
{
	public const string Id = nameof(Id);
	public const string EntityId = nameof(EntityId);
	public const string Deleted = nameof(Deleted);
	public const string HasResigned = nameof(HasResigned);
	public const string Title = nameof(Title);
	public const string EmployeeNumber = nameof(EmployeeNumber);
	public const string DepartmentName = nameof(DepartmentName);
	public const string ExternalId = nameof(ExternalId);
	/// <summary>
	/// EmployeeRateSetID ends in capital ID, so it does not equal "EmployeeRateSetId" under ordinal
	/// comparison.
	/// </summary>
	public const string EmployeeRateSetID = nameof(EmployeeRateSetID);
	public const string UniqueId = nameof(UniqueId);
	/// <summary>
	/// CreatedAt and UpdatedAt have no underscore, while Records uses Created_At and Updated_At.
	/// The two pairs are different strings.
	/// </summary>
	public const string CreatedAt = nameof(CreatedAt);
	public const string UpdatedAt = nameof(UpdatedAt);
	public const string CreatedBy = nameof(CreatedBy);
	public const string LastUpdatedBy = nameof(LastUpdatedBy);
}

/// <summary>
/// This class and EmployeeMatterColumns both hold Id and AssociationType with the same text. Only
/// ClientId and MatterId tell the two apart.
/// </summary>
internal static class EmployeeClientColumns
{
	public const string Id = nameof(Id);
	public const string ClientId = nameof(ClientId);
	public const string AssociationType = nameof(AssociationType);
}

internal static class EmployeeMatterColumns
{
	public const string Id = nameof(Id);
	public const string MatterId = nameof(MatterId);
	public const string AssociationType = nameof(AssociationType);
}

internal static class Maps
{
	/// <summary>
	/// Tables holds names of tables and Columns holds names of columns. Columns.IsDeleted and
	/// Columns.UniqueId hold the same text as Records.IsDeleted and Records.UniqueId.
	/// </summary>
	internal static class Tables
	{
		public const string PaymentMethod = nameof(PaymentMethod);
		public const string PropertyDefinition = nameof(PropertyDefinition);
		public const string PropertyValue = nameof(PropertyValue);
		public const string RateSet = nameof(RateSet);
	}

	internal static class Columns
	{
		public const string IsDeleted = nameof(IsDeleted);
		public const string UniqueId = nameof(UniqueId);
	}
}

/// <summary>The columns and the query shared by the records read from the record set.</summary>
internal static class Records
{
	public const string Id = nameof(Id);
	public const string Description = nameof(Description);
	public const string ExternalId = nameof(ExternalId);
	public const string IsDeleted = nameof(IsDeleted);
	public const string Notes = nameof(Notes);
	public const string UniqueId = nameof(UniqueId);
	public const string Created_At = nameof(Created_At);
	public const string Updated_At = nameof(Updated_At);
	public const string Created_By_UserName = nameof(Created_By_UserName);
	public const string Updated_By_UserName = nameof(Updated_By_UserName);

	/// <summary>
	/// RecordSetQuery sits one level deeper, in __Internals, yet its value is just
	/// "RecordSetQuery", with no SQL in it.
	/// </summary>
	internal static class __Internals
	{
		public const string RecordSetQuery = nameof(RecordSetQuery);
	}
}

internal static class ListsExtensions
{
	/// <summary>The query and columns of the work item entries.</summary>
	internal static class WorkItemEntry
	{
		/// <summary>
		/// Unlike the const tables above, these are static methods returning their own names:
		/// List() gives "List" and Id() gives "Id". Being methods, they cannot serve as case labels
		/// or attribute arguments.
		/// </summary>
		public static string List() => nameof(List);
		public static string Id() => nameof(Id);
		public static string MatterId() => nameof(MatterId);
		public static string EmployeeId() => nameof(EmployeeId);
		public static string TaskEntryTypeId() => nameof(TaskEntryTypeId);
		public static string IsDeleted() => nameof(IsDeleted);
		public static string Type() => nameof(Type);
		public static string Status() => nameof(Status);
		public static string Billable() => nameof(Billable);
		public static string ReferenceCode() => nameof(ReferenceCode);
		public static string Subject() => nameof(Subject);
		public static string Data() => nameof(Data);
		public static string Date() => nameof(Date);
		public static string Duration() => nameof(Duration);
		public static string Units() => nameof(Units);
		public static string Rate() => nameof(Rate);
		public static string Tax() => nameof(Tax);
		public static string Total() => nameof(Total);
		public static string Total_Override() => nameof(Total_Override);
		public static string UniqueId() => nameof(UniqueId);
		/// <summary>
		/// CreatedOn, LastUpdatedOn, CreatedBy and LastUpdatedBy are spelled differently from the
		/// CreatedAt and UpdatedAt of EmployeeColumns. Audit column names therefore differ between
		/// these lists.
		/// </summary>
		public static string CreatedOn() => nameof(CreatedOn);
		public static string LastUpdatedOn() => nameof(LastUpdatedOn);
		public static string CreatedBy() => nameof(CreatedBy);
		public static string LastUpdatedBy() => nameof(LastUpdatedBy);
	}
}
