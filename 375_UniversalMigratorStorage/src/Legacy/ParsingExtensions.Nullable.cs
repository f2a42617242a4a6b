using System.Numerics;

namespace UniversalMigrator.Storage.Legacy;

public static partial class ParsingExtensions
{
	/// <inheritdoc cref="ZeroIsFalse{T}(T)"/>
	public static bool ZeroIsFalse<T>(this T? This) where T : struct, INumber<T> => This is { } Value && !T.IsZero(Value);

	/// <inheritdoc cref="ZeroIsNull{T}(T)"/>
	public static T? ZeroIsNull<T>(this T? This) where T : struct, INumber<T> => This is { } Value && !T.IsZero(Value) ? Value : null;

	/// <inheritdoc cref="ZeroOrLessIsNull{T}(T)"/>
	public static T? ZeroOrLessIsNull<T>(this T? This) where T : struct, INumber<T> => This is { } Value && Value > T.Zero ? Value : null;
}
