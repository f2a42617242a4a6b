namespace UniversalMigrator.Storage;

/// <summary>
/// Offices form a tree through ParentOffice.
/// </summary>
public class OfficePacket
	: CategoryPacket
	, IParentCategoryPacket<OfficePacket, OfficePacketId>
{
	OfficePacketId IParentCategoryPacket<OfficePacket, OfficePacketId>.ParentCategory
	{
		get => ParentOffice;
		set => ParentOffice = value;
	}

	public OfficePacketId ParentOffice { get; set; } = new();

	/// <summary>
	/// The packet's model type, the prefix of the office ids that callers build.
	/// </summary>
	public const string ModelType = nameof(OfficePacket);
}
