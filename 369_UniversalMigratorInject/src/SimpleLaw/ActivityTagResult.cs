using System.Data;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw;

/// <summary>
/// The billing code that an activity tag was matched to: a UTBMS activity code or a UTBMS task
/// code. Its id is its JSON form, which Parse reads back from the store.
/// </summary>
internal record ActivityTagResult : DisplayRecord, IHasId<string>, IParsable<ActivityTagResult>
{
	public string? UtbmsCodeId { get; init; }

	public string? UtbmsTaskCodeId { get; init; }

	/// <summary>
	/// Takes the id of a matched code into the slot of its kind; any other value leaves the result as
	/// it is.
	/// </summary>
	public ActivityTagResult SetItem(object? Item) => Item switch
	{
		UtbmsCodeJson Code => this with { UtbmsCodeId = Code.Id },
		UtbmsTaskCodeJson TaskCode => this with { UtbmsTaskCodeId = TaskCode.Id },
		_ => this,
	};

	string IHasId<string>.Id => ToString();

	public static ActivityTagResult Parse(string s, IFormatProvider? provider)
		=> TryParse(s, provider, out var Result) ? Result : throw new FormatException();

	public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out ActivityTagResult result)
	{
		result = null;
		try
		{
			result = s is null ? null : ConfiguredJsonSerializers.Default.Deserialize<ActivityTagResult>(s);
		}
		catch (Exception e)
		{
			e.Ignore();
		}
		return result is not null;
	}

	public override string ToString() => ConfiguredJsonSerializers.Default.Serialize(this);
}
