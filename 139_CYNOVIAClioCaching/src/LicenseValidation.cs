/*
 * Turns a license check into an exception: the check function runs on every call, and a failed
 * check throws only when ThrowIfNotLicensed is set, adding the check's error text after a fixed
 * instruction message.
 */
namespace CYNOVIA.Clio.Caching;

public static class LicenseValidation
{
	public static void ThrowLicenseError(bool ThrowIfNotLicensed,
		Func<(bool IsLicensed, string? Error)> IsLicensedFunc)
	{
		// The check runs even when ThrowIfNotLicensed is false, so any side effects it has still
		// happen.
		var (IsLicensed, Error) = IsLicensedFunc();

		if (ThrowIfNotLicensed && !IsLicensed)
		{
			ThrowLicenseError(Error);
		}
	}

	public static void ThrowLicenseError(string? Error = null)
	{
		throw new LicenseValidationException(Error);
	}
}

public class LicenseValidationException : Exception
{
	private const string ErrorMessage = """
	                                    This library requires a third-party license that has not been applied.
	                                    Please do one of the following:

	                                    Option 1 (Free Mode):
	                                    Install the latest version of the 'Z.EntityFramework.Extensions.EFCore' nuget package and call 'Use...Async(ThrowIfNotLicensed: false)'

	                                    Option 2 (Paid Mode):
	                                    Purchase a license to https://EntityFramework-extensions.net/pricing and apply it to your project
	                                    
	                                    """;

	/// <summary>
	/// The raw string ends with a line break, so ChildError starts on its own line; a null
	/// ChildError adds nothing.
	/// </summary>
	public LicenseValidationException(string? ChildError = null) : base(ErrorMessage + ChildError)
	{
	}
}
