/*
 * Turns one expense entry into form-style keys indexed by position for a bill request.
 * FromActivity first fills the shared activity fields through the base class and then copies the
 * expense code id from the activity record. ToDictionary then writes those values into the
 * caller's container.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Inject.Clio
{
	public class CreateBillCommandExpenseEntryInfo : CreateBillCommandActivityInfo
	{
		public string User_Name { get; set; }
		public long? Utbms_Expense_Id { get; set; }

		/// <summary>
		/// Writes nine keys under expense_entries[Index] and overwrites any keys already there. A
		/// null Date or Note is stored as null, and a null interpolated number becomes an empty
		/// string; with Index 2, for example, the first key is expense_entries[2][date].
		/// </summary>
		public void ToDictionary(IDictionary<string, string> Container, int Index)
		{
			Container[$"expense_entries[{Index}][date]"] = Date?.ToString("yyyy-MM-dd");
			Container[$"expense_entries[{Index}][id]"] = $"{Id}";
			Container[$"expense_entries[{Index}][note]"] = Note;
			Container[$"expense_entries[{Index}][price]"] = $"{Price}";
			Container[$"expense_entries[{Index}][quantity]"] = Quantity.ToString();
			Container[$"expense_entries[{Index}][user][id]"] = $"{User_ID}";
			Container[$"expense_entries[{Index}][user][name]"] = User_Name;
			Container[$"expense_entries[{Index}][utbms_expense][id]"] = $"{Utbms_Expense_Id}";
			Container[$"expense_entries[{Index}][utbms_expense][name]"] = Utbms_Name;
		}

		public override void FromActivity(ActivityJson Activity)
		{
			base.FromActivity(Activity);

			this.Utbms_Expense_Id = Activity?.Utbms_Expense?.Id;
		}

		/// <summary>
		/// Sent as the utbms_expense name. It keeps this default unless a caller sets it, because
		/// FromActivity never assigns it.
		/// </summary>
		public string Utbms_Name { get; set; } = "L110";
	}
}
