/*
 * Maps each source invoice to up to two outputs, each behind its own include switch. One is the
 * invoice packet with its amounts and dates. The other is a relation packet linking the invoice to
 * its contact.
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
	class InvoiceAgent : Agent<Invoice, Include_Any>
	{
		public required Include_ArInvoice Include_ArInvoice { protected get; init;}
		public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init;}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
		{
			var id = $"{Input.Id}";

			/*
				Generate output packet(s).
			*/
			if (this.Include_ArInvoice.IsEnabled(false))
			{
				// Due and issue dates are converted to the target time zone, while Created and
				// Updated are copied as given. Outstanding and Total go into the Override fields.
				yield return new Frame<ArInvoicePacket>
				{
					Original =
					{
						Id = id,
						ReferenceCode = Input.ReferenceCode,
						Description = Input.Description,
						Due = { At = Input.Due_Date.WithTimeZone(this.TargetTimeZone.Value) },
						Issued = { At = Input.Issue_Date.WithTimeZone(this.TargetTimeZone.Value) },
						Outstanding = { Override = Input.Outstanding },
						Total = { Override = Input.Total },
						Created = { At = Input.Created_At },
						Updated = { At = Input.Updated_At },
					},
					Source = { Content = Serialize(Input) },
				}.Create();
			}
			// The relation reuses the invoice id as both its own Id and its ArInvoice id, and
			// points RelatedTo at the contact packet table.
			if (this.Include_ArInvoiceRelatedContact.IsEnabled(false))
			{
				var parentId = $"{Input.ContactId}";
				var parentTable = MigrationDbContextTables.ContactPacket;
				// Unlike the invoice frame, this one is built through CreateIfValid, so it passes
				// a validity check first.
				yield return new Frame<ArInvoiceRelatedEntityPacket>
				{
					Original =
					{
						Id = id,
						ArInvoice = { Id = id },

						RelatedTo = PolymorphicIds.From(parentId, parentTable),
					},
				}.CreateIfValid();
			}
		}
	}
}
