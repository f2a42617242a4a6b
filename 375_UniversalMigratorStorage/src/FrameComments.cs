/*
 * Builds frame comments as JSON text. Each helper wraps its input in a one-entry dictionary, keyed
 * by a property name made from a name through sentence, decamel and kebab casing, then serializes
 * it with the default configured serializer.
 */
using System.Text.Json;
using static UniversalMigrator.Storage.FrameComments;

namespace UniversalMigrator.Storage;

public static class FrameComments
{
	public static string Json(object Input) => ConfiguredJsonSerializers.Default.Serialize(Input);

	private static string StringValue(string Name, string Value)
	{
		Dictionary<string, object> d = [];
		// A blank value leaves the dictionary empty, so the comment carries no key at all instead
		// of an empty string.
		if (Value.IsNotBlank())
			d[Name] = Value;
		return Json(d);
	}

	/// <summary>
	/// Unlike StringValue, this keeps the entry whatever the value is, including null.
	/// </summary>
	private static string NamedValue(string Name, object Value) => Json(new Dictionary<string, object>()
	{
        [Name] = Value,
    });

    public static string Value(object Value) => NamedValue(ValueProperty, Value);

	public static string Warning(string Message) => StringValue(WarningProperty, Message);

	public static string Message(string Message) => StringValue(MessageProperty, Message);

	/// <summary>
	/// Warning and skip messages that the agents hand to <see cref="Warning"/>; their text is not in
	/// this repository, so each gives its own name.
	/// </summary>
	public static string Warning_UnableToTranslateStatus() => nameof(Warning_UnableToTranslateStatus);

	public static string Warning_Test() => nameof(Warning_Test);

	public static string Skipped_EmptyFolder() => nameof(Skipped_EmptyFolder);

    public static string Default { get; } = $"{{{Q}{nameof(Original)}{Q}}}";

    /// <summary>
    /// The same casing chain as the other property names, applied to Value_3 as it stands, so all
    /// keys share one style.
    /// </summary>
    public static string ValueProperty { get; } = Value_3.SentenceCase().DecamelCase().KebabCase();

    public static string WarningProperty { get; } = nameof(Warning).SentenceCase().DecamelCase().KebabCase();

    public static string MessageProperty { get; } = Message_1.SentenceCase().DecamelCase().KebabCase();
}
