using System.Collections;
using System.Globalization;
using System.Reflection;

namespace System;

/// <summary>
/// Collects the parts of a one-line debugger display, section by section; the members of a section
/// return the builder, so calls chain: <c>Builder.Id.Add(Id).Data.Add(Name).Status.IsDeleted(Deleted)</c>.
/// </summary>
public sealed class DisplayBuilder
{
	/// <summary>Separates the items of a section, and the members that records print.</summary>
	public const string MemberSeparator = ", ";

	/// <summary>Stands between a name and its value, as in records' printed members.</summary>
	public const string ValueAssignment = " = ";

	/// <summary>Follows the type name where a record prints its members.</summary>
	public const string TypeNameOpener = " { ";

	public DisplayBuilder()
	{
		Type = new(this);
		Id = new(this);
		Prefix = new(this);
		Data = new(this);
		Postfix = new(this);
		Status = new(this);
	}

	/// <summary>The kind of the object, e.g. its type field.</summary>
	public DisplayBuilderRegion Type { get; }

	public DisplayBuilderRegion Id { get; }

	public DisplayBuilderRegion Prefix { get; }

	/// <summary>The main content, e.g. the name.</summary>
	public DisplayBuilderRegion Data { get; }

	public DisplayBuilderRegion Postfix { get; }

	/// <summary>States such as "Deleted" or "Disabled".</summary>
	public DisplayBuilderRegion Status { get; }

	/// <summary>
	/// The display text. Rule: "Type [Id] Prefix Data (Postfix) &lt;Status&gt;", the items of a section joined by ", ", empty sections left out.
	/// </summary>
	public string Display
	{
		get
		{
			string?[] Parts =
			[
				Type.Join(),
				Id.Join() is { } IdText ? $"[{IdText}]" : null,
				Prefix.Join(),
				Data.Join(),
				Postfix.Join() is { } PostfixText ? $"({PostfixText})" : null,
				Status.Join() is { } StatusText ? $"<{StatusText}>" : null,
			];
			return string.Join(" ", Parts.Where(x => x is not null));
		}
	}

	public override string ToString() => Display;

	/// <summary>Adds a value, e.g. a nested record (shown by its own display), to <see cref="Data"/>.</summary>
	public DisplayBuilder Add(object? value) => Data.Add(value);

	/// <inheritdoc cref="Add(object?)"/>
	public DisplayBuilder TryAdd(object? value) => Data.Add(value);

	/// <summary>
	/// Lets a nested <see cref="DisplayRecord"/> or <see cref="DisplayClass"/> add its parts to the
	/// sections of this builder; any other value goes to <see cref="Data"/>, null adds nothing.
	/// </summary>
	public DisplayBuilder Inherit(object? item) => item switch
	{
		DisplayRecord Record => Record.GetDebuggerDisplayBuilder(this),
		DisplayClass Class => Class.GetDebuggerDisplayBuilder(this),
		_ => Data.Add(item),
	};

	/// <inheritdoc cref="Inherit(object?)"/>
	public DisplayBuilder TryInherit(object? item) => Inherit(item);

	/// <summary>Applies <paramref name="Then"/> when <paramref name="predicate"/> holds, else <paramref name="Else"/> if given.</summary>
	public DisplayBuilder If(bool predicate, Func<DisplayBuilder, DisplayBuilder> Then, Func<DisplayBuilder, DisplayBuilder>? Else = null) =>
		predicate ? Then(this) : Else?.Invoke(this) ?? this;

	/// <summary>Empties every section, e.g. to show another object in place of this one's base parts.</summary>
	public DisplayBuilder Clear()
	{
		foreach (var Region in new[] { Type, Id, Prefix, Data, Postfix, Status })
		{
			Region.Items.Clear();
		}
		return this;
	}

	/// <summary>
	/// The texts of a value: nothing for null or blank text, the display of a display object, the
	/// texts of each item of a collection, else the value's invariant text.
	/// </summary>
	internal static IEnumerable<string> Texts(object? Value)
	{
		if (Value is IEnumerable Items and not string and not DisplayRecord and not DisplayClass)
		{
			return IsDefaultCollection(Items) ? [] : Items.Cast<object?>().SelectMany(Texts);
		}
		string? Text = Value switch
		{
			DisplayRecord Record => Record.GetDebuggerDisplay(),
			DisplayClass Class => Class.GetDebuggerDisplay(),
			// An enum shows its first declared name: a value that several names share (an alias) then always reads the same.
			Enum Member => Member.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x => Equals(x.GetValue(null), Member))?.Name ?? Member.ToString(),
			IFormattable Formattable => Formattable.ToString(null, CultureInfo.InvariantCulture),
			_ => Value?.ToString(),
		};
		return string.IsNullOrWhiteSpace(Text) ? [] : [Text.Trim()];
	}

	/// <summary>Whether a collection is a default struct such as <c>default(ImmutableArray&lt;T&gt;)</c>, which cannot be enumerated.</summary>
	internal static bool IsDefaultCollection(IEnumerable Items) => Items is ValueType && Items.Equals(Activator.CreateInstance(Items.GetType()));

	/// <summary>The texts of a value joined by <see cref="MemberSeparator"/>, or null when there are none.</summary>
	internal static string? Text(object? Value) => string.Join(MemberSeparator, Texts(Value)) is { Length: > 0 } Joined ? Joined : null;
}
