/*
 * Forwards each id conversion, written as an extension call on a long or long? legacy id,
 * unchanged to the same-named static method of AgentExtensions and returns its string. The class
 * keeps no state and adds no check of its own. Null handling and the format of each id therefore
 * come from AgentExtensions alone.
 */
namespace UniversalMigrator.Extract.PracticeEvolve;

/// <summary>
/// The helpers of <see cref="AgentExtensions"/> called on the legacy id itself, as
/// <c>Input.Id.GetClientId()</c>, for a nullable id and a plain one alike.
/// </summary>
internal static class AgentIdExtensions
{
	/// <summary>
	/// Both overloads are needed because C# binds an extension receiver only through identity,
	/// reference or boxing conversions, never long to long?. A call such as 5L.GetPropertyId()
	/// cannot reach this long? version.
	/// </summary>
	public static string GetPropertyId(this long? Id) => AgentExtensions.GetPropertyId(Id);

	/// <summary>
	/// The call names AgentExtensions explicitly. An unqualified GetPropertyId(Id) inside this
	/// class would bind to these methods themselves and recurse without end.
	/// </summary>
	public static string GetPropertyId(this long Id) => AgentExtensions.GetPropertyId(Id);

	/// <summary>
	/// For a long? receiver only this version applies, because long? has no implicit conversion to
	/// long.
	/// </summary>
	public static string GetDocumentPacketId(this long? Id) => AgentExtensions.GetDocumentPacketId(Id);

	public static string GetDocumentPacketId(this long Id) => AgentExtensions.GetDocumentPacketId(Id);

	public static string GetPropertyValueId(this long? Id) => AgentExtensions.GetPropertyValueId(Id);

	public static string GetPropertyValueId(this long Id) => AgentExtensions.GetPropertyValueId(Id);

	public static string GetUserId(this long? Id) => AgentExtensions.GetUserId(Id);

	public static string GetUserId(this long Id) => AgentExtensions.GetUserId(Id);

	public static string GetEntityId(this long? Id) => AgentExtensions.GetEntityId(Id);

	public static string GetEntityId(this long Id) => AgentExtensions.GetEntityId(Id);

	public static string GetLabelId(this long? Id) => AgentExtensions.GetLabelId(Id);

	public static string GetLabelId(this long Id) => AgentExtensions.GetLabelId(Id);

	public static string GetMatterId(this long? Id) => AgentExtensions.GetMatterId(Id);

	public static string GetMatterId(this long Id) => AgentExtensions.GetMatterId(Id);

	public static string GetRateClassId(this long? Id) => AgentExtensions.GetRateClassId(Id);

	public static string GetRateClassId(this long Id) => AgentExtensions.GetRateClassId(Id);

	public static string GetEmployeeId(this long? Id) => AgentExtensions.GetEmployeeId(Id);

	public static string GetEmployeeId(this long Id) => AgentExtensions.GetEmployeeId(Id);

	public static string GetRoleId(this long? Id) => AgentExtensions.GetRoleId(Id);

	public static string GetRoleId(this long Id) => AgentExtensions.GetRoleId(Id);

	/// <summary>
	/// Client, supplier and employee ids each have their own helper. The same numeric key passed to
	/// GetClientId and to GetSupplierId reaches two different AgentExtensions methods.
	/// </summary>
	public static string GetClientId(this long? Id) => AgentExtensions.GetClientId(Id);

	public static string GetClientId(this long Id) => AgentExtensions.GetClientId(Id);

	public static string GetSupplierId(this long? Id) => AgentExtensions.GetSupplierId(Id);

	public static string GetSupplierId(this long Id) => AgentExtensions.GetSupplierId(Id);

	public static string GetWorkItemEntryId(this long? Id) => AgentExtensions.GetWorkItemEntryId(Id);

	public static string GetWorkItemEntryId(this long Id) => AgentExtensions.GetWorkItemEntryId(Id);

	public static string GetDisbursementId(this long? Id) => AgentExtensions.GetDisbursementId(Id);

	public static string GetDisbursementId(this long Id) => AgentExtensions.GetDisbursementId(Id);

	public static string GetDisbursementCategoryId(this long? Id) => AgentExtensions.GetDisbursementCategoryId(Id);

	public static string GetDisbursementCategoryId(this long Id) => AgentExtensions.GetDisbursementCategoryId(Id);

	public static string GetTaskEntryTypeId(this long? Id) => AgentExtensions.GetTaskEntryTypeId(Id);

	public static string GetTaskEntryTypeId(this long Id) => AgentExtensions.GetTaskEntryTypeId(Id);

	public static string GetTaskEntryId(this long? Id) => AgentExtensions.GetTaskEntryId(Id);

	public static string GetTaskEntryId(this long Id) => AgentExtensions.GetTaskEntryId(Id);

	public static string GetInvoiceId(this long? Id) => AgentExtensions.GetInvoiceId(Id);

	public static string GetInvoiceId(this long Id) => AgentExtensions.GetInvoiceId(Id);

	public static string GetInvoiceAllocationId(this long? Id) => AgentExtensions.GetInvoiceAllocationId(Id);

	public static string GetInvoiceAllocationId(this long Id) => AgentExtensions.GetInvoiceAllocationId(Id);

	public static string GetInvoiceItemId(this long? Id) => AgentExtensions.GetInvoiceItemId(Id);

	public static string GetInvoiceItemId(this long Id) => AgentExtensions.GetInvoiceItemId(Id);

	public static string GetJalravelMapId(this long? Id) => AgentExtensions.GetJalravelMapId(Id);

	/// <summary>
	/// A new id kind needs both overloads here. Without the long one, callers holding a plain long
	/// cannot call it as an extension.
	/// </summary>
	public static string GetJalravelMapId(this long Id) => AgentExtensions.GetJalravelMapId(Id);
}
