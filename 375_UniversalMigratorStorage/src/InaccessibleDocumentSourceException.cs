/*
 * Reports a document source that cannot be reached. The file name is placed between two fixed
 * lines, and the code is always InaccessibleDocumentSource_Code. The static defaults forward to
 * FrameErrorCodes, so changing those strings changes every instance.
 */
using System;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class InaccessibleDocumentSourceException : FrameException
{
    /// <inheritdoc cref="FrameErrorCodes.InaccessibleDocumentSource_Code" />
    public static string DefaultCode => FrameErrorCodes.InaccessibleDocumentSource_Code;

    /// <inheritdoc cref="FrameErrorCodes.InaccessibleDocumentSource_Log1" />
    public static string DefaultLog1 => FrameErrorCodes.InaccessibleDocumentSource_Log1;

    /// <inheritdoc cref="FrameErrorCodes.InaccessibleDocumentSource_Log2" />
    public static string DefaultLog2 => FrameErrorCodes.InaccessibleDocumentSource_Log2;

	private static string GetMessage(string FileName)
	{
		string[] parts = [DefaultLog1, FileName, DefaultLog2];

        // The parts are joined with Environment.NewLine, so a FileName of a.pdf gives three lines:
        // a lone double quote, a.pdf, and the closing " is not accessible.
        return string.Join(System.Environment.NewLine, parts);
    }

    public InaccessibleDocumentSourceException(string FileName) : base(GetMessage(FileName), DefaultCode)
    {
    }
}
