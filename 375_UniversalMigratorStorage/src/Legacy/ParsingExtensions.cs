using System.Numerics;

namespace UniversalMigrator.Storage.Legacy;

/// <summary>
/// Various Extensions used in the Parsing/Migration.
/// </summary>
/// <remarks>
/// Mostly used with <see cref="LegacyRecord"/> types to clean-up imported content.
/// </remarks>
public static partial class ParsingExtensions
{
	/// <summary>
	/// Returns null when the value equals Default, which is default(T) when no argument is given;
	/// for example 0 becomes null, while 5 stays 5.
	/// </summary>
	public static T? DefaultIsNull<T>(this T This, T Default = default) where T : struct =>
		!EqualityComparer<T>.Default.Equals(This, Default) ? This : null;
	/// <i>null-safe</i> version of DateTimes.IsNull, with DateTime? Parameter
	/// <returns>Null or DateTime</returns>
	public static DateTime? OldIsNull(this DateTime This, DateTime? CutOff = null) => new DateTime?(This).OldIsNull(CutOff);
	/// <inheritdoc cref="OldIsNull(DateTime, DateTime?)"/>
	public static DateTime? OldIsNull(this DateTime? This, DateTime? CutOff = null) =>
		(This is not null and var This_ && This_ >= (CutOff ?? DateTimes.UnknownMin) ? This_ : null);
	/// <inheritdoc cref="OldIsNull(DateTime, DateTime?)"/>
	public static DateOnly? OldIsNull(this DateOnly This, DateOnly? CutOff = null) => new DateOnly?(This).OldIsNull(CutOff);
	/// <inheritdoc cref="OldIsNull(DateTime, DateTime?)"/>
	public static DateOnly? OldIsNull(this DateOnly? This, DateOnly? CutOff = null) =>
		This is not null and var This_ && This_ >= (CutOff ?? DateOnlys.UnknownMin) ? This_ : null;
	/// <inheritdoc cref="OldIsNull(DateTime, DateTime?)"/>
	public static TimeOnly? OldIsNull(this TimeOnly This) => new TimeOnly?(This).OldIsNull();
	/// <inheritdoc cref="OldIsNull(DateTime, DateTime?)"/>
	public static TimeOnly? OldIsNull(this TimeOnly? This) =>
		(This is not null and var This_ && This_ >= TimeOnly.MinValue ? This_ : null);
	/// <inheritdoc cref="OldIsNull(DateTime, DateTime?)"/>
	public static DateTimeOffset? OldIsNull(this DateTimeOffset This) => new DateTimeOffset?(This).OldIsNull();
	/// <inheritdoc cref="OldIsNull(DateTime, DateTime?)"/>
	public static DateTimeOffset? OldIsNull(this DateTimeOffset? This) =>
		(This is not null and var This_ && This_ >= DateTimes.UnknownMin ? This_ : null);
	/// <summary>
	/// Maps Zero Values to False, returns True if not null or zero, otherwise False.
	/// </summary>
	/// <typeparam name="T">Number</typeparam>
	/// <param name="This">Number to parse.</param>
	/// <returns>Bool, False if 0 or Null, Otherwise True.</returns>
	public static bool ZeroIsFalse<T>(this T This) where T : struct, INumber<T> => new T?(This).ZeroIsFalse();
	/// <summary>
	/// Maps Zero Values to Null
	/// </summary>
	/// <typeparam name="T">Number</typeparam>
	/// <param name="This">Number to parse.</param>
	/// <returns>Null, if Zero, Else T.</returns>
	public static T? ZeroIsNull<T>(this T This) where T : struct, INumber<T> => new T?(This).ZeroIsNull();
	/// <summary>
	/// Map Integers &lt; 1 to Null.
	/// </summary>
	/// <param name="This">Number to parse.</param>
	/// <inheritdoc cref="ZeroIsNull{T}(T)"/>
	public static T? ZeroOrLessIsNull<T>(this T This) where T : struct, INumber<T> => new T?(This).ZeroOrLessIsNull();
}
