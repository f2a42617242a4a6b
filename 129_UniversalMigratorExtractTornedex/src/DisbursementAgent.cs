/*
 * Converts each disbursement query item into at most one expense-activity frame. A frame is
 * yielded only when the expense-activity include accepts the item's invoice and is enabled.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;
using migrationDbContext = UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.Tornedex.Agents
{
	class DisbursementAgent : QueryAgent<DisbursementJson, Include_Any>
	{


		public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
		public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync(DisbursementJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		{

			string Id = Input.Id.OrThrow(() => new NotImplementedException());


			_ = migrationDbContext.ExpenseActivityPacket;
			// The invoice result is computed once and used by both the frame check and the
			// activity-tag call below.
			bool includeBaseOnRelation = this.Include_ExpenseActivity.Includes_Invoice(Input.Invoice_Id);
			// && short-circuits, so IsEnabled(false) runs only for items whose invoice is
			// included.
			if (includeBaseOnRelation && this.Include_ExpenseActivity.IsEnabled(false))
				yield return new Frame<ExpenseActivityPacket>()
				{
					Original =
						{
							Id = Id,
						},
					Source =
						{
							Content = Serialize(Input),
							View_Url = this.GetViewUrl(Input),
						},
				}.WithMeta(Input).CreateIfValid();


			// The return value is discarded, and this call is made only for in-scope items.
			if (includeBaseOnRelation)
				this.Include_ActivityTagRelatedExpenseActivity.IsEnabled(false);

		}//func

	}//class
}//ns
