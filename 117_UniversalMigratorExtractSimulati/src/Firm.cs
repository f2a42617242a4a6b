using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The law firm the game is about. Everything else is seeded against it.
/// </summary>
public class Firm : Company
{
	private long _openOrder;

	private List<MatterType>? _offered;
	private DateTime _offeredAt;
	private int _offeredVersion;

	private readonly PriorityQueue<CalendarEvent, DateTime> _inProgress = new();

	private readonly PriorityQueue<Matter, DateTime> _idleSteps = new();

	private readonly List<Matter> _dueMatters = [];

	/// <summary>
	/// The firm's contacts, grouped by the role they serve, so finding one
	/// to stand in for a lawyer is not a scan of every contact the firm
	/// has ever met.
	/// </summary>
	private Dictionary<PersonRole, List<Contact>>? _contactsByRole;

	/// <summary>
	/// The office each shared affiliation works out of, so a contact
	/// arriving at one lands at the same firm or agency the last one did.
	/// </summary>
	private readonly Dictionary<PersonRole, Workplace> _offices = [];

	/// <summary>
	/// The firm's employer identification number.
	/// </summary>
	public string Ein { get; private set; } = "";

	/// <summary>
	/// The firm's name.
	/// </summary>
	public required string Name { get; init; }

	/// <summary>
	/// Mints the reference numbers that go on client files and matter files.
	/// </summary>
	public MatterReferenceCodeGenerator ReferenceCodes { get; init; } = new ClientMatterReferenceCodeGenerator();

	/// <summary>
	/// The firm's email domain and mailbox pattern.
	/// </summary>
	public WorkEmailAddressGenerator? WorkEmails { get; private set; }

	public void ChooseWorkEmails() => WorkEmails = WorkEmailAddressGenerator.Choose(this, Dice);

	public void AssignEin() => Ein = EINGenerator.Generate(Dice);

	public required GameClock Clock { get; init; }

	public required Dice Dice { get; init; }

	/// <summary>
	/// How this firm puts reference codes on its clients. Chosen once.
	/// </summary>
	public ClientReferenceCodeGenerator? ClientReferenceCodes { get; private set; }

	public void ChooseClientReferenceCodes() => ClientReferenceCodes = ClientReferenceCodeGenerator.Choose(Dice);

	/// <summary>
	/// Every location the firm has, in the order they were opened.
	/// </summary>
	public List<Location> Locations { get; } = [];

	/// <summary>
	/// How often the firm pays its staff.
	/// </summary>
	public PaySchedule PaySchedule { get; private set; }

	public void ChoosePaySchedule() => PaySchedule = Dice.Pick(Enum.GetValues<PaySchedule>());

	/// <summary>
	/// The file extension the firm's logo was saved with.
	/// </summary>
	public string LogoExtension { get; private set; } = "";

	/// <summary>
	/// The firm's logo: a document in its own folder, drawn up by one of the
	/// firm's attorneys.
	/// </summary>
	public DocumentFile? Logo { get; private set; }

	public void ChooseLogo()
	{
		LogoExtension = Dice.Pick(FileExtensions.Image);

		// First throws when the firm has no attorney, so this runs only after staff are seated.
		Staff attorney = Staff.First(x => x.Role == StaffRoles.Attorney);

		CalendarEvent work = Schedule(Language.dma(), 1, [attorney], notBefore: null, matter: null);

		var folder = new DocumentFolder { Name = Language.dlz() };

		Logo = new DocumentFile
		{
			Name = Language.dmb(),
			Extension = LogoExtension,
			AsWritten = Language.dmb(),
			Folder = folder,
			Category = new DocumentCategory { Name = Language.dmc() },
			Original = new DocumentVersion { Author = attorney, Work = work },
		};

		folder.Documents.Add(Logo);
	}

	/// <summary>
	/// Only the staff who are still with the firm.
	/// </summary>
	public IEnumerable<Staff> CurrentStaff => Staff.Where(x => x.IsActive);

	/// <summary>
	/// Whether the firm staffs this area with an attorney who is actually there.
	/// </summary>
	public bool Offers(PracticeArea practiceArea) => Working(StaffRoles.Attorney).Any(x => x.Specialties.Contains(practiceArea));

	/// <summary>
	/// The matter types the firm can currently take on: every one whose
	/// practice area it has an attorney for, in the order the matter types
	/// are listed.
	///
	/// The game asks this every time a client walks in, and which attorneys
	/// are there cannot change inside the same in-game second, so the answer
	/// is kept for as long as they do not change.
	/// </summary>
	public List<MatterType> OfferedMatterTypes()
	{
		// The cached list is reused only while both the clock second and StaffVersion are
		// unchanged. Any change to who is working has to call StaffingChanged, or a stale list
		// comes back. Callers share this list, so they must not change it.
		if (_offered != null && _offeredAt == Clock.Now && _offeredVersion == StaffVersion)
		{
			return _offered;
		}

		_offered = MatterTypes.Where(x => Offers(x.PracticeArea)).ToList();
		_offeredAt = Clock.Now;
		_offeredVersion = StaffVersion;

		return _offered;
	}

