/*
 * Fills a time entry from an activity record and writes it as indexed time_entries keys for a bill
 * request. On top of the shared activity data, it adds an activity description id, a flat-rate
 * flag and a task id.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Inject.Clio
{
	public class CreateBillCommandTimeEntryInfo : CreateBillCommandActivityInfo
	{
		public long? Activity_Description_Id { get; set; }
		public bool FlatRate { get; set; }
		public long? Utbms_Task_Id { get; set; }

		public void ToDictionary(IDictionary<string, string> Container, int Index)
		{
			Container[$"time_entries[{Index}][activity_description][id]"] = $"{Activity_Description_Id}";
			Container[$"time_entries[{Index}][date]"] = Date?.ToString("yyyy-MM-dd");
			// bool.ToString gives True or False, so lowering the case yields true or false in the
			// request.
			Container[$"time_entries[{Index}][flat_rate]"] = FlatRate.ToString().ToLowerInvariant();
			Container[$"time_entries[{Index}][id]"] = $"{Id}";
			Container[$"time_entries[{Index}][note]"] = Note;
			Container[$"time_entries[{Index}][price]"] = $"{Price}";
			Container[$"time_entries[{Index}][quantity]"] = Quantity.ToString();
			Container[$"time_entries[{Index}][user][id]"] = $"{User_ID}";
			Container[$"time_entries[{Index}][utbms_task][id]"] = $"{Utbms_Task_Id}";
		}

		public override void FromActivity(ActivityJson Activity)
		{
			base.FromActivity(Activity);

			// Runs after the base call, so Quantity ends up holding the hours value. Activity must
			// not be null here, unlike the null-conditional reads below.
			this.Quantity = Activity.Quantity_In_Hours;
			this.Activity_Description_Id = Activity.Activity_Description?.Id;
			this.FlatRate = Activity.Flat_Rate;
			// The task id is reached through the activity description, so a missing description or
			// task leaves it null, and ToDictionary then writes an empty string.
			this.Utbms_Task_Id = Activity.Activity_Description?.Utbms_Task?.Id;
		}
	}
}
