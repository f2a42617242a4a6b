namespace UniversalMigrator.Storage
{
	/// <summary>
	/// The kinds of a contact as the agents name them.
	/// </summary>
	internal static class ContactPacketKinds
	{
		public static ContactPacketKind Person => ContactPacketKind.Person;
		public static ContactPacketKind Organization => ContactPacketKind.Organization;
	}

	/// <summary>
	/// A custom field value's member names, which the calendar agent takes as the kind of its memo
	/// values.
	/// </summary>
	internal sealed class ValueMember
	{
		public string ValueKindId { get; init; } = string.Empty;
	}

	/// <summary>
	/// The error packets of an exception that a read may have caught, under their parent.
	/// </summary>
	internal static class ExceptionFrameExtensions
	{
		/// <summary>
		/// A null exception gives none.
		/// </summary>
		public static IEnumerable<Frame<ErrorPacket>> FromExceptions(this Exception? Input, string ParentId, string ParentType) =>
			Frame.FromExceptions(Input!, ParentId, ParentType);
	}
}
