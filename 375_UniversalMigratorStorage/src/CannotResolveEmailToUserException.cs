/*
 * Passes message, code and the offending string unchanged to ValueNotSupportedException<string>.
 */
namespace UniversalMigrator.Storage
{
	public class CannotResolveEmailToUserException : ValueNotSupportedException<string>
	{
		public CannotResolveEmailToUserException(string Message, string Code, string Value)
			: base(Message, Code, Value)
		{
			return;
		}
	}
}
