using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Storage;

/// <summary>
/// Indicates that a packet has an unparsable result id
/// </summary>
public class UnparsableResultIdException : FrameException
{
	/// <summary>
	/// Gets the default code for this exception
	/// </summary>
	public static string DefaultCode => FrameErrorCodes.UnparsableResultId_Code;

	/// <summary>
	/// Gets the default log for this exception
	/// </summary>
	public static string DefaultLog => FrameErrorCodes.UnparsableResultId_Log;

	/// <summary>
	/// Initializes a new instance of the <see cref="UnparsableResultIdException"/> class
	/// </summary>
	public UnparsableResultIdException()
		: base(DefaultLog, DefaultCode)
	{

	}
}
