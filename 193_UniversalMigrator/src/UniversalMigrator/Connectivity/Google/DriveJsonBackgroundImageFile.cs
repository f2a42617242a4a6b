/*
 * JSON record with a string key that holds a drive background image's x and y position and width.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Google;

public record DriveJsonBackgroundImageFile
: JsonRecord<string>
{
	public long XCoordinate { get; init; }

	public long YCoordinate { get; init; }

	public long Width { get; init; }
}
