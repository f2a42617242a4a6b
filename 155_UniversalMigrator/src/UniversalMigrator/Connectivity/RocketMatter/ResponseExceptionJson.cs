/*
 * Immutable record holding one validation result for a named property: bool flags, a message for
 * each check, the entered value, a base failure message and two lists of further failures. The
 * debugger display shows only Name. ToString and PrintMembers write every property in declaration
 * order after the base members.
 */
using System;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record ResponseExceptionJson : JsonRecord, System.IEquatable<ResponseExceptionJson>
{
	/// <summary>
	/// Every bool flag here has a matching message property below, and all are required, so an
	/// object initializer that leaves any of them out does not compile.
	/// </summary>
	public required bool MinValue
	{
		get;
		init;
	}

	public required bool MaxValue
	{
		get;
		init;
	}

	public required bool MinLength
	{
		get;
		init;
	}

	public required bool MaxLength
	{
		get;
		init;
	}

	public required bool Required
	{
		get;
		init;
	}

	public required string PropertyDisplayName
	{
		get;
		init;
	}

	public required bool Precision
	{
		get;
		init;
	}

	/// <summary>
	/// Nested record that PrintMembers appends as an object, so its own ToString supplies the text
	/// and a null value adds nothing.
	/// </summary>
	public required ResponseExceptionValueJson ValueEntered
	{
		get;
		init;
	}

	public required string Name
	{
		get;
		init;
	}

	public required string ObjectName
	{
		get;
		init;
	}

	public required string ExternalId
	{
		get;
		init;
	}

	public required string MinValueMessage
	{
		get;
		init;
	}

	public required string MaxValueMessage
	{
		get;
		init;
	}

	public required string MinLengthMessage
	{
		get;
		init;
	}

	public required string MaxLengthMessage
	{
		get;
		init;
	}

	public required string RequiredMessage
	{
		get;
		init;
	}

	public required string RequiredPrecisionMessage
	{
		get;
		init;
	}

	public required string BaseFailureMessage
	{
		get;
		init;
	}

	/// <summary>
	/// Not required and defaulting to an empty list, so a creator that skips it gets an empty list
	/// instead of null.
	/// </summary>
	public ImmutableList<string> FailedValidationMessages
	{
		get;
		init;
	} =
		ImmutableList<string>.Empty;

	public ImmutableList<StringExceptionJson> FailedCharacterValidations
	{
		get;
		init;
	} =
		ImmutableList<StringExceptionJson>.Empty;

	public required bool IsValid
	{
		get;
		init;
	}

	/// <summary>
	/// Puts Name in the base Data section and leaves the remaining properties to ToString.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder
		) =>
			base
			.GetDebuggerDisplayBuilder(
				Builder)
			.Data
			.Add(
				Name);

	public override string ToString(
		)
	{
		var builder = new StringBuilder();

		builder.Append($"{nameof(ResponseExceptionJson)} {{");

		if(PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(
		StringBuilder builder
		)
	{
		// A comma is written only when the base printed members, so the first property never gets
		// a stray leading separator.
		if(base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		// Properties follow in declaration order, each after ", ", and bool values go through
		// ToString, which gives True or False.
		builder.Append($"{nameof(MinValue)} = ");
		builder.Append(MinValue.ToString());
		builder.Append($", {nameof(MaxValue)} = ");
		builder.Append(MaxValue.ToString());
		builder.Append($", {nameof(MinLength)} = ");
		builder.Append(MinLength.ToString());
		builder.Append($", {nameof(MaxLength)} = ");
		builder.Append(MaxLength.ToString());
		builder.Append($", {nameof(Required)} = ");
		builder.Append(Required.ToString());
		builder.Append($", {nameof(PropertyDisplayName)} = ");
		builder.Append(PropertyDisplayName);
		builder.Append($", {nameof(Precision)} = ");
		builder.Append(Precision.ToString());
		builder.Append($", {nameof(ValueEntered)} = ");
		builder.Append(ValueEntered);
		builder.Append($", {nameof(Name)} = ");
		builder.Append(Name);
		builder.Append($", {nameof(ObjectName)} = ");
		builder.Append(ObjectName);
		builder.Append($", {nameof(ExternalId)} = ");
		builder.Append(ExternalId);
		builder.Append($", {nameof(MinValueMessage)} = ");
		builder.Append(MinValueMessage);
		builder.Append($", {nameof(MaxValueMessage)} = ");
		builder.Append(MaxValueMessage);
		builder.Append($", {nameof(MinLengthMessage)} = ");
		builder.Append(MinLengthMessage);
		builder.Append($", {nameof(MaxLengthMessage)} = ");
		builder.Append(MaxLengthMessage);
		builder.Append($", {nameof(RequiredMessage)} = ");
		builder.Append(RequiredMessage);
		builder.Append($", {nameof(RequiredPrecisionMessage)} = ");
		builder.Append(RequiredPrecisionMessage);
		builder.Append($", {nameof(BaseFailureMessage)} = ");
		builder.Append(BaseFailureMessage);
		// Both lists are appended as objects, so the printed text is whatever the list type's
		// ToString returns.
		builder.Append($", {nameof(FailedValidationMessages)} = ");
		builder.Append(FailedValidationMessages);
		builder.Append($", {nameof(FailedCharacterValidations)} = ");
		builder.Append(FailedCharacterValidations);
		builder.Append($", {nameof(IsValid)} = ");
		builder.Append(IsValid.ToString());

		// Always true, so ToString always adds a space before the closing brace.
		return true;
	}
}
