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
			return Value is TParsed Result ? new(Result) : null;
		}
		catch (Exception)
		{
			return null;
		}
	}
}