	public int StaffVersion { get; private set; }

	public void StaffingChanged() => StaffVersion++;

	/// <summary>
	/// How many matters this firm is still working in each area.
	/// </summary>
	private readonly Dictionary<PracticeArea, int> _openByArea = new();

	public int OpenIn(PracticeArea area) => _openByArea.GetValueOrDefault(area);

	public void Track(Matter matter)
	{
		// OpenOrder only ever grows, so it gives a stable tie-break for matters due at the same
		// time.
		matter.OpenOrder = _openOrder++;
		Matters.Add(matter);
		OpenMatters.Add(matter);
		// The per-area count goes up here and down in Untrack. Untracking a matter twice would
		// count it down twice, and the count can go negative.
		_openByArea[matter.PracticeArea] = OpenIn(matter.PracticeArea) + 1;
		NoteIdleStep(matter);
	}

	public void Untrack(Matter matter)
	{
		OpenMatters.Remove(matter);
		_openByArea[matter.PracticeArea] = OpenIn(matter.PracticeArea) - 1;
		matter.ReleaseStaff();
	}

	public List<Matter> Matters { get; } = [];

	public List<Matter> OpenMatters { get; } = [];

	/// <summary>
	/// The matter types the game can offer.
	/// </summary>
	public List<MatterType> MatterTypes { get; init; } = [];

	/// <summary>
	/// Everyone outside the firm it has dealt with.
	/// </summary>
	public List<Contact> Contacts { get; init; } = [];

	/// <summary>
	/// The next number each (year, court) pair is owed, so two hearings
	/// set in the same court in the same year never share one.
	/// </summary>
	private readonly Dictionary<(int Year, string Court), int> _courtNumbers = new();

	/// <summary>
	/// The calendar every event the firm books outside a matter ends up on.
	/// </summary>
	public List<CalendarEvent> Events { get; } = [];

	public decimal Cash { get; set; } = 250000;

	/// <summary>
	/// The share of a two-week window somebody has to be booked for to count
	/// as overbooked.
	/// </summary>
	public double OverbookedAt { get; init; } = 0.8;

	/// <summary>
	/// The firm's IOLTA trust account: money a client has deposited before
	/// the fee has been earned, which the firm may not touch until it is.
	/// Unrelated to <see cref="Cash"/>, which is the operating account.
	/// </summary>
	public decimal Trust { get; set; }

	/// <summary>
	/// How many malpractice claims the firm has paid out on, across every
	/// matter, ever.
	/// </summary>
	public int MalpracticeClaims { get; set; }

	public decimal MalpracticePaid { get; set; }

	public void Collect(decimal amount) => Cash += amount;

	public void Spend(decimal amount) => Cash -= amount;

	/// <summary>
	/// The annual salary a role is paid: attorneys and paralegals from their
	/// billable hourly rate, receptionists and everyone else a flat amount.
	/// </summary>
	public static decimal AnnualSalaryFor(PersonRole role, decimal billableHourly)
	{
		if (role == StaffRoles.Attorney)
		{
			// The yearly salary is 30 times the hourly rate for attorneys and 40 times for
			// paralegals, each times 12. At 100 an hour that is 36,000 and 48,000.
			return billableHourly * 30 * 12;
		}

		if (role == StaffRoles.Paralegal)
		{
			return billableHourly * 40 * 12;
		}

		return role == StaffRoles.Receptionist ? 42_000 : 54_000;
	}

	/// <summary>
	/// What the firm spends in a month: rent for each location (at least
	/// one), a per-head cost for everyone on staff, and a further cost for
	/// every attorney.
	/// </summary>
	public decimal MonthlyOverhead()
	{
		List<Staff> staff = CurrentStaff.ToList();

		// Rent counts at least one location, even before any office is open. With 1 office and 10
		// staff including 3 attorneys, the month costs 2,500 + 4,000 + 2,400 = 8,900.
		decimal rent = 2500m * Math.Max(1, Locations.Count) + 400m * staff.Count;

		decimal attorneys = 800m * staff.Count(x => x.Role == StaffRoles.Attorney);

		return rent + attorneys;
	}

	/// <summary>
	/// Whether someone is, or has been, the client on another matter the firm
	/// has opened whose confidences are still held: matched by the client
	/// itself or by name. <paramref name="except"/> is the matter being taken
	/// on right now, and matters for that matter's own client do not count.
	/// </summary>
	public bool Represents(Person person, Matter except) =>
		Matters.Any(other => other != except &&
			other.OpenedOn != null &&
			ConfidencesLast(other) &&
			other.Client != except.Client &&
			(other.Client == person || other.Client.FullName == person.FullName));

