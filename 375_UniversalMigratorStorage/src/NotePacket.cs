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
	/// <summary>
	/// The source that a note made on its own was read from; its frame takes it as the frame's
	/// Source when the note is made into a frame (<see cref="NotePacketFrames.Create"/>). It is not a
	/// field of the note: neither stored nor hashed.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
	[System.Text.Json.Serialization.JsonIgnore]
	public FrameSource Source { get; set; } = new();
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
