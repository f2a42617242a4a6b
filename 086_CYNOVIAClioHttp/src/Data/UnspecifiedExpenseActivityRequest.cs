/*
 * Builds a plain expense activity typed ActivityJsonType.Expense from the shared and expense
 * fields, adding only a price.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class UnspecifiedExpenseActivityRequest : ExpenseActivityRequestBase
{
    public Optional<decimal?> Price { get; set; } = new();

	protected override object GetNextContent()
	{
		var Data = base.ToActivityData();

		Data.Type = ActivityJsonType.Expense;
		Data.Price = Price;

		return	Data;	
	}
}
