/*
 * Exceptions for a value the code cannot handle. The generic subclass also keeps the offending
 * Value with its own type, and catching the non-generic type catches both.
 */
namespace UniversalMigrator.Storage;

public class ValueNotSupportedException<TValue> : ValueNotSupportedException
{
	public TValue Value { get; }

    public ValueNotSupportedException(string Message, string Code, TValue Value) : base(Message, Code)
    {
        this.Value = Value;
    }
}

public class ValueNotSupportedException : FrameException
{
    public ValueNotSupportedException(string Message, string Code) : base(Message, Code)
    {
    }
}
