/*
 * FrameException that also records the identifier of a reference that could not be resolved.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class MissingReferenceException : FrameException
{
	public string Id { get; }

    public MissingReferenceException(string Message, string Code, string Id) : base(Message, Code)
    {
        this.Id = Id;
    }
}
