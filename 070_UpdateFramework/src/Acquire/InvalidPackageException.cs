/*
 * Exceptions with fixed messages, all derived from InvalidOperationException. The cache classes
 * throw InvalidPackageIdException and InvalidVersionIdException when a package or its release
 * doesn't match the cache it is given to. UnableToAcquirePackageException is thrown when no cached
 * copy exists after acquisition.
 */
namespace UpdateFramework.Acquire;

public class InvalidPackageIdException : InvalidOperationException
{
	public InvalidPackageIdException() : base("PacketIds don't match.")
	{ }
}

public class InvalidVersionIdException : InvalidOperationException
{
	public InvalidVersionIdException() : base("VersionIds don't match.")
	{ }
}

public class UnableToAcquirePackageException : InvalidOperationException
{
	public UnableToAcquirePackageException() : base("Unable to acquire package")
	{ }
}

public class UnableToInstallPackageException : InvalidOperationException
{
	public UnableToInstallPackageException() : base("No could not install to any locations")
	{ }
}

public class UnableToInvokePackageException : InvalidOperationException
{
	public UnableToInvokePackageException() : base("Unable to start process")
	{ }
}