	/// <summary>
	/// Whether a matter is still inside the three-year window its confidences
	/// are held for after the representation ends. A matter still under way
	/// has no closing date to count from, and stays covered.
	/// </summary>
	private bool ConfidencesLast(Matter matter) =>
		matter.ClosedOn == null || matter.ClosedOn.Value.AddYears(3) > Clock.Now;

	/// <summary>
	/// Whether somebody's schedule is heavy enough that worrying about it makes
	/// sense: booked solid for the next two weeks.
	/// </summary>
	public bool IsOverbooked(Person person) => person.Calendar.Load(Clock.Now, Clock.Now.AddDays(14)) >= OverbookedAt;

	/// <summary>
	/// Whether somebody is going to be too busy to take on another client:
	/// fully booked two months out.
	/// </summary>
	public bool BookedBeyondTwoMonths(Person person)
	{
		DateTime start = Clock.Now.AddMonths(2);

		// This check uses a strict greater-than, while IsOverbooked uses >=, so a load exactly at
		// OverbookedAt still accepts new cases.
		return person.Calendar.Load(start, start.AddDays(14)) > OverbookedAt;
	}

	/// <summary>
	/// Whether the firm can take on a matter of this type at all: no required
	/// staff position is out of bandwidth. An unfilled optional position never
	/// blocks.
	/// </summary>
	public bool CanTake(MatterType type)
	{
		foreach (PersonRole role in type.RequiredStaffRoles)
		{
			if (!AcceptingNewCases(role).Any())
			{
				return false;
			}
		}

		foreach (PersonRole role in type.OptionalStaffRoles)
		{
			// An optional role with nobody working never blocks. It blocks only when people hold
			// it and every one of them is booked two months out.
			if (Working(role).Any() && !AcceptingNewCases(role).Any())
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Everyone the firm employs on this role who is still with the firm and
	/// has started by now.
	/// </summary>
	public IEnumerable<Staff> Working(PersonRole role) =>
		CurrentStaff.Where(x => x.Role == role && x.HasStarted(Clock.Now));

	public IEnumerable<Staff> AcceptingNewCases(PersonRole role) =>
		Working(role).Where(x => !BookedBeyondTwoMonths(x));

	public Dictionary<PracticeArea, double> Reputation { get; } = [];

	/// <summary>
	/// How good the firm's standing is in an area, from nothing at all up
	/// to everything. A firm starts in an area with its standing half built.
	/// </summary>
	public double ReputationIn(PracticeArea practiceArea)
	{
		return Reputation.GetValueOrDefault(practiceArea, 0.5);
	}

	/// <summary>
	/// Folds one case's result into the firm's standing in its area, so
	/// repeated wins and losses move it instead of the last one simply
	/// stamping over every one before it.
	/// </summary>
	public void Remember(Matter engagement)
	{
		double current = ReputationIn(engagement.PracticeArea);
		double target = engagement.Impression;

		// Moves one fiftieth of the gap toward the target. From 0.5 with an impression of 1.0, one
		// win gives 0.51.
		Reputation[engagement.PracticeArea] = current + (target - current) / 50;
	}

	/// <summary>
	/// Moves the firm's standing in an area toward nothing at all, one step
	/// for every client who heard about what went wrong.
	/// </summary>
	public void Tarnish(PracticeArea area, int clients)
	{
		for (int i = 0; i < clients; i++)
		{
			double current = ReputationIn(area);

			// Each client takes away one fiftieth of what is left, so 5 clients take 0.5 down to
			// about 0.452, and the value never goes below zero.
			Reputation[area] = current + (0 - current) / 50;
		}
	}

	/// <summary>
	/// Answers a malpractice claim arising from a matter: an attorney other
	/// than the one who handled it, if there is one, reviews the claim once
	/// the given work is done, and the claim is settled after that.
	/// </summary>
	public void Defend(Matter source, CalendarEvent after)
	{
		Person? missed = source.RoleAssignments.GetValueOrDefault(StaffRoles.Attorney);

		// Sorting on x == missed puts false first, so another attorney is chosen whenever one is
		// working. First() throws when no attorney is working at all.
		Staff lawyer = Working(StaffRoles.Attorney)
			.OrderBy(x => x == missed)
			.ThenBy(x => x.OpenFiles)
			.First();

		CalendarEvent review = Schedule(Language.chj() + source.Client.FullName + Language.dmd(), 8, [lawyer],
			notBefore: after.TillDate);

		// The claim is settled only when the review's work finishes, so its outcome uses the dice
		// at that moment.
		review.WhenDone = () => ResolveClaim(source, lawyer, review);
	}

	/// <summary>
	/// Settles a claim once it has been reviewed: a well-defended claim pays
	/// out a smaller share of what the matter type typically recovers. The
	/// payment is booked for the billing manager, or the lawyer when there is
	/// none, and costs the firm its money and its standing in the area.
	/// </summary>
	private void ResolveClaim(Matter source, Person lawyer, CalendarEvent review)
	{
		PracticeArea area = source.PracticeArea;
		decimal recovery = source.Intake.MatterType.TypicalRecovery;

		bool defended = Dice.Check(lawyer.Intelligence, 12, lawyer.Proficiency(area));

		// A defended claim pays 15 to 25 percent of the typical recovery, and an undefended one 45
		// to 70 percent. On 100,000 that is 15,000 to 25,000 against 45,000 to 70,000.
		decimal share = defended
			? 0.15m + 0.10m * (decimal)Dice.NextDouble()
			: 0.45m + 0.25m * (decimal)Dice.NextDouble();

		decimal paid = decimal.Round(recovery * share, 2);

		Person payer = Working(StaffRoles.Billing_Manager).FirstOrDefault() ?? lawyer;

		string name = Language.dme() + paid.ToString(Language.apx()) + Language.dmf() + source.Client.FullName +
		              Language.dmd();

		CalendarEvent payment = Schedule(name, 2, [payer], notBefore: review.TillDate);

		source.Tag(Language.dmg(), defended ? Language.dmi() : Language.dmh(), payment);

		// Money, the claim count and reputation change only when the payment event completes, not
		// when it is scheduled.
		payment.WhenDone = () =>
		{
			Spend(paid);
			MalpracticeClaims++;
			MalpracticePaid += paid;
			Tarnish(area, 5);
		};
	}

	/// <summary>
	/// Puts an attorney on a new matter. Half the time, when somebody who
	/// knows the area is taking cases, one of them is asked: they become the
	/// originating attorney, and hand the work to a less loaded colleague if
	/// they are overbooked. Otherwise whoever has the least going on takes it.
	/// </summary>
	public void PlaceAttorney(Matter matter)
	{
		PracticeArea area = matter.PracticeArea;

		List<Staff> accepting = AcceptingNewCases(StaffRoles.Attorney).Where(x => x.Specialties.Contains(area))
			.ToList();

		// Roll(2) != 1 sends half the matters to the general pick even when specialists are free.
		// With no specialist free, every matter goes there, and the attorney given can be null.
		if (accepting.Count == 0 || Dice.Roll(2) != 1)
		{
			matter.Give(StaffRoles.Attorney, StaffForNewCase(StaffRoles.Attorney, area));

			return;
		}

		Staff asked = Dice.Pick(accepting);

		matter.OriginatingAttorney = asked;

		Staff? colleague = ColleagueFor(asked, area);

		matter.Give(StaffRoles.Attorney, colleague ?? asked);
	}

	/// <summary>
	/// Somebody an overbooked attorney hands new work to, if they think to:
	/// never the attorney being asked, and only somebody genuinely under less
	/// load than them. The least loaded is preferred, then whoever works in
	/// the area, then whoever has the fewest open files.
	/// </summary>
	private Staff? ColleagueFor(Staff asked, PracticeArea area)
	{
		if (!IsOverbooked(asked) || !Dice.Check(asked.Wisdom, 10, 0))
		{
			return null;
		}

		DateTime from = Clock.Now;
		DateTime till = from.AddDays(14);
		double load = asked.Calendar.Load(from, till);

		// The colleague must carry strictly less load than the one asked, so two equally loaded
		// attorneys never hand work to each other.
		return AcceptingNewCases(StaffRoles.Attorney)
			.Where(x => x != asked && x.Calendar.Load(from, till) < load)
			.OrderBy(x => x.Calendar.Load(from, till))
			.ThenByDescending(x => x.Specialties.Contains(area))
			.ThenBy(x => x.OpenFiles)
			.FirstOrDefault();
	}

	/// <summary>
	/// Whoever takes on a new matter: among those accepting new cases, somebody
	/// who is not overbooked ahead of somebody who is, then somebody who knows
	/// the area, then whoever has the fewest open files. Nobody when nobody is
	/// accepting new cases.
	/// </summary>
	public Staff? StaffForNewCase(PersonRole role, PracticeArea practiceArea)
	{
		List<Staff> candidates = AcceptingNewCases(role).ToList();

		if (candidates.Count == 0)
		{
			return null;
		}

		DateTime horizon = Clock.Now.AddDays(14);

		// OrderBy puts false first, so people under the overbooked line come before those at or
		// above it.
		return candidates.OrderBy(x => x.Calendar.Load(Clock.Now, horizon) >= OverbookedAt)
			.ThenByDescending(x => x.Specialties.Contains(practiceArea))
			.ThenBy(x => x.OpenFiles)
			.First();
	}

	/// <summary>
	/// Somebody the firm employs for this role, if it has any; failing that a
	/// contact the firm has dealt with for it, or a new one.
	/// </summary>
	public Person PersonFor(PersonRole role, PracticeArea practiceArea)
	{
		List<Staff> working = Working(role).ToList();

		if (working.Count > 0)
		{
			DateTime horizon = Clock.Now.AddDays(14);

			return working.OrderBy(x => x.Calendar.Load(Clock.Now, horizon) >= OverbookedAt)
				.ThenByDescending(x => x.Specialties.Contains(practiceArea))
				.ThenBy(x => x.OpenFiles)
				.First();
		}

		var contacts = ContactsIn(role);

		if (contacts.Count > 0)
		{
			return Dice.Pick(contacts);
		}

		return NewContact(role);
	}

	/// <summary>
	/// The office a contact of this role works at, opening it on the first one
	/// met: every contact of a shared role takes the same one. Every other
	/// role keeps its contact's own.
	/// </summary>
	private Workplace WorkplaceFor(Contact contact)
	{
		string? shared = WorkplaceNames.Shared(contact.Role);

		if (shared == null)
		{
			return OpenWorkplace(WorkplaceNames.Own(contact));
		}

		// Only the first contact of a shared role opens an office; every later one is handed that
		// same Workplace instance.
		if (_offices.TryGetValue(contact.Role, out Workplace? office))
		{
			return office;
		}

		Workplace opened = OpenWorkplace(shared);
		_offices[contact.Role] = opened;

		return opened;
	}

	/// <summary>
	/// A workplace with its own address, phone number, and mail address.
	/// </summary>
	private Workplace OpenWorkplace(string name)
	{
		var workplace = new Workplace { Name = name };

		workplace.Address = PostalAddressGenerator.Create(Dice, PlaceKind.Business);
		workplace.Address.Owner = workplace;

		workplace.Phone = PhoneNumberGenerator.Create(Dice, PhoneKind.Business);
		workplace.Phone.Owner = workplace;

		workplace.Mail = WorkEmailAddressGenerator.Choose(workplace, Dice);

		return workplace;
	}

	/// <summary>
	/// Every contact they have dealt with for the role, grouped once: the
	/// stage opens and closes open items all day, and rescanning the whole
	/// contact list for one role each time is quadratic in the cases played.
	/// </summary>
	private List<Contact> ContactsIn(PersonRole role)
	{
		// Built once from Contacts on first use. Contacts added afterwards, including those made
		// by NewContact, are not in these groups, so PersonFor keeps picking from the first set or
		// making new ones.
		_contactsByRole ??= Contacts
			.GroupBy(x => x.Role)
			.ToDictionary(x => x.Key, x => x.ToList());

		return _contactsByRole.GetValueOrDefault(role) ?? [];
	}

	/// <summary>
	/// Puts work on the firm's calendar, under the scenario's wording for its
	/// name, with the people who have to be there and the people who just
	/// need to be able to be.
	/// </summary>
	public CalendarEvent Schedule(string name, int tenths, List<Person> required,
		List<Person>? optional = null,
		DateTime? notBefore = null, Matter? matter = null)
	{
		return Schedule(ScenarioText.WorkVariant(name), name, tenths, required, optional, notBefore, matter);
	}

	public CalendarEvent Schedule(TextVariant2 wording, string name, int tenths,
		List<Person> required,
		List<Person>? optional = null,
		DateTime? notBefore = null, Matter? matter = null)
	{
		// required must hold at least one person: the first one's writing style sets the event's
		// wording, and an empty list throws here.
		Person first = required[0];
		var work = new CalendarEvent
		{
			Name = ScenarioText.Line(wording, first.WritingStyle, Dice, name),
			Wording = wording,
			// What the scenario wrote, which the extract's matching finds when a
			// real bar writes the same step the script carries a variant behind.
			AsWritten = name,
			// Always a round number of tenths: GameClock.Interval is all
			// that ever goes into one.
			Duration = GameClock.Interval * tenths,
			RequiredPeople = required,
			OptionalPeople = optional != null && optional.Count > 0 ? optional.ToList() : [],
			Matter = matter,
		};

		Scheduler.Schedule(work, Clock, notBefore);
		(matter?.Events ?? Events).Add(work);
		matter?.WorkBooked();

		// Keyed by the end time the scheduler just set; Reschedule adds a newer entry whenever
		// that time moves.
		_inProgress.Enqueue(work, work.TillDate);

		return work;
	}

	/// <summary>
	/// A day a person is out: their whole working day, booked from the given
	/// morning.
	/// </summary>
	public CalendarEvent ScheduleAbsence(string name, Staff person, DateTime morning)
	{
		// One whole working day in clock intervals. For example, a 9:00 to 17:00 calendar with a
		// 6-minute interval gives 80 tenths.
		int tenths = (int)((person.Calendar.TillTime - person.Calendar.FromTime) / GameClock.Interval);

		CalendarEvent absence = Schedule(name, tenths, [person], notBefore: morning);
		absence.IsAbsence = true;

		return absence;
	}

	/// <summary>
	/// The next number a matter's court and year are owed, so two cases in the
	/// same court and year never share one.
	/// </summary>
	public string NextCourtNumber(Matter matter)
	{
		int year = Clock.Now.Year;
		string court = CourtKind(matter.PracticeArea);

		var key = (year, court);
		// Numbers start at 1 for each (year, court) pair and go up by one each time. Family cases
		// in 2030 get 01, 02 and so on, and the count starts again the next year.
		int number = _courtNumbers.GetValueOrDefault(key) + 1;
		_courtNumbers[key] = number;

		// With :00 the number is padded to two digits; 100 and above print in full.
		return $"{year}-{court}-{number:00}";
	}

	/// <summary>
	/// The kind of court each practice area's matters are heard in. Any other
	/// practice area is heard in a general civil court.
	/// </summary>
	private static string CourtKind(PracticeArea area)
	{
		if (area == PracticeAreas.Family_Law)
		{
			return Language.dmo();
		}
		else if (area == PracticeAreas.Criminal_Defense)
		{
			return Language.dmn();
		}
		else if (area == PracticeAreas.Bankruptcy)
		{
			return Language.dmm();
		}
		else if (area == PracticeAreas.Immigration)
		{
			return Language.dml();
		}
		else if (area == PracticeAreas.Estate_Planning)
		{
			return Language.dmk();
		}
		else
		{
			return Language.dmj();
		}
	}

	/// <summary>
	/// Moves a piece of work off its appointments and back through the
	/// scheduler, starting no earlier than the given date. The work itself
	/// keeps its identity, so a matter can wait on it again.
	/// </summary>
	public void Reschedule(CalendarEvent work, DateTime notBefore)
	{
		DateTime was = work.TillDate;

		// Appointments are taken off each person's calendar before the work goes back through the
		// scheduler, so it is never booked twice.
		foreach (CalendarAppointment stale in work.Appointments)
		{
			stale.Person.Calendar.Remove(stale);
		}

		work.Appointments.Clear();

		Scheduler.Schedule(work, Clock, notBefore);

		// A reschedule that lands on the same end time keeps its existing queue entry valid, so
		// enqueueing again would yield the same work twice from TakeFinishedWork.
		if (work.TillDate != was)
		{
			_inProgress.Enqueue(work, work.TillDate);
		}
	}

	public DateTime NextWorkEnds()
	{
		// Entries whose TillDate no longer matches their queued time were superseded by a
		// reschedule; they are dropped here so the answer is the earliest real end, or
		// DateTime.MaxValue when nothing is in progress.
		while (_inProgress.TryPeek(out CalendarEvent? work, out DateTime due))
		{
			// Moved past its time by a reschedule: the newer entry carries
			// the real end and the work has not finished yet.
			if (work.TillDate != due)
			{
				_inProgress.Dequeue();

				continue;
			}

			return due;
		}

		return DateTime.MaxValue;
	}

	/// <summary>
	/// Files the matter by when it will next need the firm, which is why the
	/// queue never needs reordering: a matter that is not owed anything is
	/// not queued at all rather than sorted to its end. It waits until
	/// somebody hands it something to do, which is the only way it gets
	/// back in.
	/// </summary>
	public void NoteIdleStep(Matter matter)
	{
		DateTime due = matter.IdleStepAt();

		// A matter already queued for this exact time is not queued again, which keeps duplicate
		// entries out of the queue.
		if (matter.QueuedIdleStep == due)
		{
			return;
		}

		// Set even when due is DateTime.MaxValue, so any older entry for this matter no longer
		// matches and is skipped as stale.
		matter.QueuedIdleStep = due;

		if (due != DateTime.MaxValue)
		{
			_idleSteps.Enqueue(matter, due);
		}
		// A matter that owes nothing for now may still have an entry queued for
		// its old turn. That entry no longer matches QueuedIdleStep, so leaving
		// it where it is costs nothing: it is dropped when it would otherwise
		// stop the peek.
	}

	/// <summary>
	/// When any matter is next owed a step alone, or
	/// <see cref="DateTime.MaxValue"/> when none is.
	/// </summary>
	public DateTime NextMatterStep()
	{
		// An entry that no longer matches its matter's queued turn is stale:
		// it goes rather than being believed, which keeps it from stopping the
		// peek at a time nothing is due.
		//
		// Clamped to now, for a real entry whose time is already in the past:
		// left as it is, this method would answer a time before the clock got
		// to it.
		DateTime now = Clock.Now;

		while (_idleSteps.TryPeek(out Matter? matter, out DateTime at))
		{
			if (matter.QueuedIdleStep != at)
			{
				_idleSteps.Dequeue();

				continue;
			}

			if (at <= now)
			{
				return now;
			}

			return at;
		}

		// Nothing queued, as when the firm is spinning up before any matter
		// exists.
		return DateTime.MaxValue;
	}

	/// <summary>
	/// Every matter whose turn has come by <paramref name="now"/>, taken out
	/// of the queue: the caller steps them, and a matter that owes nothing
	/// comes back through <see cref="NoteIdleStep"/> at some later time or
	/// stays out. Handed back in the order the matters were opened.
	///
	/// The list is the firm's, rebuilt in place every call.
	/// </summary>
	public List<Matter> TakeIdleMatters(DateTime now)
	{
		_dueMatters.Clear();

		while (_idleSteps.TryPeek(out Matter? matter, out DateTime at))
		{
			// An entry that no longer matches its matter's queued turn is
			// stale: nothing is owed for it.
			if (matter.QueuedIdleStep != at)
			{
				_idleSteps.Dequeue();

				continue;
			}

			if (at > now)
			{
				break;
			}

			_idleSteps.Dequeue();
			// Out of the queue until somebody hands it something to do.
			matter.QueuedIdleStep = null;
			_dueMatters.Add(matter);
		}

		// The queue is in idle-time order; matters due at the same moment are
		// handed back in the order they were opened.
		_dueMatters.Sort((a, b) => a.OpenOrder.CompareTo(b.OpenOrder));

		return _dueMatters;
	}

	/// <summary>
	/// The earliest day somebody hired is still set to start, or
	/// <see cref="DateTime.MaxValue"/> when nobody is waiting to start.
	/// </summary>
	public DateTime NextHireStarts()
	{
		DateTime next = DateTime.MaxValue;

		foreach (Staff person in Staff)
		{
			// Only future start dates count; anyone who has started, or has no start date, is
			// ignored.
			if (person.StartsOn is { } starts && starts > Clock.Now && starts < next)
			{
				next = starts;
			}
		}

		return next;
	}

	public IEnumerable<CalendarEvent> TakeFinishedWork()
	{
		// Stops at the first entry not yet due. Each due entry is dequeued either way, but only
		// one whose TillDate still matches is yielded, so work moved by a reschedule comes back
		// once, through its newer entry.
		while (_inProgress.TryPeek(out CalendarEvent? work, out DateTime due) && due <= Clock.Now)
		{
			_inProgress.Dequeue();

			if (work.TillDate == due)
			{
				yield return work;
			}
		}
	}

	public List<Staff> Staff { get; init; } = [];

	/// <summary>
	/// Hires someone at the prevailing rate for their role, so a paralegal or
	/// office employee isn't paid what a first-year attorney gets.
	/// </summary>
	public Staff NewStaff(PersonRole role, List<PracticeArea> specialties, decimal? hourlyRate = null)
	{
		var person = new Staff { Role = role, Specialties = specialties };
		person.Appear(Dice, Clock.Now);
		person.HourlyRate = hourlyRate ?? HourlyRates.For(Dice, role, specialties);
		person.Salary = AnnualSalaryFor(role, person.HourlyRate);
		person.AssignWorkEmail(WorkEmails);

		if (role == StaffRoles.Attorney)
		{
			person.AssignBarNumber(Dice);
		}

		return person;
	}

	public Client NewClient()
	{
		var client = new Client();
		client.Appear(Dice, Clock.Now);
		// ChooseClientReferenceCodes must run before this, or the call hits null.
		client.AssignReferenceCode(ClientReferenceCodes.GenerateFor(client));

		return client;
	}

	/// <summary>
	/// An outside person of a role the firm deals with, with their own place
	/// of work when their role keeps an office.
	/// </summary>
	public Contact NewContact(PersonRole role)
	{
		var contact = new Contact { Role = role };
		contact.Appear(Dice, Clock.Now);

		if (WorkplaceNames.KeepsAnOffice(role))
		{
			contact.TakeOffice(WorkplaceFor(contact), Dice, WorkplaceNames.IsLawyer(role));
		}

		return contact;
	}

	/// <summary>
	/// Seats the people who open the firm: somewhere between 4 and 50 heads,
	/// a few billing managers and receptionists, at least a fifth of the rest
	/// attorneys and the remainder paralegals, all at one office with one of
	/// its attorneys managing it.
	/// </summary>
	public void SeatOpeningStaff()
	{
		// Seats the opening staff only once; any existing staff leaves the firm as it is.
		if (Staff.Count > 0)
		{
			return;
		}

		// Total staff ranges from 4 to 50.
		int total = 4 + Dice.Next(47);

		// At least one; at 50 heads the floor is 5, so each of these roles gets 1 to 5 people.
		int floor = Math.Max(1, total / 10);
		int billingManagers = 1 + Dice.Next(floor);
		int receptionists = 1 + Dice.Next(floor);

		int rest = total - billingManagers - receptionists;

		// A ceiling-style division: rest 7 gives at least 2 attorneys. Next(rest -
		// fewestAttorneys) stays below its bound, so at least one paralegal remains whenever rest
		// is above the floor.
		int fewestAttorneys = (rest + 4) / 5;
		int attorneys = fewestAttorneys + Dice.Next(rest - fewestAttorneys);
		int paralegals = rest - attorneys;

		var practiced = new List<PracticeArea>();

		for (int i = 0; i < attorneys; i++)
		{
			List<PracticeArea> own = Specialties(practiced);
			practiced.AddRange(own);
			Staff.Add(NewStaff(StaffRoles.Attorney, own));
		}

		for (int i = 0; i < paralegals; i++)
		{
			Staff.Add(NewStaff(StaffRoles.Paralegal, []));
		}

		for (int i = 0; i < receptionists; i++)
		{
			Staff.Add(NewStaff(StaffRoles.Receptionist, []));
		}

		for (int i = 0; i < billingManagers; i++)
		{
			Staff.Add(NewStaff(StaffRoles.Billing_Manager, []));
		}

		Location office = OpenLocation();

		foreach (Staff person in Staff)
		{
			Place(person, office);
		}

		// The opening mix always has at least one attorney, so there is someone to pick as
		// managing attorney.
		office.ManagingAttorney = Dice.Pick(office.People.Where(x => x.Role == StaffRoles.Attorney).ToList());
	}

	/// <summary>
	/// The practice areas a new attorney knows: the first attorney picks up
	/// to three at random; everyone after shares one area somebody already
	/// practices and adds others up to a random count of at most three.
	/// </summary>
	private List<PracticeArea> Specialties(List<PracticeArea> practiced)
	{
		if (practiced.Count == 0)
		{
			return Dice.PickSome(PracticeAreas.All, Dice.Roll(3));
		}

		int wanted = Dice.Roll(3);

		// A later attorney always shares one practiced area. Roll(3) may ask for only one area, so
		// the shared area can be all they know.
		var chosen = new List<PracticeArea> { Dice.Pick(practiced.Distinct().ToList()) };

		List<PracticeArea> others = PracticeAreas.All.Where(x => !chosen.Contains(x)).ToList();

		while (chosen.Count < wanted && others.Count > 0)
		{
			PracticeArea area = Dice.Pick(others);
			others.Remove(area);
			chosen.Add(area);
		}

		return chosen;
	}

	/// <summary>
	/// Opens a new office with its own address and phone number.
	/// </summary>
	public Location OpenLocation()
	{
		PostalAddress address = PostalAddressGenerator.Create(Dice, PlaceKind.Business);

		var location = new Location
		{
			Firm = this,
			Name = OfficeName(address.City),
			Address = address,
		};

		address.Owner = location;
		location.Phone = PhoneNumberGenerator.Create(Dice, PhoneKind.Business);
		location.Phone.Owner = location;

		Locations.Add(location);

		return location;
	}

	/// <summary>
	/// Each office is named for its city, numbered when the firm already has
	/// an office of that name.
	/// </summary>
	private string OfficeName(string city)
	{
		string stem = city + Language.dmp();

		// Counts offices already named for this city. A second office in the same city is numbered
		// 2, a third 3.
		int taken = Locations.Count(x => x.Name == stem || x.Name.StartsWith(stem + Language.aqj(), StringComparison.Ordinal));

		return taken == 0 ? stem : $"{stem}{Language.aqj()}{taken + 1}";
	}

	/// <summary>
	/// Moves someone to a place, whether they were hired there or moved
	/// from another.
	/// </summary>
	public void Place(Staff person, Location location)
	{
		// Placing someone where they already are does nothing, so they are never added to People
		// twice.
		if (person.Location == location)
		{
			return;
		}

		person.Location?.People.Remove(person);
		person.Location = location;
		location.People.Add(person);
	}

	/// <summary>
	/// The place a new hire is seated at: whichever one has the fewest of
	/// their own role already, then the fewest people, then by name.
	/// </summary>
	public Location LocationFor(PersonRole role)
	{
		return Locations.OrderBy(x => x.Count(role)).ThenBy(x => x.Headcount).ThenBy(x => x.Name).First();
	}

	/// <summary>
	/// The staff to move out of an office: for each required role with more
	/// than one active person there, about half of the others, never the
	/// managing attorney, taking those who have not started yet first, then
	/// those with the fewest open files, then by name.
	/// </summary>
	public List<Staff> StaffMoving(Location from)
	{
		var chosen = new List<Staff>();

		foreach (PersonRole role in StaffRoles.Required)
		{
			List<Staff> working = from.People.Where(x => x.IsActive && x.Role == role).ToList();

			// One person per role always stays. With 5 working, countable is 4 and 2 move; with 2
			// working, 1 moves.
			int countable = working.Count - 1;

			if (countable >= 1)
			{
				int half = Math.Max(1, countable / 2);

				chosen.AddRange(working
					.Where(x => x != from.ManagingAttorney)
					.OrderBy(x => x.HasStarted(Clock.Now) ? 1 : 0)
					.ThenBy(x => x.OpenFiles)
					.ThenBy(x => x.FullName)
					.Take(half));
			}
		}

		return chosen;
	}
}
