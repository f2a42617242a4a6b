using System.ComponentModel.DataAnnotations;
using UniversalMigrator.Connectivity.LexWorkplace;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

/// <summary>
/// The check that the tree walk makes of each listing before it walks it.
/// </summary>
internal class ValidationException : Exception
{
	/// <summary>
	/// A record that fails the validation of its own annotations is skipped with everything beneath it.
	/// </summary>
	public static bool IgnoreRecord(object? Input) =>
		Input is not null && !Validator.TryValidateObject(Input, new ValidationContext(Input), null, validateAllProperties: true);
}

internal static class DocumentTreeAgentExtensions
{
	/// <summary>
	/// Reads a list as an asynchronous sequence (the tree walk reads the matters one by one either way).
	/// </summary>
	public static IAsyncEnumerator<T> GetAsyncEnumerator<T>(this IEnumerable<T> This, CancellationToken Token) =>
		This.ToAsyncEnumerable().GetAsyncEnumerator(Token);

	/// <summary>
	/// The folder name of a matter: its name (its id where it has none), with the characters that a
	/// folder name cannot hold replaced by '-'.
	/// </summary>
	public static string Slug(this MatterJson This)
	{
		var Name = This.Name.IsNotBlank() ? This.Name!.Trim() : $"{This.Id}";
		var Invalid = Path.GetInvalidFileNameChars().Concat(['/', '\\']).ToHashSet();
		return new string(Name.Select(x => Invalid.Contains(x) ? '-' : x).ToArray());
	}
}
