/*
 * Turns one legacy expense lien into a single expense activity frame, emitted only when the
 * expense activity switch is enabled. The lien is parented under its matter, or under its contact
 * when the matter id is blank and a contact id exists. It is always marked updated, made
 * non-billable and given the lien template id.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

using JalmeVanLegacy = global::UniversalMigrator.Extract.JalmeVan.Legacy;
using global::System;
using global::System.Collections.Generic;
using global::System.Collections.Immutable;
using global::UniversalMigrator;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Extract.JalmeVan.Agents;
using global::UniversalMigrator.Extract.JalmeVan.Legacy;
using global::UniversalMigrator.Storage;

internal class ExpenseEntryLienAgent
	: Agent<ExpenseEntryLien, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseEntryLien Input, QueryExtractorInputContext InputContext)
	{
		var stringExpenseEntryLienId = ExpenseEntryLienAgent.GetExpenseEntryLienId(Input.Id);
		var packetMatter = MigrationDbContextTables.MatterPacket;
		var stringMatterId = ExpenseEntryLienAgent.GetMatterId(Input.Matter_Id);
		// Same fallback as for expense entries: a blank matter id with a contact id moves the
		// parent to the contact packet.
		if (Input.Matter_Id.IsBlank() && Input.Contact_Id.HasValue)
		{
			var longContactId = Input.Contact_Id.GetValueOrDefault();
			packetMatter = MigrationDbContextTables.ContactPacket;
			stringMatterId = ExpenseEntryLienAgent.GetContactId(longContactId);
		}

		if (this.Include_ExpenseActivity.IsEnabled())
		{
			// The total is Amount alone, or 0 when missing, and no unit rate or count is set;
			// Updated_At supplies the update time.
			var frameExpenseEntryLien = new Frame<ExpenseActivityPacket>()
			{
				Original =
				{
					Status = PacketStatus.Updated,
					Id = stringExpenseEntryLienId,
					Description = Input.Description,
					Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
					IsBillable = false,
					Total =
					{
						Override = Input.Amount ?? 0,
					},
					Parent = PolymorphicIds.From
					(
						stringMatterId,
						packetMatter
					),
					ExpenseActivityTemplate =
					{
						Id = ExpenseEntryLienAgent.Custom_ExpenseEntry_Category_Lien,
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
					},
				},
				Source =
				{
					Content = this.SerializeToString(Input.Raw_Content),
				},
			}.CreateIfValid<ExpenseActivityPacket>();
			yield return frameExpenseEntryLien;
		}
	}
}
