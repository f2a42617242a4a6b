namespace UniversalMigrator.Storage
{
	public class CustomObjectDefinitionPacket
		: CategoryPacket
	{
		/// <summary>
		/// Kind is not checked by IsValid.
		/// </summary>
		public string Kind { get; set; } = FrameGlobal.EmptyString;

		/// <summary>
		/// The kind of a definition that stands under no parent.
		/// </summary>
		public const string No_Parent = nameof(No_Parent);
	}
}
