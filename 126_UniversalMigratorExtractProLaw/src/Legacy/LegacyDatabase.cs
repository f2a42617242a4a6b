/*
 * Registers a static ListAsync loader for each ProLaw record type, so the base database class can
 * stream any registered type by its type. Agent.GetItemsAsync reaches these loaders through
 * LegacyDb.ListAsync<TData>. Custom tables are read separately, by table name, through the current
 * connection.
 */
using System.Threading;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System.Collections.Generic;

internal class LegacyDatabase
	:LegacyDatabaseBase
{
	/// <summary>
	/// Custom tables are chosen by name at call time, so they sit outside the type registry. The
	/// connection's string and type are handed to CustomRecord for each call.
	/// </summary>
	public IAsyncEnumerable<CustomRecord> ListCustomRecordsAsync(
		string TableName,
		CancellationToken Token = default)
	{
		IAsyncEnumerable<CustomRecord> Output =
			CustomRecord.ListAsync(
				Connection.ConnectionString,
				Connection.ConnectionType,
				TableName,
				Token);
		
		return Output;
	}
	
	/// <summary>
	/// Builds a new registry on each call, with one entry per record type: 31 types in all. The
	/// entry pairs the type with its own static ListAsync method.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources()
	{
		LegacyDatabaseInvokers Output = new();
		
		Output.Add<Activity>(
			Activity.ListAsync);
		
		Output.Add<ActivityCode>(
			ActivityCode.ListAsync);
		
		Output.Add<ActivityComponent>(
			ActivityComponent.ListAsync);
		
		Output.Add<ActivityCodeCategory>(
			ActivityCodeCategory.ListAsync);
		
		Output.Add<ColumnDefinition>(
			ColumnDefinition.ListAsync);
		
		Output.Add<Contact>(
			Contact.ListAsync);
		
		Output.Add<ContactPostalAddress>(
			ContactPostalAddress.ListAsync);
		
		Output.Add<ContactCompany>(
			ContactCompany.ListAsync);
		
		Output.Add<ContactPhoneNumber>(
			ContactPhoneNumber.ListAsync);
		
		Output.Add<CustomPicklistItem>(
			CustomPicklistItem.ListAsync);
		
		Output.Add<Docket>(
			Docket.ListAsync);
		
		Output.Add<DocketAttendee>(
			DocketAttendee.ListAsync);
		
		Output.Add<DocketRelatedContact>(
			DocketRelatedContact.ListAsync);
		
		Output.Add<DocketRelatedMatter>(
			DocketRelatedMatter.ListAsync);
		
		Output.Add<FinancialAccount>(
			FinancialAccount.ListAsync);
		
		Output.Add<Invoice>(
			Invoice.ListAsync);
		
		Output.Add<InvoiceDocument>(
			InvoiceDocument.ListAsync);
		
		Output.Add<Matter>(
			Matter.ListAsync);
		
		Output.Add<MatterOriginatingUser>(
			MatterOriginatingUser.ListAsync);
		
		Output.Add<MatterParticipatingContact>(
			MatterParticipatingContact.ListAsync);
		
		Output.Add<MatterCategoryParticipant>(
			MatterCategoryParticipant.ListAsync);
		
		Output.Add<MatterTrustBalance>(
			MatterTrustBalance.ListAsync);
		
		Output.Add<PracticeArea>(
			PracticeArea.ListAsync);
		
		Output.Add<Setting>(
			Setting.ListAsync);
		
		Output.Add<TabDefinition>(
			TabDefinition.ListAsync);
		
		Output.Add<TableDefinition>(
			TableDefinition.ListAsync);
		
		Output.Add<TaskCode>(
			TaskCode.ListAsync);
		
		Output.Add<TaskCodeCategory>(
			TaskCodeCategory.ListAsync);
		
		Output.Add<TextSnippet>(
			TextSnippet.ListAsync);
		
		Output.Add<TimeZoneFrequency>(
			TimeZoneFrequency.ListAsync);
		
		Output.Add<User>(
			User.ListAsync);
		
		// Only the types added above have a loader in the returned registry.
		return Output;
	}
}
