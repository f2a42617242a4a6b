/*
 * Static helpers in two groups: factory methods build the individual request records, and the Get*
 * methods turn typed or nullable values into the strings those records put in their argument
 * pairs.
 */
using global::System.Collections.Generic;
using global::System.Text;
using global::System.Linq;
using static global::System.Collections.Generic.EnumerableExtensions_Class;
using global::System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

public static partial class ArgRequests
{
	public static CursorArgRequest PageViaCursor(string? Value = null)
		=> new()
		{
			Cursor = Value,
		};

	public static ArgRequest Aggregate(params IEnumerable<ArgRequest?> Input)
		=> new ArgRequest_Aggregate
		{
			Children =
				Input
				.EmptyIfNull()
				.WhereIsNotNull()
				.ToImmutableArray(),
		};

	public static SkipArgRequest Skip(long? Value)
		=> new()
		{
			Skip = Value,
		};

	public static TakeArgRequest Take(long? Value)
		=> new()
		{
			Take = Value,
		};


	public static TotalArgRequest Total(bool Value)
		=> new()
		{
			Value = Value
		};

	public static AllVersionsArgRequest AllVersions(bool Value)
		=> new()
		{
			Value = Value
		};


	/// <summary>
	/// Asks for a total only on the first page. GetValueOrDefault turns null into 0, so Skip null
	/// or 0 gives Total(true), while Skip 50 gives Total(false).
	/// </summary>
	public static TotalArgRequest Total(long? Skip)
		=> Total(Skip.GetValueOrDefault() == 0);

	public static string GetString(
		string? Input)
		=> Input ?? mptbx();

	/// <summary>
	/// A null Include returns mptbx(). Any other value is passed to the non-nullable overload.
	/// </summary>
	public static string GetBool(
		bool? Include)
	{
		var b = mptbx();
		if (Include is { } inc)
			return GetBool(inc);

		return b;
	}

	public static string GetBool(
		bool Include)
	{
		// False always gives the literal "0", and true gives mptby().
		const string Iff = "0";
		if (Include)
			return mptby();

		return Iff;
	}

	public static string GetNumber(
		long? Input)
	{
		var b = mptbx();
		if (Input is { } inc)
			return GetNumber(inc);

		return b;
	}

	/// <summary>
	/// Formats using the format string from mptbz(). No culture is passed, so the current culture
	/// applies.
	/// </summary>
	public static string GetNumber(
		long Input)
		=> Input.ToString(mptbz());

	/// <summary>
	/// Limit and offset share GetNumber's formatting, so a null value gives mptbx() for both.
	/// </summary>
	public static string GetLimit(
		long? Input)
		=> GetNumber(Input);

	public static string GetOffset(
		long? Input)
		=> GetNumber(Input);

	public static string GetPagingMode(
		PageArgRequestMode Input)
	{
		switch (Input)
		{
			case PageArgRequestMode.Offset:
				return mptca();
			// Every mode other than Offset, Cursor included, maps to mptcb().
			default:
				return mptcb();
		}

	}

	/// <summary>
	/// These shared instances hold no fields, so one instance can be reused across requests.
	/// </summary>
	public static ArgRequest Empty { get; } = new EmptyArgRequest();
	public static ArgRequest PageViaOffset { get; } = new OffsetArgRequest();

	public static class DocumentNumber
	{
		public static DocumentNumberRangeArgRequest From(long? Min, long? Max)
			=> new()
			{
				From = Min,
				Till = Max,
			};

		/// <summary>
		/// Open-ended range: default leaves the other bound null, which selects a one-sided value
		/// in GetArgs.
		/// </summary>
		public static DocumentNumberRangeArgRequest From(long? Input)
			=> From(Input, default);

		public static DocumentNumberRangeArgRequest Till(long? Input)
			=> From(default, Input);
	}
}
