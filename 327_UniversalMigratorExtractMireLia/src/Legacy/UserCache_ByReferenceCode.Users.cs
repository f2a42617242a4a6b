using System.Collections.Generic;

namespace UniversalMigrator.Extract.MireLia.Legacy
{
	internal partial class UserCache_ByReferenceCode
	{
		private ILookup<string, UserReference>? ByReferenceCode_Value;

		/// <summary>
		/// The users by reference code (case ignored, as in <see cref="AsyncLookup{TKey, TValue, TInput}.ByIds"/>),
		/// each with the code that the communication writes name it by. Built once, on first use
		/// after the cache has loaded.
		/// </summary>
		public ILookup<string, UserReference> ByReferenceCode => ByReferenceCode_Value ??= ByIds
			.SelectMany(x => x.Select(User => (x.Key, Value: new UserReference(User))))
			.ToLookup(x => x.Key, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
	}

	/// <summary>
	/// A user found by its reference code.
	/// </summary>
	internal sealed record UserReference(User Data)
	{
		/// <summary>
		/// The user's code with the id of its packet; none for a user without a code.
		/// </summary>
		public UserCode? ReferenceCode => Data.ReferenceCode.IsNotBlank() ? new UserCode(Data.ReferenceCode, $"{Data.Id}") : null;

		/// <summary>
		/// The user's e-mail addresses: its e-mail field, split on semicolons and commas.
		/// </summary>
		public ImmutableArray<string> EmailAddresses => [.. (Data.Email ?? string.Empty).Split([';', ','], StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries).Distinct(StringComparer.OrdinalIgnoreCase)];
	}

	/// <summary>
	/// A user's reference code and the id of the user's packet, which the writes link to.
	/// </summary>
	internal readonly record struct UserCode(string Code, string Id)
	{
		public override string ToString() => Code;
	}
}
