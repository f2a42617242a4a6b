namespace UniversalMigrator.Storage;

/// <summary>
/// A note made on its own (<c>new NotePacket { …, Source = { … } }.Create()</c>) becomes a frame
/// over it that carries the source the note names.
/// </summary>
public static class NotePacketFrames
{
	/// <summary>
	/// The frame over the note, created as a frame is, with the note's source as the frame's
	/// source; a null note gives null.
	/// </summary>
	[return: System.Diagnostics.CodeAnalysis.NotNullIfNotNull(nameof(This))]
	public static Frame<NotePacket>? Create(this NotePacket? This)
		=> This is null ? null : new Frame<NotePacket>(This, This.Source).Create();
}
