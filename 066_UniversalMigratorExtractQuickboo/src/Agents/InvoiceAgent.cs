/*
 * Turns one legacy invoice row into a stream of migration frames, each yielded in a fixed order:
 * the receivable invoice itself, a billing and a shipping postal address, at most one link to the
 * customer as a contact or a matter, and a tag link built from the invoice's class. Each frame
 * carries the same invoice id, so addresses, the customer link and the tag link all point back to
 * the invoice packet. Every step except the addresses is gated by its include option, and the
 * customer lookup in the entity cache decides between the contact and the matter link.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
	internal class InvoiceAgent : Agent<
		Legacy.Invoice,
		Include_Any>
	{
		/// <summary>
		/// Required init-only switches; each one decides whether the matching frame is yielded for
		/// this invoice.
		/// </summary>
		public required UniversalMigrator.Agents.Include_ArInvoice Include_ArInvoice { protected get; init; }
		public required UniversalMigrator.Agents.Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
		public required UniversalMigrator.Agents.Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
		public required UniversalMigrator.Agents.Include_TagRelatedArInvoice Include_TagRelatedArInvoiceId { protected get; init; }
		public required EntityCache Entities { protected get; init; }
		
		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			Invoice Input,
			QueryExtractorInputContext InputContext)
		{
			string arInvoiceId = GetInvoiceId(Input.Id);
			// Parent type shared by the address and tag frames so both reference the invoice
			// packet table.
			string parentType = MigrationDbContextTables.ArInvoicePacket;
			
			// False when the cache's ById map is null, when the customer is not found, or when it
			// is not a matter; the contact and matter links below both depend on this flag.
			bool entity_Invoice_CustomerId_IsMatter =
				Entities.ById?.TryGetValue(Input.CustomerId) is { } invoiceCustomer &&
				invoiceCustomer.IsMatter();
			
			if (Include_ArInvoice.IsEnabled())
			{
				decimal balance;
				{
					// The home-currency balance wins whenever it is present, e.g. remaining 100
					// and home currency 90 gives 90; a paid invoice is forced to 0 whatever either
					// value holds.
					balance = Input.BalanceRemaining ?? 0m;
					balance = Input.BalanceRremainingInHomeCurrency ?? balance;
					
					balance = (Input.IsPaid ? 0m : balance);
				}
				decimal taxes = decimal.Zero;
				{
					// The three tax totals are summed, treating null as 0, and the sum is dropped
					// to 0 when tax is already included, so it is not counted twice.
					taxes += Input.Tax1Total ?? 0m;
					taxes += Input.Tax2Total ?? 0m;
					taxes += Input.SalesTaxTotal ?? 0m;
					
					taxes = (Input.IsTaxIncluded ? 0m : taxes);
				}
				// If the sum comes out null, GetValueOrDefault below writes a total of 0.
				decimal? totalValue = Input.SubTotal + taxes; 
				
				yield return new Frame<ArInvoicePacket>()
				{
					Original =
					{
						Status = (Input.IsPending ? PacketStatus.Submitted : PacketStatus.Created),
						
						Id = arInvoiceId,
						ReferenceCode = Input.InvoiceNumber,
						
						Description = Input.Notes,
						
						Due =
						{
							At = (Input.DateDue).WithTimeZone(TargetTimeZone.Value),
						},
						Issued =
						{
							At = (Input.DateTransaction).WithTimeZone(TargetTimeZone.Value),
						},
						
						Outstanding =
						{
							Override = balance, 
						},
						Total =
						{
							Override = totalValue.GetValueOrDefault(),
						},
					},
					Source =
					{
						Content = SerializeToString(Input),
					},
				}.WithMeta(Input, TargetTimeZone).Create();
			}
			
			{
				// Billing and shipping share one loop; display orders 1 and 2 also feed the
				// address id prefix, keeping the two address ids distinct.
				var values = new[]
				{
					(
						Input.Billing_Street_1,
						Input.Billing_Street_2,
						Input.Billing_Street_3,
						Input.Billing_Street_4,
						Input.Billing_Street_5,
						Input.Billing_City,
						Input.Billing_State,
						Input.Billing_Province,
						Input.Billing_PostalCode,
						Input.Billing_Country,
						Input.Billing_Note,
						AddressPacketLocation.Billing,
						1
					),
					(
						Input.Ship_Street_1,
						Input.Ship_Street_2,
						Input.Ship_Street_3,
						Input.Ship_Street_4,
						Input.Ship_Street_5,
						Input.Ship_City,
						Input.Ship_State,
						Input.Ship_Province,
						Input.Ship_PostalCode,
						Input.Ship_Country,
						Input.Ship_Note,
						AddressPacketLocation.Shipping,
						2
					),
				};
				foreach (
					var (
					street1,
					street2,
					street3,
					street4,
					street5,
					city,
					stateProvinceRegion,
					regionProvince,
					postalCode,
					country,
					note,
					location,
					displayOrder
					)
					in values
				)
				{
					var postalAddressPacketStreets =
						new[]
						{
							street1,
							street2,
							street3,
							new[] { street4, street5 }.WhereIsNotBlank().Distinct().JoinLine(),
						};
					// State and province are combined with a dash; blank or repeated values
					// collapse, so "ON" and "ON" give "ON".
					var postalAddressPacketRegion =
						new[] { stateProvinceRegion, regionProvince }.WhereIsNotBlank().Distinct().JoinDash();
					{
						yield return new Frame<PostalAddressPacket>()
						{
							Original =
							{
								Id = Frame.PrefixId(arInvoiceId, displayOrder),
								DisplayOrder = displayOrder,
								
								Subject = note,
								
								Location = location, 
								
								City = city,
								Region = postalAddressPacketRegion,
								PostalCode = postalCode,
								Country = country,
								
								Parent = PolymorphicIds.From(arInvoiceId, parentType),
							},
						}.WithStreets
							(postalAddressPacketStreets)
							.WithMeta(Input, TargetTimeZone)
							.CreateIfValid();
					}
				}
			}
			
			{
				// The two flags exclude each other through the matter check, so at most one
				// customer link is produced.
				var includes =
					new[]
					{
						(
							MigrationDbContextTables.ContactPacket,
							Include_ArInvoiceRelatedContact.IsEnabled() &&
							!entity_Invoice_CustomerId_IsMatter
						),
						(
							MigrationDbContextTables.MatterPacket,
							Include_ArInvoiceRelatedMatter.IsEnabled() &
							entity_Invoice_CustomerId_IsMatter
						),
					}
				;
				
				foreach (
					var invoiceRelatedTo
					in includes
				)
				{
					if (!invoiceRelatedTo.Item2)
						continue;

					// The id is prefixed with the target table name, so a contact link and a
					// matter link for the same invoice would not collide.
					yield return new Frame<ArInvoiceRelatedEntityPacket>()
					{
						Original =
						{
							Id = Frame.PrefixId(arInvoiceId, invoiceRelatedTo.Item1),
							
							ArInvoice =
							{
								Id = arInvoiceId,
							},
							
							RelatedTo = PolymorphicIds.From(
									GetEntityId(Input.CustomerId),
									invoiceRelatedTo.Item1
								),
						},
					}.WithMeta(Input, TargetTimeZone).CreateIfValid();
				}
			}
			
			// The tag link id combines the class id and the invoice id, so one class can tag many
			// invoices.
			if (Include_TagRelatedArInvoiceId.IsEnabled())
			{
				yield return new Frame<TagRelatedEntityPacket>()
				{
					Original =
					{
						Id = GetClassParticipantId(Input.Class_Id, arInvoiceId),
						
						Tag =
						{
							Id = GetClassId(Input.Class_Id),
						},
						
						RelatedTo = PolymorphicIds.From(arInvoiceId, parentType),
					},
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
			}
		}
	}
}
