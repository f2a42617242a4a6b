/*
 * Turns one source expense activity record into at most one migration packet. A record whose Kind
 * is Expense becomes an expense activity packet, and one whose Kind is FlatFee becomes a fee
 * activity packet, each only if its include setting accepts the record's invoice id. Both packets
 * share the same mapping of status, dates, amount, parent, invoice and user.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using System.IO;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents
{
	[SuppressMessage("Performance", "CA1812")]
	class ExpenseActivityAgent : Agent<ExpenseActivity, Include_Any>
	{
		/// <summary>
		/// Decides, by invoice id, whether Expense-kind records produce output.
		/// </summary>
		public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
		public required Include_FeeActivity Include_FeeActivity { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivity Input, QueryExtractorInputContext InputContext)
		{
			var id = $"{Input.Id}";
			// A non-null Deleted_At marks the packet Deleted; otherwise the status stays None.
			var packetStatus = PacketStatus.None;
			if (Input.Deleted_At is not null)
				packetStatus = PacketStatus.Deleted;
			var invoiceId = $"{Input.InvoiceId}";
			var createdBy = $"{Input.UserId}";
			(string parentId, string parentTable) = PolymorphicIds.FirstValidOrBlank([
				($"{Input.MatterId}",  MigrationDbContextTables.MatterPacket),
				($"{Input.ContactId}", MigrationDbContextTables.ContactPacket),
			]);

			/*
				Generate output packet.
			*/
			if (this.Include_ExpenseActivity.Includes_Invoice(invoiceId) && Input.Kind == ExpenseActivityKind.Expense)
			{
				// Parent holds whichever of the matter id or contact id (tried in that order)
				// PolymorphicIds picks as the first valid one. Date is shifted into the target
				// time zone, while the Created, Updated and Deleted timestamps are copied as
				// given.
				yield return new Frame<ExpenseActivityPacket>
				{
					Original =
					{
						Status = packetStatus,
						Id = id,
						Description = Input.Description,
						Date = Input.Date.WithTimeZone(this.TargetTimeZone.Value),
						Total = { Override = Input.Amount },
						Parent = PolymorphicIds.From(parentId, parentTable),
						ArInvoice = { Id = invoiceId },
						User = { Id = createdBy },
						Created = { At = Input.Created_At },
						Updated = { At = Input.Updated_At },
						Deleted = { At = Input.Deleted_At },
					},
					Source = { Content = Serialize(Input) },
				}.Create();
			}
			// Kind cannot match both branches, so no record yields two packets, and records of any
			// other kind yield none.
			if (this.Include_FeeActivity.Includes_Invoice(invoiceId) && Input.Kind == ExpenseActivityKind.FlatFee)
			{
				yield return new Frame<FeeActivityPacket>
				{
					Original =
					{
						Status = packetStatus,
						Id = id,
						Description = Input.Description,
						Date = Input.Date.WithTimeZone(this.TargetTimeZone.Value),
						Total = { Override = Input.Amount },
						Parent = PolymorphicIds.From(parentId, parentTable),
						ArInvoice = { Id = invoiceId },
						User = { Id = createdBy },
						Created = { At = Input.Created_At },
						Updated = { At = Input.Updated_At },
						Deleted = { At = Input.Deleted_At },
					},
					Source = { Content = Serialize(Input) },
				}.Create();
			}
		}
	}
}
