/*
 * Record that carries no instance members of its own and exposes the deleted-item code and log
 * text as static values.
 */
namespace UniversalMigrator.Storage;

public record ItemDeletedResult : DisplayRecord
{
	/// <inheritdoc cref="FrameErrorCodes.ItemDeleted_Code" />
	public static string DefaultCode => FrameErrorCodes.ItemDeleted_Code;

	/// <inheritdoc cref="FrameErrorCodes.ItemDeleted_Log" />
	public static string DefaultLog => FrameErrorCodes.ItemDeleted_Log;
}
