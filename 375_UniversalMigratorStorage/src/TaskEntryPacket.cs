/*
 * Holds a task with due and completion dates, a subject, a rich description, a priority defaulting
 * to Normal, durations, a stage and a private flag.
 */
namespace UniversalMigrator.Storage;

public class TaskEntryPacket
	: Packet
	, ISubject
	, IDescription
{
	public DateMember Due { get; set; } = new();
	public AuditDateMember Completed { get; set; } = new();
	public string Subject { get; set; } = string.Empty;
	public TextMember Description { get; set; } = new();
	public TaskEntryPacketPriority Priority { get; set; } = TaskEntryPacketPriority.Normal;
	public DurationMember Duration { get; set; } = new();
	public TaskEntryPacketStage Stage { get; set; }
	public bool IsPrivate { get; set; }

	/// <summary>
	/// Reading falls back to text derived from the HTML when Text is blank. Writing sets only Text
	/// and leaves Html unchanged.
	/// </summary>
	string? IDescription.Description
	{
		get => Description.GetText();
		set => Description.Text = value!;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Status.Add(Stage)
		.Data.Add(Subject);
}
