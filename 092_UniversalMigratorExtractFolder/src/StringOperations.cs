using System.Collections.Immutable;
using System.Security.Cryptography;
using UniversalMigrator.Extract.Folder.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Domain;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Provides a set of predefined string operations for manipulating string values,
/// such as ignoring, setting, prepending, or appending strings.
/// </summary>
public static class StringOperations
{
	/// <summary>
	/// Gets a string operation that ignores new values and keeps the old values.
	/// </summary>
	public static StringOperation Ignore { get; } = new IgnoreStringOperation();

	/// <summary>
	/// Gets a string operation that replaces old values with the input values.
	/// </summary>
	public static StringOperation Set { get; } = new SetStringOperation();

	/// <summary>
	/// Gets a string operation that prepends the input value to the old values.
	/// </summary>
	public static StringOperation Prepend { get; } = new PrependStringOperation();

	/// <summary>
	/// Gets a string operation that appends the input value to the old values.
	/// </summary>
	public static StringOperation Append { get; } = new AppendStringOperation();
}
