namespace UniversalMigrator.Storage
{
	public class CustomObjectDefinitionPacket
		: CategoryPacket
	{
		/// <summary>
		/// Kind is not checked by IsValid.
		/// </summary>
		public string Kind { get; set; } = FrameGlobal.EmptyString;
	}
}
