/*
 * Record of a drive's metadata as read from JSON, extending JsonBase with a string key and nesting
 * capability, restriction and background-image records.
 */
namespace UniversalMigrator.Connectivity.Google;

public record DriveJson : JsonBase<string>
{
	public string Name { get; init; }

	public string ColorRgb { get; init; }

	public string BackgroundImageLink { get; init; }

	public string ThemeId { get; init; }

	public DateTimeOffset CreatedTime { get; init; }

	public bool Hidden { get; init; }

	public string OrgUnitId { get; init; }

	public DriveJsonCapabilities Capabilities { get; init; }

	public DriveJsonRestrictions Restrictions { get; init; }

	public DriveJsonBackgroundImageFile BackgroundImageFile { get; init; }

	/// <summary>
	/// Appends Name after whatever the base builder adds, so the debugger shows the drive's name
	/// next to its identity.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);
	}
}
