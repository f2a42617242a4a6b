/*
 * Turns legacy numeric ids into destination ids by passing each one, with the prefix for its
 * record kind, to Frame.PrefixId. The one-line methods differ only in which
 * DestinationValues.Prefix member they use. Agent relies on GetPropertyValueId for picklist values
 * and GetUserId for users it resolves by name. Each id is nullable and is handed to Frame.PrefixId
 * as it is, so handling of a missing id is left to that method.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve;

internal static partial class AgentExtensions
{
	//	Methods

	public static string GetPropertyId(long? Input)
	{
		return Frame.PrefixId(DestinationValues.Prefix.Property, Input);
	}

	public static string GetDocumentPacketId(long? Input)
	{
		return Frame.PrefixId(DestinationValues.Prefix.DocumentPacket, Input);
	}

	public static string GetPropertyValueId(long? Input)
	{
		// Agent.GetCustomFieldValue calls this to turn a matched picklist value into the field's
		// stored value.
		return Frame.PrefixId(DestinationValues.Prefix.PropertyValue, Input);
	}

	public static string GetUserId(long? Input)
	{
		// Agent.GetUserId_ByUserName calls this with the id of the user it finds by name.
		return Frame.PrefixId(DestinationValues.Prefix.User, Input);
	}

	public static string GetEntityId(long? Input)
	{
		return Frame.PrefixId(DestinationValues.Prefix.Entity, Input);
	}

	public static string GetLabelId(long? Input)
	{
		return Frame.PrefixId(DestinationValues.Prefix.Label, Input);
	}

	public static string GetMatterId(long? Input)
	{
		return Frame.PrefixId(DestinationValues.Prefix.Matter, Input);
	}

	public static string GetRateClassId(long? Input)
	{
		return Frame.PrefixId(DestinationValues.Prefix.RateClass, Input);
	}

	public static string GetEmployeeId(long? Id)
	{
		// Employees take a prefix of their own, separate from the user prefix.
		return Frame.PrefixId(DestinationValues.Prefix.Employee, Id);
	}

	public static string GetRoleId(long? Input)
	{
		return Frame.PrefixId(DestinationValues.Prefix.Role, Input);
	}

	public static string GetClientId(long? Id)
	{
		// Clients and suppliers take separate prefixes, even though both are stored as contact
		// packets.
		return Frame.PrefixId(DestinationValues.Prefix.Client, Id);
	}

	public static string GetSupplierId(long? Id)
	{
		return Frame.PrefixId(DestinationValues.Prefix.Supplier, Id);
	}

	public static string GetWorkItemEntryId(long? Id)
	{
		return Frame.PrefixId(DestinationValues.Prefix.WorkItemEntry, Id);
	}

	public static string GetDisbursementId(long? Id)
	{
		return Frame.PrefixId(DestinationValues.Prefix.Disbursement, Id);
	}

	public static string GetDisbursementCategoryId(long? Id)
	{
		return Frame.PrefixId(DestinationValues.Prefix.DisbursementCategory, Id);
	}

	public static string GetTaskEntryTypeId(long? Id)
	{
		return Frame.PrefixId(DestinationValues.Prefix.TaskEntryType, Id);
	}

	public static string GetTaskEntryId(long? Id)
	{
		return Frame.PrefixId(DestinationValues.Prefix.TaskEntry, Id);
	}

	public static string GetInvoiceId(long? Id)
	{
		return Frame.PrefixId(DestinationValues.Prefix.Invoice, Id);
	}

	public static string GetInvoiceAllocationId(long? Id)
	{
		return Frame.PrefixId(DestinationValues.Prefix.InvoiceAllocation, Id);
	}

	public static string GetInvoiceItemId(long? Id)
	{
		return Frame.PrefixId(DestinationValues.Prefix.InvoiceItem, Id);
	}

	public static string GetJalravelMapId(long? Id)
	{
		// The name is used as it stands, with its own prefix.
		return Frame.PrefixId(DestinationValues.Prefix.JalravelMap, Id);
	}
}
