/*
 * NotImplementedException types whose message names the type that lacks the operation. The generic
 * form only passes typeof(T) to the non-generic constructor.
 */
namespace UniversalMigrator
{
    public class OperationNotImplementedForTypeException<T> : OperationNotImplementedForTypeException
    {
        public OperationNotImplementedForTypeException() : base(typeof(T))
        {
        }
    }
    public class OperationNotImplementedForTypeException : NotImplementedException
	{
		protected static string GetMessage(Type Input)
		{
			// The type's friendly name is placed into the message, followed by a space before the
			// period.
			return $"The requested operation is not implemented for {Input.GetFriendlyName()} .";
		}

		public OperationNotImplementedForTypeException(Type Type) : base(GetMessage(Type))
		{
		}
	}
}
