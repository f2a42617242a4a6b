/*
 * Builds a fee activity: GetNextContent takes the shared fields from ToActivityData, marks the
 * result as ActivityJsonType.Fee, and adds price, activity description, fixed fee category and the
 * UTBMS activity and task ids.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class FeeActivityRequest : ActivityRequestBase
{
    public Optional<long?> Activity_Description_Id { get; set; } = new();
    public Optional<long?> Fixed_Fee_Category_Id { get; set; } = new();
    public Optional<long?> Utmbs_Activity_Id { get; set; } = new();
    public Optional<long?> Utmbs_Task_Id { get; set; } = new();
    public Optional<decimal?>Price { get; set; } = new();

	protected override object GetNextContent()
	{
		var Data = ToActivityData();

		Data.Type = ActivityJsonType.Fee;
		Data.Price = Price;
        Data.Activity_Description_Id = Activity_Description_Id;
        Data.Fixed_Fee_Category_Id = Fixed_Fee_Category_Id;
        // The Utmbs_* properties here feed the Utbms_* fields of ActivityRequest.
        Data.Utbms_Activity_Id = Utmbs_Activity_Id;
        Data.Utbms_Task_Id = Utmbs_Task_Id;

		return	Data;
	}
}
