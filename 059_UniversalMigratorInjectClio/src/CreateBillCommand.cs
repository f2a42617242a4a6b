/*
 * Builds a new-bill form post. The contact, matter and bill sections, plus one entry per time or
 * expense activity, are flattened into a single case-insensitive field dictionary. That dictionary
 * is sent as form content in an authenticated POST to the shard host's work-in-progress billing
 * page. Fill the sections and call FromActivities before ToHttpRequestMessageBuilder, because the
 * dictionary is built during that call.
 */
namespace UniversalMigrator.Inject.Clio;

using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using System;
using System.Collections.Generic;
using System.Net.Http;

public class CreateBillCommand : DisplayClass
	{
	public CreateBillCommandContactInfo ContactInfo { get; private set; } = new();
	public CreateBillCommandMatterInfo MatterInfo { get; private set; } = new();
	public CreateBillCommandBillInfo BillInfo { get; private set; } = new();
	public List<CreateBillCommandTimeEntryInfo> TimeEntries { get; private set; } = new();
	public List<CreateBillCommandExpenseEntryInfo> ExpenseEntries { get; private set; } = new();
	public void FromActivities(IEnumerable<ActivityJson> Activities)
		{
		foreach (var Item in Activities)
			{
			FromActivities(Item);
			}
		}
	/// <summary>
	/// Only Time and Expense activities are kept; any other type is ignored without error.
	/// </summary>
	public void FromActivities(ActivityJson Activity)
		{
		if (Activity.Type == ActivityJsonType.Time)
			{
			var TimeInfo = new CreateBillCommandTimeEntryInfo();
			TimeInfo.FromActivity(Activity);
			TimeEntries.Add(TimeInfo);
			}
		else if (Activity.Type == ActivityJsonType.Expense)
			{
			var ExpenseInfo = new CreateBillCommandExpenseEntryInfo();
			ExpenseInfo.FromActivity(Activity);
			ExpenseEntries.Add(ExpenseInfo);
			}
		}
	/// <summary>
	/// Sections write in a fixed order into one case-insensitive dictionary, so a later writer
	/// replaces an earlier value with the same key whatever its casing. Each entry receives its
	/// list position as its index, starting at 0.
	/// </summary>
	public IDictionary<string, string> ToDictionary()
		{
		var Result = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
		ContactInfo.ToDictionary(Result);
		MatterInfo.ToDictionary(Result);
		BillInfo.ToDictionary(Result);
		for (int i = 0; i < TimeEntries.Count; i++)
			{
			TimeEntries[i].ToDictionary(Result, i);
			}
		for (int i = 0; i < ExpenseEntries.Count; i++)
			{
			ExpenseEntries[i].ToDictionary(Result, i);
			}
		return Result;
		}
	/// <summary>
	/// The host comes from the client's shard, so the post goes to whichever shard that client is
	/// bound to.
	/// </summary>
	public IHttpRequestMessageBuilder ToHttpRequestMessageBuilder(ApiClient Client)
		{
		//Billing/WorkInProgress.aspx?ActionType=NewBill
		var FormContent = ToDictionary();
		var Result = Client.AuthenticatedRequest
			.Uri($"https://{Client.Shard.HostName}" +
				$"/Billing/WorkInProgress.aspx" +
				$"?ActionType=NewBill")
			.HttpPost()
			.FormContent(FormContent)
			;
		return Result;
		}
	}
