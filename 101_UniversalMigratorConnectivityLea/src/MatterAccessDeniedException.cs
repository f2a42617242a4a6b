/*
 * Defines an exception for denied matter access, with the usual constructors for a message and an
 * inner exception.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

[Serializable]
public class MatterAccessDeniedException : Exception
{
	public MatterAccessDeniedException() { }
	public MatterAccessDeniedException(string message) : base(message) { }
	public MatterAccessDeniedException(string message, Exception innerException) : base(message, innerException) { }
	/// <summary>
	/// Rebuilds the exception from serialized data, as the Serializable attribute needs.
	/// </summary>
	public MatterAccessDeniedException(SerializationInfo serInfo, StreamingContext streamContext) : base(serInfo, streamContext) { }
}
