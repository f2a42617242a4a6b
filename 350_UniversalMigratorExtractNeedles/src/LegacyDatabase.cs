using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extract.Needles.Legacy;

namespace UniversalMigrator.Extract.Needles;

/// <summary>
/// Represents a view into the underlying Needles database.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Returns a list of columns in the specified table, one row per column.
	/// </summary>
	/// <param name="Table">
	/// The database table name.
	/// </param>
	/// <param name="Token">
	/// The token used to cancel the operation.
	/// </param>
	public IAsyncEnumerable<TableColumn> ListTableColumnsAsync(
		string Table,
		CancellationToken Token = default) =>
		TableColumn.ListAsync(
			Connection.ConnectionString,
			Connection.ConnectionType,
			Table,
			Token);

	/// <summary>
	/// Each entry is the ListAsync method group of one Needles row type, added to the invokers in
	/// the order listed.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() =>
		new()
		{
			CalendarEntry.ListAsync,
			Contact.ListAsync,
			ContactAddress.ListAsync,
			DocumentCategory.ListAsync,
			DocumentFile.ListAsync,
			DocumentFileNote.ListAsync,
			InsurancePolicy.ListAsync,
			Matter.ListAsync,
			MatterCategory.ListAsync,
			MatterClient.ListAsync,
			CustomFieldDefinition.ListAsync,
			MatterCustomFieldContactValue.ListAsync,
			MatterCustomFieldDataValue.ListAsync,
			MatterNote.ListAsync,
			MatterParticipatingContact.ListAsync,
			MatterValue.ListAsync,
			MatterValueCode.ListAsync,
			MatterValueNote.ListAsync,
			MatterValuePayment.ListAsync,
			Office.ListAsync,
			Picklist.ListAsync,
			PicklistItem.ListAsync,
			PracticeArea.ListAsync,
			Provider.ListAsync,
			TaskEntry.ListAsync,
			User.ListAsync,
		};
}
