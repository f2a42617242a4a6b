// Stands in for PhpSerializerNET.PhpSerialization (PhpSerializerNET, not served): reads the text
// that PHP's serialize() writes. Null, booleans, integers, doubles and strings give their .NET
// values, an array a dictionary of its keys and values, an object a PhpObjectDictionary of its
// properties; Deserialize<T> fills a list from an array's values, or an object's properties from
// an array's or object's string keys.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace PhpSerializerNET;

public static class PhpSerialization
{
	/// <summary>
	/// Every PHP array comes back as a dictionary, even one with keys 0, 1, 2 in order, which the
	/// library by default gives as a List&lt;object&gt;.
	/// </summary>
	public static object? Deserialize(string Input)
	{
		var Position = 0;
		var Bytes = Encoding.UTF8.GetBytes(Input);
		var Value = Read(Bytes, ref Position);
		if (Position != Bytes.Length)
			throw new FormatException($"Unexpected data after position {Position}.");
		return Value;
	}

	public static T? Deserialize<T>(string Input, PhpDeserializationOptions? Options = null)
		=> (T?)Convert(Deserialize(Input), typeof(T), Options ?? new());

	private static object? Convert(object? Value, Type Target, PhpDeserializationOptions Options)
	{
		if (Value is null)
			return null;
		if (Target.IsInstanceOfType(Value))
			return Value;
		var Underlying = Nullable.GetUnderlyingType(Target) ?? Target;
		if (Value is not IDictionary Entries)
		{
			if (Underlying == typeof(string))
				return System.Convert.ToString(Value, CultureInfo.InvariantCulture);
			if (Underlying.IsEnum)
				return Enum.Parse(Underlying, $"{Value}", true);
			return System.Convert.ChangeType(Value, Underlying, CultureInfo.InvariantCulture);
		}
		if (Target.IsGenericType && Target.GetGenericTypeDefinition() == typeof(List<>))
		{
			var Item = Target.GetGenericArguments()[0];
			var List = (IList)Activator.CreateInstance(Target)!;
			foreach (var Entry in Entries.Values)
				List.Add(Convert(Entry, Item, Options));
			return List;
		}
		var Output = Activator.CreateInstance(Target)!;
		var Comparison = Options.CaseSensitiveProperties ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
		var Properties = Target.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.CanWrite).ToList();
		foreach (DictionaryEntry Entry in Entries)
		{
			// Properties match on their .NET names only; the library also matches the name given
			// in a [PhpProperty] attribute.
			var Property = Properties.FirstOrDefault(x => string.Equals(x.Name, $"{Entry.Key}", Comparison));
			Property?.SetValue(Output, Convert(Entry.Value, Property.PropertyType, Options));
		}
		return Output;
	}

	private static object? Read(byte[] Bytes, ref int Position)
	{
		var Kind = (char)Bytes[Position];
		if (Kind == 'N')
		{
			Expect(Bytes, ref Position, "N;");
			return null;
		}
		Position++;
		Expect(Bytes, ref Position, ":");
		switch (Kind)
		{
			case 'b':
				return ReadUntil(Bytes, ref Position, ';') != "0";
			case 'i':
				return long.Parse(ReadUntil(Bytes, ref Position, ';'), CultureInfo.InvariantCulture);
			case 'd':
				return double.Parse(ReadUntil(Bytes, ref Position, ';'), CultureInfo.InvariantCulture);
			case 's':
			{
				var Text = ReadString(Bytes, ref Position);
				Expect(Bytes, ref Position, ";");
				return Text;
			}
			case 'a':
			{
				var Array = new Dictionary<object, object?>();
				ReadEntries(Bytes, ref Position, (Key, Value) => Array[Key] = Value);
				return Array;
			}
			case 'O':
			{
				// The class name is read and dropped; the library keeps it in the
				// PhpObjectDictionary's ClassName.
				ReadString(Bytes, ref Position);
				Expect(Bytes, ref Position, ":");
				var Object = new PhpObjectDictionary();
				ReadEntries(Bytes, ref Position, (Key, Value) => Object[$"{Key}"] = Value);
				return Object;
			}
			default:
				throw new FormatException($"Unknown type '{Kind}' at position {Position - 2}.");
		}
	}

	private static void ReadEntries(byte[] Bytes, ref int Position, Action<object, object?> Add)
	{
		var Count = int.Parse(ReadUntil(Bytes, ref Position, ':'), CultureInfo.InvariantCulture);
		Expect(Bytes, ref Position, "{");
		for (var i = 0; i < Count; i++)
		{
			var Key = Read(Bytes, ref Position) ?? throw new FormatException($"Null key at position {Position}.");
			Add(Key, Read(Bytes, ref Position));
		}
		Expect(Bytes, ref Position, "}");
	}

	/// <summary>
	/// A string's length counts its UTF-8 bytes.
	/// </summary>
	private static string ReadString(byte[] Bytes, ref int Position)
	{
		var Length = int.Parse(ReadUntil(Bytes, ref Position, ':'), CultureInfo.InvariantCulture);
		Expect(Bytes, ref Position, "\"");
		var Text = Encoding.UTF8.GetString(Bytes, Position, Length);
		Position += Length;
		Expect(Bytes, ref Position, "\"");
		return Text;
	}

	private static string ReadUntil(byte[] Bytes, ref int Position, char End)
	{
		var Index = Array.IndexOf(Bytes, (byte)End, Position);
		if (Index < 0)
			throw new FormatException($"Missing '{End}' after position {Position}.");
		var Text = Encoding.ASCII.GetString(Bytes, Position, Index - Position);
		Position = Index + 1;
		return Text;
	}

	private static void Expect(byte[] Bytes, ref int Position, string Text)
	{
		foreach (var Character in Text)
		{
			if (Position >= Bytes.Length || Bytes[Position] != Character)
				throw new FormatException($"Expected '{Character}' at position {Position}.");
			Position++;
		}
	}
}
