/*
 * Turns one legacy invoice item into at most one billed activity packet. The item is matched
 * against the invoice, time-entry and disbursement caches. From these it picks a parent (a matter
 * when one can be found, else the invoice) and works out one total and one date that every branch
 * shares. A linked time entry becomes a time or fee activity, depending on whether it has a
 * duration. A linked disbursement becomes an expense activity, and an unlinked item is sorted by
 * its own type. Each output kind is gated by its own include flag.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

/// <summary>
/// Reads InvoiceItem rows. The three include flags decide which activity kinds may be emitted, and
/// the three caches supply the linked invoice, time entry and disbursement by id.
/// </summary>
class InvoiceItemAgent : Agent<InvoiceItem, Include_Any>
{
	required public Include_TimeActivity_Billed Include_TimeActivity_Billed { protected get; init; }
	required public Include_ExpenseActivity_Billed Include_ExpenseActivity_Billed { protected get; init; }
	required public Include_FeeActivity_Billed Include_FeeActivity_Billed { protected get; init; }
	required public InvoiceCache Invoices { protected get; init; }
	required public WorkItemEntryCache Time { protected get; init; }
	required public DisbursementCache Expenses { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceItem Input, QueryExtractorInputContext InputContext)
	{
		// Whichever packet comes out uses this id, and the branches below never yield more than
		// one packet per item, so the id is not reused within one call.
		var packetId = AgentExtensions.GetInvoiceItemId(Input.Id);
		// Any of these lookups may come back null. Everything below reads them through
		// null-conditional access, so one, two or all three may be missing.
		var invoice = this.Invoices.ById.TryGetValue(Input.InvoiceId, null);
		var time = this.Time.ById.TryGetValue(Input.WorkItemEntryId);
		var disbursmenet = this.Expenses.ById.TryGetValue(Input.DisbursementId);
		// This value is only used in the final branch, where no time entry was found.
		var employeeId = AgentExtensions.GetEmployeeId(time?.EmployeeId);
		var parentId = AgentExtensions.GetInvoiceId(Input.InvoiceId);
		// The parent starts as the invoice itself. ArInvoice on each packet always takes parentId,
		// whatever the parent ends up being.
		var parentId2 = parentId;
		var parentType = MigrationDbContextTables.ArInvoicePacket;
		// A found invoice switches the parent to a matter even if its MatterId is null and no
		// linked row supplies one.
		if (invoice is not null || time?.MatterId is not null || disbursmenet?.MatterId is not null)
		{
			// The matter id is taken from the invoice first, then from the time entry, then from
			// the disbursement.
			parentId2 = AgentExtensions.GetMatterId((invoice?.MatterId) ?? (time?.MatterId ?? disbursmenet?.MatterId));
			parentType = MigrationDbContextTables.MatterPacket;
		}
		// For example, 2 units at 150 give 300. With no override, adding a tax of 30 gives 330. An
		// override of 250 replaces the 300, so the result is 250 + 30 = 280, because tax is added
		// after the override.
		decimal total = Input.Units * Input.UnitsPrice;
		total = Input.Total_Override ?? total;
		total += Input.Tax;
		// The time and disbursement branches read their own row's date directly, so this fallback
		// chain only affects the unlinked-item branch.
		var date = time?.Date ?? disbursmenet?.Date ?? Input.ReferenceDate;

		if (time is not null)
		{
			// The hourly rate comes from the time entry, while the total comes from the invoice
			// item, so the two need not agree.
			if (FlagOptions.IsEnabled(this.Include_TimeActivity_Billed) && time.Duration is { } duration)
			{
				// The packet carries its source row in its frame, beside the packet itself.
				yield return new Frame<TimeActivityPacket>(
					Original: new TimeActivityPacket
					{
						Id = packetId,
						ReferenceCode = Input.ReferenceCode,
						Subject = Input.Subject,
						Description = Input.Description,
						Date = time.Date.WithTimeZone(this.TargetTimeZone),
						Duration = duration,
						HourlyRate = time.Rate,
						Total = { Override = total },
						Parent = PolymorphicIds.From(parentId2, parentType),
						ArInvoice = { Id = parentId },
						TimeActivityTemplate = { Id = AgentExtensions.GetTaskEntryTypeId(time.TaskEntryTypeId) },
						User = { Id = AgentExtensions.GetEmployeeId(time.EmployeeId) },
						Created =
						{
							At = Input.Created_At.WithTimeZone(this.TargetTimeZone),
							By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Created_By_UserName)),
						},
						Updated =
						{
							At = Input.Updated_At.WithTimeZone(this.TargetTimeZone),
							By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Updated_By_UserName)),
						},
					},
					Source: new FrameSource
					{
						Content = SerializeToString(Input),
					}).Create();
			}

			// This test is the opposite of the duration test above, so a time entry gives either a
			// time activity or a fee activity, never both. A time entry with no duration becomes a
			// fee activity counted in units, with the count defaulting to zero when absent.
			if (FlagOptions.IsEnabled(this.Include_FeeActivity_Billed) && time.Duration is not { } duration2)
			{
				// Unlike the time activity, this packet is yielded unframed, so no serialized
				// source row travels with it.
				yield return new FeeActivityPacket
				{
					Id = packetId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
					Date = time.Date.WithTimeZone(this.TargetTimeZone),
					Total = { Override = total },
					Unit =
					{
						Rate = time.Rate,
						Count = time.Units ?? default,
					},
					Parent = PolymorphicIds.From(parentId2, parentType),
					ArInvoice = { Id = parentId },
					FeeActivityTemplate = { Id = AgentExtensions.GetTaskEntryTypeId(time.TaskEntryTypeId) },
					User = { Id = AgentExtensions.GetEmployeeId(time.EmployeeId) },
					Created =
					{
						At = Input.Created_At.WithTimeZone(this.TargetTimeZone),
						By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Created_By_UserName)),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(this.TargetTimeZone),
						By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Updated_By_UserName)),
					},
				}.Create();
			}
		}
		else if (disbursmenet is not null)
		{
			// This branch is reached only when no time entry was found, so an item linked to both
			// a time entry and a disbursement is treated as time.
			if (FlagOptions.IsEnabled(this.Include_ExpenseActivity_Billed))
			{
				yield return new ExpenseActivityPacket
				{
					Id = packetId,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					Date = disbursmenet.Date.WithTimeZone(this.TargetTimeZone),
					Total = { Override = total },
					Parent = PolymorphicIds.From(parentId2, parentType),
					ArInvoice = { Id = parentId },
					ExpenseActivityTemplate = { Id = AgentExtensions.GetDisbursementCategoryId(disbursmenet.DisbursementCategoryId) },
					Created =
					{
						At = Input.Created_At.WithTimeZone(this.TargetTimeZone),
						By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Created_By_UserName)),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(this.TargetTimeZone),
						By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Updated_By_UserName)),
					},
				}.Create();
			}
		}
		else
		{
			// Units are read as tenths of an hour, so 15 units give 1.5 hours. The value is
			// computed for every type but only used for Fee items.
			var duration3 = TimeSpan.FromHours((double)Input.Units * 0.1);
			// Only Fee items become time activities here, with the item's unit price as the hourly
			// rate and no activity template.
			if (FlagOptions.IsEnabled(this.Include_TimeActivity_Billed) && Input.Type is InvoiceItemType.Fee)
			{
				// employeeId comes from time?.EmployeeId, and time is null in this branch, so the
				// user id is whatever GetEmployeeId returns for null.
				// The packet carries its source row in its frame, beside the packet itself.
				yield return new Frame<TimeActivityPacket>(
					Original: new TimeActivityPacket
					{
						Id = packetId,
						ReferenceCode = Input.ReferenceCode,
						Subject = Input.Subject,
						Description = Input.Description,
						Date = date.WithTimeZone(this.TargetTimeZone),
						Duration = duration3,
						HourlyRate = Input.UnitsPrice,
						Total = { Override = total },
						Parent = PolymorphicIds.From(parentId2, parentType),
						ArInvoice = { Id = parentId },
						User = { Id = employeeId },
						Created =
						{
							At = Input.Created_At.WithTimeZone(this.TargetTimeZone),
							By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Created_By_UserName)),
						},
						Updated =
						{
							At = Input.Updated_At.WithTimeZone(this.TargetTimeZone),
							By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Updated_By_UserName)),
						},
					},
					Source: new FrameSource
					{
						Content = SerializeToString(Input),
					}).Create();
			}

			// Three expense-like item types share this expense packet. Unlike the disbursement
			// branch, it carries a unit rate and count taken from the item.
			if (FlagOptions.IsEnabled(this.Include_ExpenseActivity_Billed) && Input.Type is InvoiceItemType.Expense or InvoiceItemType.Adjustment_Expense or InvoiceItemType.Tax_Expense)
			{
				// The packet carries its source row in its frame, beside the packet itself.
				yield return new Frame<ExpenseActivityPacket>(
					Original: new ExpenseActivityPacket
					{
						Id = packetId,
						ReferenceCode = Input.ReferenceCode,
						Subject = Input.Subject,
						Description = Input.Description,
						Date = date.WithTimeZone(this.TargetTimeZone),
						Total = { Override = total },
						Unit =
						{
							Rate = Input.UnitsPrice,
							Count = Input.Units,
						},
						Parent = { Type = parentType, Id = parentId2 },
						ArInvoice = { Id = parentId },
						User = { Id = employeeId },
						Created =
						{
							At = Input.Created_At.WithTimeZone(this.TargetTimeZone),
							By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Created_By_UserName)),
						},
						Updated =
						{
							At = Input.Updated_At.WithTimeZone(this.TargetTimeZone),
							By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Updated_By_UserName)),
						},
					},
					Source: new FrameSource
					{
						Content = SerializeToString(Input),
					}).Create();
			}

			// Discount items become fee activities. Any other item type reaching this branch
			// yields nothing.
			if (FlagOptions.IsEnabled(this.Include_FeeActivity_Billed) && Input.Type is InvoiceItemType.Discount)
			{
				// The packet carries its source row in its frame, beside the packet itself.
				yield return new Frame<FeeActivityPacket>(
					Original: new FeeActivityPacket
					{
						Id = packetId,
						ReferenceCode = Input.ReferenceCode,
						Subject = Input.Subject,
						Description = Input.Description,
						Date = date.WithTimeZone(this.TargetTimeZone),
						Total = { Override = total },
						Unit =
						{
							Rate = Input.UnitsPrice,
							Count = Input.Units,
						},
						Parent = { Type = parentType, Id = parentId2 },
						ArInvoice = { Id = parentId },
						User = { Id = employeeId },
						Created =
						{
							At = Input.Created_At.WithTimeZone(this.TargetTimeZone),
							By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Created_By_UserName)),
						},
						Updated =
						{
							At = Input.Updated_At.WithTimeZone(this.TargetTimeZone),
							By = PolymorphicIds.FromUser(this.GetUserId_ByUserName(Input.Updated_By_UserName)),
						},
					},
					Source: new FrameSource
					{
						Content = SerializeToString(Input),
					}).Create();
			}
		}
	}
}
