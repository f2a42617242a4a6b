// The column names of the trust accounting tables and the id postfixes of a matter's notes: their
// text is not in this repository, so each name gives its own.
namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;

internal static class Field
{
	public const string id = nameof(id);
	public const string rp_key = nameof(rp_key);
	public const string ref_code = nameof(ref_code);
	public const string description = nameof(description);
	public const string date_open = nameof(date_open);
	public const string date_close = nameof(date_close);
	public const string note_1 = nameof(note_1);
	public const string note_2 = nameof(note_2);
	public const string note_3 = nameof(note_3);
	public const string matter = nameof(matter);
	public const string User_ID = nameof(User_ID);
	public const string descr = nameof(descr);
	public const string bank = nameof(bank);
	public const string curr_bal = nameof(curr_bal);
	public const string empl = nameof(empl);
	public const string unused_1 = nameof(unused_1);
	public const string time_rate1_multiple = nameof(time_rate1_multiple);
	public const string unused2 = nameof(unused2);
}

partial record Matter
{
	/// <summary>
	/// The id postfixes of the matter's three note slots.
	/// </summary>
	internal static class Properties
	{
		public const string NoteId_1 = nameof(NoteId_1);
		public const string NoteId_2 = nameof(NoteId_2);
		public const string NoteId_3 = nameof(NoteId_3);
	}
}
