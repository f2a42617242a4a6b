/*
 * Builds an expense entry activity. It takes the shared and expense fields from
 * ExpenseActivityRequestBase, sets the type to Expense_Entry, and adds price, reference and vendor
 * id.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class HardExpenseEntryActivityRequest : ExpenseActivityRequestBase
{
    public Optional<decimal?> Price { get; set; } = new();
    public Optional<string?> Reference { get; set; } = new();
    public Optional<long?> Vendor_Id { get; set; } = new();

	protected override object GetNextContent()
	{
		var Data = base.ToActivityData();

		Data.Type = ActivityJsonType.Expense_Entry;
		Data.Price = Price;
        Data.Reference = Reference;
        Data.Vendor_Id = Vendor_Id;
		
		return	Data;	
	}
}
