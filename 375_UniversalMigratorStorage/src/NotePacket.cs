namespace UniversalMigrator.Storage;

/// <summary>
/// Represents a service note
/// </summary>
public class NotePacket : PolymorphicPacket,
	ISubject,
	IDescription,
	IDate
{
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public string Subject { get; set; } = string.Empty;
	/// <summary>
	/// The interface sees Description as plain text, while the stored value is a TextMember.
	/// </summary>
	string IDescription.Description { get => Description.GetText(); set => Description.Text = value; }
	public TextMember Description { get; set; } = new TextMember();
	public DateTimeOffset? Date { get; set; }
	#endregion
	//=========================================================================================================================
	#region METHODS

	public override bool IsValid()
	{
		// A note needs a subject or a description; one that has neither is rejected.
		return base.IsValid() &&
			(Subject.IsNotBlank() || Description.IsNotBlank());
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);

	#endregion
}
