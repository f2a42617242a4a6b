namespace UniversalMigrator.Extract.Fentenia.Agents;

/// <summary>
/// The kind of a contact's child in a contact relation that names an assistant; like
/// ContactRelatedEntityPacketKind, each kind gives its own name.
/// </summary>
internal static class ContactRelatedEntityPacketChildKinds
{
	public static string Assistant => nameof(Assistant);
}

/// <summary>
/// The kind of a contact's child in a contact relation that names a colleague; each kind gives its
/// own name.
/// </summary>
internal static class AdditionalPolymorphicRelationDataKinds
{
	public static string Colleague => nameof(Colleague);
}

/// <summary>
/// The content path of a document version whose indexing folder, content folder or file name is
/// blank: no path, so the version carries no content.
/// </summary>
internal static class TemplateFilePath
{
	public static string Instance => string.Empty;
}

/// <summary>
/// Fills in the packet of a frame, for agents that build a frame empty and then set its fields.
/// </summary>
internal static class FramePacketWithExtensions
{
	public static Frame<T> With<T>(this Frame<T> This, Action<T> Action)
		where T : Packet, new()
	{
		Action(This.Original);
		return This;
	}
}
