using System.Collections;
using System.Runtime.CompilerServices;

namespace System;

/// <summary>
/// One section of a <see cref="DisplayBuilder"/> (<see cref="DisplayBuilder.Data"/>, <see cref="DisplayBuilder.Type"/>, ...).
/// Each member adds items to the section and returns the builder; null and blank values add nothing.
/// </summary>
public sealed class DisplayBuilderRegion
{
	internal DisplayBuilderRegion(DisplayBuilder Builder)
	{
		this.Builder = Builder;
	}

	private DisplayBuilder Builder { get; }

	internal List<string> Items { get; } = [];

	internal string? Join() => Items.Count > 0 ? string.Join(DisplayBuilder.MemberSeparator, Items) : null;

	private DisplayBuilder AddText(string? Text)
	{
		if (!string.IsNullOrWhiteSpace(Text))
		{
			Items.Add(Text.Trim());
		}
		return Builder;
	}

	/// <summary>Adds each value as an item; a collection adds each of its items, a display object its display.</summary>
	public DisplayBuilder Add(params object?[]? value)
	{
		foreach (var Item in value ?? [])
		{
			Items.AddRange(DisplayBuilder.Texts(Item));
		}
		return Builder;
	}

	/// <inheritdoc cref="Add(object?[])"/>
	public DisplayBuilder Add<T>(params T[]? values) => Add(values?.Cast<object?>().ToArray());

	/// <summary>Adds one value as an item, for callers that name it <paramref name="Property"/>.</summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public DisplayBuilder Add(object? Property) => Add([Property]);

	/// <summary>Adds the name of <typeparamref name="T"/>.</summary>
	public DisplayBuilder Add<T>() => AddText(typeof(T).Name);

	/// <summary>Adds "name = value", the name being the caller's expression unless given; a null value adds nothing.</summary>
	public DisplayBuilder AddExpression(object? value, [CallerArgumentExpression(nameof(value))] string? name = null) =>
		DisplayBuilder.Text(value) is { } Text
			? AddText(string.IsNullOrWhiteSpace(name) ? Text : $"{Label(name)}{DisplayBuilder.ValueAssignment}{Text}")
			: Builder;

	/// <summary>Adds <paramref name="ifTrue"/> or <paramref name="ifFalse"/> as <paramref name="value"/> says.</summary>
	public DisplayBuilder AddExpression(bool value, string? ifTrue, string? ifFalse) => AddText(value ? ifTrue : ifFalse);

	/// <summary>Adds what <paramref name="format"/> makes of <paramref name="value"/>.</summary>
	public DisplayBuilder AddExpression<T>(T value, Func<T, object?> format) => Add(format(value));

	/// <summary>Adds <paramref name="ifTrue"/> or <paramref name="ifFalse"/> as <paramref name="condition"/> says.</summary>
	public DisplayBuilder AddCondition(bool condition, object? ifTrue, object? ifFalse) => Add(condition ? ifTrue : ifFalse);

	/// <summary>Adds "Name: Count" ("Count: n" without a name).</summary>
	public DisplayBuilder AddCount(long Count, string? Name = null) => AddText($"{(string.IsNullOrWhiteSpace(Name) ? nameof(Count) : Name.Trim())}: {Count}");

	/// <summary>Adds the number of items as "Name: Count"; a null collection adds nothing.</summary>
	public DisplayBuilder AddCount<T>(IEnumerable<T>? Values, string? Name = null) => AddCount((IEnumerable?)Values, Name);

	/// <inheritdoc cref="AddCount{T}(IEnumerable{T}?, string?)"/>
	public DisplayBuilder AddCount(IEnumerable? Values, string? Name = null) =>
		Values is null || DisplayBuilder.IsDefaultCollection(Values) ? Builder : AddCount(Values.Cast<object?>().LongCount(), Name);

	/// <summary>Adds "Count: " and what <paramref name="Counter"/> makes of <paramref name="Value"/>.</summary>
	public DisplayBuilder AddCount<T>(T Value, Func<T, object?> Counter) =>
		DisplayBuilder.Text(Counter(Value)) is { } Text ? AddText($"Count: {Text}") : Builder;

	/// <summary>Adds <paramref name="text"/> (by default the caller's expression) when <paramref name="flag"/> is true, or is any other value that is not blank.</summary>
	public DisplayBuilder AddFlag(object? flag, [CallerArgumentExpression(nameof(flag))] string? text = null) =>
		flag is true || (flag is not bool && DisplayBuilder.Text(flag) is not null) ? AddText(Label(text)) : Builder;

	// A caller's expression "this.Name" reads as "Name".
	private static string? Label(string? Expression) => Expression?.StartsWith("this.") == true ? Expression[5..] : Expression;

	/// <summary>Adds "Key -> Value".</summary>
	public DisplayBuilder AddMapping(object? Key, object? Value) => AddPair(DisplayBuilder.Text(Key), " -> ", DisplayBuilder.Text(Value));

