using System.Reflection;

namespace System;

/// <summary>
/// The parser of a type that can be parsed from text (<see cref="IParsable{TSelf}"/>), or null for
/// a type that cannot; the undo agents parse the stored result ids with it. The parser is called
/// through the interface, so a type that implements it explicitly (such as string) is found too.
/// </summary>
public static class Parsable<T>
{
	public static Func<string, IFormatProvider?, T>? Parse { get; } =
		typeof(T).IsAssignableTo(typeof(IParsable<>).MakeGenericType(typeof(T)))
			? typeof(Parsables).GetMethod(nameof(Parsables.Parse), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(typeof(T)).CreateDelegate<Func<string, IFormatProvider?, T>>()
			: null;
}

internal static class Parsables
{
	internal static T Parse<T>(string Input, IFormatProvider? Provider) where T : IParsable<T> => T.Parse(Input, Provider);
}
