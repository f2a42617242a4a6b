using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Extract.IxroNo;

namespace UniversalMigrator.Extract.IxroNo.Clio.Agents;

/// <summary>
/// Bundles Clio <see cref="ContactJson"/> with its assigned <see cref="MatterJson"/> and <see cref="MatterJson.RootFolder"/>.
/// </summary>
internal record ContactMatterJson : DisplayRecord
{
	/// <summary>
	/// Gets the <see cref="ContactJson"/> associated with the <see cref="Matter"/>.
	/// </summary>
	/// <value>The <see cref="ContactJson"/>.</value>
	public ContactJson Contact { get; init; } = new ContactJson();

	/// <summary>
	/// Gets the <see cref="MatterJson"/> assigned to the <see cref="Contact"/>.
	/// </summary>
	/// <value>The <see cref="MatterJson"/>.</value>
	public MatterJson Matter { get; init; } = new MatterJson();

	/// <summary>
	/// Gets the <see cref="FolderJson"/>.
	/// </summary>
	/// <value>The <see cref="FolderJson"/>.</value>
	public FolderJson MatterRootFolder { get; init; } = null!;
}
