/*
 * Builds a soft expense entry activity from the shared and expense fields, typed
 * Soft_Expense_Entry, with quantity added.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class SoftExpenseEntryActivityRequest : ExpenseActivityRequestBase
{
    public Optional<decimal?> Rate { get; set; } = new();
    public Optional<decimal?> Quantity { get; set; } = new();

	protected override object GetNextContent()
	{
		var Data = base.ToActivityData();

		Data.Type = ActivityJsonType.Soft_Expense_Entry;
		// Rate is sent as the activity's price.
		Data.Price = Rate;
        Data.Quantity = Quantity;

		return	Data;	
	}
}
