/*
 * Prints a console report on a simulated firm as a series of fixed-width tables, each preceded by
 * a blank line. Print runs the sections in a fixed order, and each one reads only the Firm it is
 * given. Most sections flatten the firm's matters into their time entries, tasks, ledgers or
 * documents, then group and total them. The start date is used only to fill in staff who have no
 * start date of their own.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class Report
{
	public static void Print(Firm firm, DateTime start)
	{
		PrintLocations(firm);
		PrintStaff(firm, start);
		PrintSources(firm);
		PrintReputation(firm);
		PrintMatterTypes(firm);
		PrintFields(firm);
		PrintAccounts(firm);
		PrintFolders(firm);
		PrintCategories(firm);
		PrintWork(firm);
	}

	/// <summary>
	/// Reports totals across all matters. The row labelled as written is the number of tasks not
	/// yet completed. Court filings counts matters that have a court case number, and canceled
	/// appointments counts absence events.
	/// </summary>
	static void PrintWork(Firm firm)
	{
		var communications = firm.Matters.SelectMany(x => x.Communications).ToList();
		var tasks = firm.Matters.SelectMany(x => x.Tasks).ToList();
		var completed = tasks.Count(x => x.IsCompleted);
		var notes = firm.Matters.Sum(x => x.Notes.Count);
		var matters = firm.Matters.Count(x => x.CourtCaseNumber != null);
		var breaks = firm.Events.Count(x => x.IsAbsence);
		Console.WriteLine();
		Console.WriteLine($"{"Notes",-26} {notes,9}");
		Console.WriteLine($"{"Court filings",-26} {matters,9}");
		Console.WriteLine($"{"Appointments canceled",-26} {breaks,9}");
		Console.WriteLine($"{"Communications",-26} {communications.Count,9}");
		Console.WriteLine($"{"Tasks as written",-26} {tasks.Count - completed,9}");
		Console.WriteLine($"{"Tasks completed",-26} {completed,9}");
	}

	static void PrintLocations(Firm firm)
	{
		Console.WriteLine();
		Console.WriteLine($"{"Location",-26} {"City",-22} {"Managing Attorney",-24} {"People",6}");
		foreach(var location in firm.Locations)
		{
			Console.WriteLine($"{location.Name,-26} {location.Address.City,-22} {location.ManagingAttorney.FullName,-24} {location.Headcount,6}");
		}
	}

	/// <summary>
	/// For each staff member this scans every time entry of every matter, so the work grows with
	/// staff count times entries. A staff member with no StartsOn is shown as joining on the
	/// simulation start date.
	/// </summary>
	static void PrintStaff(Firm firm, DateTime start)
	{
		Console.WriteLine();
		Console.WriteLine($"{"Staff",-22} {"Role",-16} {"Location",-22} {"Gender",-6} {"Born",-11} {"Joined",-11} {"Left",-11} {"Int",3} {"Cha",3} {"Wis",3} {"Dex",3} {"Con",3} {"Lvl",3} {"Rate",5} {"Salary",10} {"Version",9} {"Hours",9} {"Amount",12}  Specialties");
		foreach(var staff in firm.Staff)
		{
			var times = firm.Matters.SelectMany(x => x.TimeEntries).Where(x => x.Staff == staff).ToList();
			var specialties = string.Join(", ", staff.Specialties.Select(x => x.Name));
			Console.WriteLine($"{staff.FullName,-22} {staff.Role.Name,-16} {staff.Location.Name,-22} {staff.Gender,-6} {staff.BornOn,-11:MM/dd/yyyy} {staff.StartsOn ?? start,-11:MM/dd/yyyy} {staff.LeftOn,-11:MM/dd/yyyy} {staff.Intelligence,3} {staff.Charisma,3} {staff.Wisdom,3} {staff.Dexterity,3} {staff.Constitution,3} {staff.Level,3} {staff.HourlyRate,5:C} {staff.Salary,10:C} {Style(staff.WritingStyle),9} {times.Sum(x => x.Hours),9:0.00} {times.Sum(x => x.Amount),12:C}  {specialties}");
		}
	}

	/// <summary>
	/// Any writing style not listed here, including the default, shows as Plainspoken.
	/// </summary>
	static string Style(WritingStyle style) => style switch
	{
		WritingStyle.FormalSentences => "Bullheaded",
		WritingStyle.ShortSentences => "Technical",
		WritingStyle.ShortHand => "Encrypted",
		_ => "Plainspoken",
	};

	/// <summary>
	/// Matches the Stranger branch of SourceOf: the matter has no referrer and the client is not
	/// returning.
	/// </summary>
	static bool IsFromStranger(Matter matter) => matter.Intake.ReferredBy == null && !matter.Intake.IsReturning;

	static void PrintSources(Firm firm)
	{
		// A referral takes precedence, so a returning client who was also referred counts as
		// referred.
		static string SourceOf(Matter matter) => matter.Intake.ReferredBy == null ? matter.Intake.IsReturning ? "Returning client" : "Stranger" : "Referred by someone";
		Console.WriteLine();
		Console.WriteLine($"{"From",-26} {"Matters",9} {"Opened",8} {"Went well",10} {"As written",11}");
		// Sources are listed from most to fewest matters. Went well and As written count only
		// matters that have both an opened and a closed date. For example, 10 matters with 7
		// opened and 5 closed, 3 of which went well, print 10, 7, 3 and 2.
		foreach(var group in firm.Matters.GroupBy(SourceOf).OrderByDescending(x => x.Count()))
		{
			var closed = group.Where(x => x.OpenedOn != null && x.ClosedOn != null).ToList();
			Console.WriteLine($"{group.Key,-26} {group.Count(),9} {group.Count(x => x.OpenedOn != null),8} {closed.Count(x => x.WentWell),10} {closed.Count(x => !x.WentWell),11}");
		}
	}

	static void PrintReputation(Firm firm)
	{
		Console.WriteLine();
		Console.WriteLine($"{"Area of Law",-26} {"Opened",8} {"Went well",10} {"As written",11} {"Won",6} {"Reputation",10} {"Stranger",10} {"Strangers",9}");
		// Each practice area is listed once, in the order it first appears among the matter types.
		foreach(var area in firm.MatterTypes.Select(x => x.PracticeArea).Distinct())
		{
			var matters = firm.Matters.Where(x => x.PracticeArea == area).ToList();
			var closed = matters.Where(x => x.OpenedOn != null && x.ClosedOn != null).ToList();
			var well = closed.Count(x => x.WentWell);
			// Won is well divided by closed, or 0 when nothing has closed, so 3 of 4 shows 75%.
			// The last column uses integer division by the number of matter types in the area, so
			// 7 stranger matters across 2 types prints 3. The divisor is at least 1 because the
			// area was taken from those same types.
			Console.WriteLine($"{area.Name,-26} {matters.Count(x => x.OpenedOn != null),8} {well,10} {closed.Count - well,11} {(closed.Count > 0 ? (double) well / closed.Count : 0),6:0%} {firm.ReputationIn(area),10:N3} {matters.Count(IsFromStranger),10} {matters.Count(IsFromStranger) / firm.MatterTypes.Count(x => x.PracticeArea == area),9}");
		}
	}

	static void PrintMatterTypes(Firm firm)
	{
		Console.WriteLine();
		Console.WriteLine($"{"Matter Type",-26} {"Area of Law",-22} {"Matters",9} {"Intake",7} {"Open",6} {"Stopped",8} {"Declined",9} {"Closed",7} {"Withdrawn",10} {"Hours",10} {"Amount",13}");
		// Rows follow the order of firm.MatterTypes. A matter type with no matters produces no
		// row.
		foreach(var matters in firm.Matters.GroupBy(x => x.Intake.MatterType).OrderBy(x => firm.MatterTypes.IndexOf(x.Key)))
		{
			var times = matters.SelectMany(x => x.TimeEntries).ToList();
			// Counts only the matters in the current group that have the given status.
			int Count(MatterStatus status) => matters.Count(x => x.Status == status);
			Console.WriteLine($"{matters.Key.Name,-26} {matters.Key.PracticeArea.Name,-22} {matters.Count(),9} {Count(MatterStatus.Intake),7} {Count(MatterStatus.Open),6} {Count(MatterStatus.Stopped),8} {Count(MatterStatus.Declined),9} {Count(MatterStatus.Closed),7} {Count(MatterStatus.Withdrawn),10} {times.Sum(x => x.Hours),10:0.00} {times.Sum(x => x.Amount),13:C}");
		}
	}

	static void PrintFields(Firm firm)
	{
		var fields = firm.Matters.SelectMany(x => x.CustomFields).ToList();
		Console.WriteLine();
		Console.WriteLine($"{"Blank Name",-32} {"Matters",9}");
		// Field names are ranked by how many times they occur, with ties broken alphabetically.
		// The printed figure counts distinct matters, so a name used twice on one matter adds 1 to
		// the figure but 2 to the ranking.
		foreach(var group in fields.GroupBy(x => x.Name).OrderByDescending(x => x.Count()).ThenBy(x => x.Key))
		{
			Console.WriteLine($"{group.Key,-32} {group.Select(x => x.Matter).Distinct().Count(),9}");
		}
	}

	static void PrintAccounts(Firm firm)
	{
		var transactions = firm.Matters.SelectMany(x => x.Ledger.Transactions).ToList();
		var invoices = firm.Matters.SelectMany(x => x.UnpaidInvoices).ToList();
		// Only ledgers with a positive credit are counted.
		var credits = firm.Matters.Select(x => x.Ledger.Credit).Where(x => x > 0).ToList();
		// Only unbilled time with a positive amount, on hourly matters that have been opened, is
		// counted.
		var unbilled = firm.Matters.Where(x => x.OpenedOn != null && x.Intake.MatterType.Billing == FeeArrangement.Hourly).SelectMany(x => x.UnbilledTime).Where(x => x.Amount > 0).ToList();
		// Counts documents whose text is exactly this greeting.
		var handwritten = firm.Matters.SelectMany(x => x.RootFolder.AllDocuments()).Count(x => x.AsWritten == "To whom it may concern");
		// Selects withdrawn matters whose ledger still shows money owed.
		var stranded = firm.Matters.Where(x => x.Status == MatterStatus.Withdrawn && x.Ledger.Owed > 0).ToList();
		Console.WriteLine();
		Console.WriteLine($"{"Ledger",-26} {"Entries",9} {"Amount",13}");
		// Prints one row per transaction type in enum order, so a type with no entries still
		// prints 0 and a zero amount. The label is the enum name with s appended.
		foreach(var type in Enum.GetValues<TransactionType>())
		{
			var ofType = transactions.Where(x => x.Type == type).ToList();
			Console.WriteLine($"{type + "s",-26} {ofType.Count,9} {ofType.Sum(x => x.Amount),13:C}");
		}
		Console.WriteLine($"{"Invoices",-26} {invoices.Count,9} {invoices.Sum(x => x.AmountDue),13:C}");
		Console.WriteLine($"{"Credits",-26} {credits.Count,9} {credits.Sum(),13:C}");
		Console.WriteLine($"{"Time unbilled",-26} {unbilled.Count,9} {unbilled.Sum(x => x.Amount),13:C}");
		var expenses = firm.Matters.SelectMany(x => x.UnbilledExpenses).ToList();
		Console.WriteLine($"{"Expenses unbilled",-26} {expenses.Count,9} {expenses.Sum(x => x.Total),13:C}");
		Console.WriteLine($"{"Letters by hand",-26} {handwritten,9}");
		Console.WriteLine($"{"States left owing",-26} {stranded.Count,9} {stranded.Sum(x => x.Ledger.Owed),13:C}");
		Console.WriteLine($"{"Operating cash",-26} {"USD",9} {firm.Cash,13:C}");
		Console.WriteLine($"{"Client trust",-26} {"USD",9} {firm.Trust,13:C}");
		Console.WriteLine($"{"Pay schedule",-26} {PaySchedules.Describe(firm.PaySchedule)}");
		Console.WriteLine($"{"Malpractice claims",-26} {firm.MalpracticeClaims,9} {firm.MalpracticePaid,13:C}");
	}

	static void PrintFolders(Firm firm)
	{
		PrintDocuments(firm, "Folder", x => x.Folder.Path);
	}

	static void PrintCategories(Firm firm)
	{
		PrintDocuments(firm, "Category", x => x.Category.Name, false);
	}

	/// <summary>
	/// Groups documents created up to the clock's current time by the key that headingOf returns.
	/// When countCopies is false, documents that record a CopiedFrom source are left out, so the
	/// category table counts only originals while the folder table includes copies. The version
	/// count also ignores versions dated after now. First and Last are the earliest and latest
	/// creation dates of the files in each group.
	/// </summary>
	static void PrintDocuments(Firm firm, string heading, Func<DocumentFile, string> headingOf, bool countCopies = true)
	{
		var files = firm.Matters.SelectMany(x => x.RootFolder.AllDocuments()).Where(x => x.CreatedOn <= firm.Clock.Now && (countCopies || x.CopiedFrom == null)).ToList();
		Console.WriteLine();
		Console.WriteLine($"{heading,-48} {"Files",9} {"Versions",9}  {"First",-13}  {"Last",-13}");
		foreach(var group in files.GroupBy(headingOf).OrderByDescending(x => x.Count()))
		{
			var versions = group.SelectMany(x => x.Versions).Count(x => x.CreatedOn <= firm.Clock.Now);
			Console.WriteLine($"{group.Key,-48} {group.Count(),9} {versions,9}  {group.Min(x => x.CreatedOn),-13:MM/dd/yyyy}  {group.Max(x => x.CreatedOn),-13:MM/dd/yyyy}");
		}
	}
}
