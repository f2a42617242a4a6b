using System.ComponentModel;
using System.Globalization;

namespace UniversalMigrator.Storage.InMemory;

public partial record MapCacheHelper<TPacket, TKey, TValue, TRawKey, TRawValue>
{
	/// <summary>
	/// The default conversion of a raw member: a value that already is a TParsed is kept, null stays
	/// null, a text is read as TParsed (e.g. "42" as a number); a value that cannot be read gives
	/// no box, so its entry is left out.
	/// </summary>
	private static Box<TParsed>? Convert<TRaw, TParsed>(TRaw Raw)
	{
		if (Raw is TParsed Parsed)
			return new(Parsed);

		if (Raw is null)
			return new(default!);

		try
		{
			var Converter = TypeDescriptor.GetConverter(typeof(TParsed));
			var Value = Raw is string Text
				? Converter.ConvertFromInvariantString(Text)
				: Converter.ConvertFrom(null, CultureInfo.InvariantCulture, Raw);
			return Value is TParsed Result ? new(Result) : ParseText<TParsed>(Raw);
		}
		catch (Exception)
		{
			return ParseText<TParsed>(Raw);
		}
	}

	/// <summary>
	/// A text that no type converter reads is parsed by the type itself where it is parsable (a
	/// result record stored as its own text); otherwise null.
	/// </summary>
	private static Box<TParsed>? ParseText<TParsed>(object? Raw)
	{
		var TryParse = typeof(TParsed).GetInterfaces().Contains(typeof(IParsable<>).MakeGenericType(typeof(TParsed)))
			? typeof(TParsed).GetMethod(nameof(int.TryParse), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, [typeof(string), typeof(IFormatProvider), typeof(TParsed).MakeByRefType()])
			: null;
		object?[] Arguments = [Raw as string, CultureInfo.InvariantCulture, null];
		return Raw is string && TryParse?.Invoke(null, Arguments) is true && Arguments[2] is TParsed Result ? new(Result) : null;
	}
}
