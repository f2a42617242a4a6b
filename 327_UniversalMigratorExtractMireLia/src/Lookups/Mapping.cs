using System.Collections.Immutable;
using Framework.Results;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;

namespace UniversalMigrator.Extract.MireLia.Lookups;

/// <summary>
/// How the legacy users, their e-mail addresses and the extract's roles and teams map onto the
/// store, for the CommunicationAgent.
/// </summary>
internal static class Mapping
{
	public static UserMap UserMap { get; } = new();

	public static EmailReferenceMap EmailReferenceMap { get; } = new();

	public static ExtractData ExtractData { get; } = new();
}

internal sealed class UserMap
{
	/// <summary>
	/// A user maps onto its packet through its code; a user without a code does not map.
	/// </summary>
	public TryResult<MappedUser> TryMapUser(Communication Input, UserReference User) =>
		User.ReferenceCode is { } Code ? TryResult.Success(new MappedUser(Code)) : TryResult.Failure<MappedUser>();
}

/// <summary>
/// A user that maps onto the user packet that its code names.
/// </summary>
internal sealed record MappedUser(UserCode Code)
{
	/// <summary>
	/// The given value together with the code it maps onto.
	/// </summary>
	public MappedValue<T> ExtractValue<T>(T Data) => new(Data, Code);
}

internal sealed record MappedValue<T>(T Data, UserCode Code);

internal sealed class EmailReferenceMap
{
	/// <summary>
	/// The e-mail addresses of a mapped user, as read from the given source; a user without an
	/// address does not map.
	/// </summary>
	public Task<TryResult<EmailReferenceAddresses>> TryMapEmailReferenceAddressesAsync(string Source, UserReference User, MappedUser Mapped)
	{
		var Addresses = User.EmailAddresses;
		return Task.FromResult(Addresses.IsEmpty
			? TryResult.Failure<EmailReferenceAddresses>()
			: TryResult.Success(new EmailReferenceAddresses(Source, Mapped.Code, Addresses)));
	}
}

/// <summary>
/// A user's e-mail addresses (the address tokens) and the source they were read from.
/// </summary>
internal sealed record EmailReferenceAddresses(string Source, UserCode User, ImmutableArray<string> AddressToken);

/// <summary>
/// What the extract knows beyond the rows: its role names and its teams.
/// </summary>
internal sealed class ExtractData
{
	public ExtractProfile Profile { get; } = new();

	/// <summary>
	/// The legacy database keeps no teams, so no communication goes to a team.
	/// </summary>
	public ImmutableArray<ExtractTeam> Teams { get; } = [];
}

/// <summary>
/// A team: its code in the source and its code in the store.
/// </summary>
internal sealed record ExtractTeam(string SourceCode, string Code);

internal static partial class Messaging
{
	/// <summary>
	/// A communication goes out from its sender when the address it was sent from is one of the
	/// sender's own addresses.
	/// </summary>
	public static bool IsOutgoingCommunicationSender(ExtractProfile Profile, UserReference Sender, Communication Input) =>
		Input.Sender.IsNotBlank() && Sender.EmailAddresses.Contains(Input.Sender.Trim(), StringComparer.OrdinalIgnoreCase);
}

/// <summary>
/// A value that can serve as a key: a text that is not blank, trimmed.
/// </summary>
internal sealed record IndexableValue(string Text)
{
	public static TryResult<IndexableValue> TryCreate(string? Input) =>
		Input.IsNotBlank() ? TryResult.Success(new IndexableValue(Input!.Trim())) : TryResult.Failure<IndexableValue>();

	public static TryResult<IndexableValue> TryCreate(long? Input) =>
		Input is { } Value ? TryResult.Success(new IndexableValue($"{Value}")) : TryResult.Failure<IndexableValue>();
}

internal static class CommunicationLookupExtensions
{
	/// <summary>
	/// The value that the given role maps to: <paramref name="KeyValue"/> for <paramref name="Key"/>,
	/// the matching entry of <paramref name="Others"/>, or the role itself.
	/// </summary>
	public static string Convert(this string Input, string Key, string KeyValue, Dictionary<string, string> Others) =>
		Input == Key ? KeyValue : Others.TryGetValue(Input, out var Value) ? Value : Input;

	/// <summary>
	/// Whether the option is on for the given source code; the options here are not split by
	/// source code, so it is the option's own switch.
	/// </summary>
	public static bool IsEnabled(this PacketEngineOption Option, string? SourceCode) => Option.IsEnabled();

	/// <summary>
	/// The text with the given prefix, whose entries can be read from it.
	/// </summary>
	public static PrefixedText PrefixedBy(this string? Text, string Prefix) => new(Text ?? string.Empty, Prefix);

	/// <summary>
	/// The UTF-8 bytes of the text in hexadecimal.
	/// </summary>
	public static string ToHexadecimal(this string Text) => System.Convert.ToHexString(System.Text.Encoding.UTF8.GetBytes(Text));
}

/// <summary>
/// A text in which an entry starts with <see cref="Prefix"/>.
/// </summary>
internal sealed record PrefixedText(string Text, string Prefix)
{
	/// <summary>
	/// The first entry: the number right after the prefix (the value) and the rest of its line
	/// (the heading), or the communication's subject when the line has no more. Nothing when the
	/// prefix is not in the text or no number follows it.
	/// </summary>
	public IAsyncEnumerable<(string value, string heading)> TryGetAndRemainderAsync(CommunicationGraph Graph)
	{
		var Output = new List<(string value, string heading)>();
		var At = Prefix.IsNotBlank() ? Text.IndexOf(Prefix, StringComparison.Ordinal) : -1;
		if (At >= 0)
		{
			var Start = At + Prefix.Length;
			var End = Start;
			while (End < Text.Length && char.IsAsciiDigit(Text[End])) End++;
			var Value = Text[Start..End];
			if (int.TryParse(Value, out _))
			{
				var LineEnd = Text.IndexOfAny(['\r', '\n'], End);
				var Heading = Text[End..(LineEnd < 0 ? Text.Length : LineEnd)].Trim(' ', '\t', ':', '-');
				Output.Add((Value, Heading.IsNotBlank() ? Heading : Graph.Subject ?? string.Empty));
			}
		}
		return Output.ToAsyncEnumerable();
	}
}
