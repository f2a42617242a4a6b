/*
 * Marks value-related FrameExceptions; it adds no state and passes message and code through
 * unchanged.
 */
namespace UniversalMigrator.Storage;

public class FrameValueException : FrameException
{
    public FrameValueException(string Message, string Code) : base(Message, Code)
    {
    }
}
