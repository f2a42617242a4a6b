/*
 * Builds a time activity typed ActivityJsonType.Time from the shared fields plus rate, activity
 * description and the UTBMS ids.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class TimeActivityRequest : ActivityRequestBase
{
    public Optional<long?> Activity_Description_Id { get; set; } = new();
    public Optional<long?> Utmbs_Activity_Id { get; set; } = new();
    public Optional<long?> Utmbs_Task_Id { get; set; } = new();
	public Optional<TimeSpan?> Duration { get; set; } = new();
	public Optional<decimal?> Rate { get; set; } = new();

	protected override object GetNextContent()
	{
		var Data = ToActivityData();

		Data.Type = ActivityJsonType.Time;

		// Quantity is set only when Duration is present, as total seconds. For example, 1 h 30 min
		// gives 5400, and a present null Duration gives a null quantity.
		if (Duration.IsPresent)
			Data.Quantity = (decimal?)Duration.Value?.TotalSeconds;

		Data.Price = Rate;
		Data.Activity_Description_Id = Activity_Description_Id;
		Data.Utbms_Activity_Id = Utmbs_Activity_Id;
		Data.Utbms_Task_Id = Utmbs_Task_Id;

		return Data;
	}
}