	/// <summary>Adds "value (valueInParentheses)", either part left out when blank.</summary>
	public DisplayBuilder AddNameValue(object? value, object? valueInParentheses) =>
		AddText(string.Join(" ", new[] { DisplayBuilder.Text(value), DisplayBuilder.Text(valueInParentheses) is { } Inner ? $"({Inner})" : null }.Where(x => x is not null)));

	/// <summary>Adds each pair as "Key (Value)".</summary>
	public DisplayBuilder AddNameValue<TKey, TValue>(IEnumerable<KeyValuePair<TKey, TValue>>? Values)
	{
		foreach (var Pair in Values ?? [])
		{
			AddNameValue(Pair.Key, Pair.Value);
		}
		return Builder;
	}

	/// <summary>Adds the non-blank parts joined by "." as one item.</summary>
	public DisplayBuilder AddNamespace(params IEnumerable<string?>? Values) => AddText(string.Join(".", (Values ?? []).Where(x => !string.IsNullOrWhiteSpace(x))));

	/// <summary>Adds the non-blank parts joined by "/" as one item.</summary>
	public DisplayBuilder AddPath(params IEnumerable<string?>? Values) => AddText(string.Join("/", (Values ?? []).Where(x => !string.IsNullOrWhiteSpace(x))));

	/// <summary>Adds "From..To".</summary>
	public DisplayBuilder AddRange(object? From, object? To) => AddPair(DisplayBuilder.Text(From), "..", DisplayBuilder.Text(To));

	private DisplayBuilder AddPair(string? First, string Between, string? Second) =>
		First is null && Second is null ? Builder : AddText($"{First}{Between}{Second}");

	/// <summary>This section when <paramref name="predicate"/> holds, else a detached one whose items are dropped.</summary>
	public DisplayBuilderRegion If(bool predicate) => predicate ? this : new(Builder);

	/// <summary>Applies <paramref name="Then"/> to this section when <paramref name="predicate"/> holds, else <paramref name="Else"/> if given.</summary>
	public DisplayBuilder If(bool predicate, Func<DisplayBuilderRegion, DisplayBuilder> Then, Func<DisplayBuilderRegion, DisplayBuilder>? Else = null) =>
		predicate ? Then(this) : Else?.Invoke(this) ?? Builder;

	/// <summary>Adds <paramref name="text"/> when <paramref name="value"/> is true.</summary>
	public DisplayBuilder Is(bool? value, string? text) => State(value, text, null);

	// A state shows its word when true, or, for those usually true (enabled, visible, valid), the opposite word when false.
	private DisplayBuilder State(bool? value, string? IfTrue, string? IfFalse) => value switch
	{
		true => AddText(IfTrue),
		false => AddText(IfFalse),
		null => Builder,
	};

	public DisplayBuilder IsApproved(bool? value) => State(value, "Approved", null);

	public DisplayBuilder IsArchived(bool? isArchived) => State(isArchived, "Archived", null);

	public DisplayBuilder IsNotArchived(bool? value) => IsArchived(!value);

	public DisplayBuilder IsComplete(bool? value) => State(value, "Complete", null);

	public DisplayBuilder IsConflict(bool? value) => State(value, "Conflict", null);

	public DisplayBuilder IsCurrent(bool? value) => State(value, "Current", null);

	public DisplayBuilder IsDefault(bool? value) => State(value, "Default", null);

	public DisplayBuilder IsDeleted(bool? value) => State(value, "Deleted", null);

	public DisplayBuilder IsEnabled(bool? value) => State(value, null, "Disabled");

	public DisplayBuilder IsNotEnabled(bool? value) => IsEnabled(!value);

	public DisplayBuilder IsFavorite(bool? value) => State(value, "Favorite", null);

	public DisplayBuilder IsLocked(bool? value) => State(value, "Locked", null);

	public DisplayBuilder IsOverdue(bool? value) => State(value, "Overdue", null);

	public DisplayBuilder IsOwner(bool? value) => State(value, "Owner", null);

	public DisplayBuilder IsPrimary(bool? value) => State(value, "Primary", null);

	public DisplayBuilder IsPrivate(bool? value) => State(value, "Private", null);

	public DisplayBuilder IsReadOnly(bool? value) => State(value, "Read-only", null);

	public DisplayBuilder IsRedacted(bool? value) => State(value, "Redacted", null);

	public DisplayBuilder IsRequired(bool? value) => State(value, "Required", null);

	public DisplayBuilder IsRoot(bool? value) => State(value, "Root", null);

	public DisplayBuilder IsSigned(bool? value) => State(value, "Signed", null);

	public DisplayBuilder IsSuccess(bool? value) => State(value, "Success", null);

	public DisplayBuilder IsSuccessOrError(bool? value) => State(value, "Success", "Error");

	public DisplayBuilder IsValid(bool? value) => State(value, null, "Invalid");

	public DisplayBuilder IsVisible(bool? value) => State(value, null, "Hidden");

	public DisplayBuilder IsNotVisible(bool? value) => IsVisible(!value);
}
