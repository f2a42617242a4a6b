/*
 * Maps a Sync XML element that wraps one Precedent child, takes its Type from an attribute and
 * keeps any loose character content in Text. ToString and PrintMembers follow the same
 * hand-written record layout as Precedent, printing the nested Precedent in full.
 */
using System.Xml;
using System.Xml.Serialization;
using UniversalMigrator.ComponentModel;
using UniversalMigrator.Data;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

[XmlRoot(ElementName = "Sync")]
public record Sync : DisplayRecord
{
	[XmlElement(ElementName = "Precedent")]
	public Precedent Precedent { get; init; }

	/// <summary>
	/// Read from the Type attribute on the Sync element itself rather than from a child element.
	/// </summary>
	[XmlAttribute(AttributeName = "Type")]
	public string Type { get; init; }

	[XmlText]
	public string Text { get; init; }

	public Sync() { }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);

	#region ToString Implementation
	#region ToString Implementation
	public override string ToString()
	{
		System.Text.StringBuilder
			builder = new();

		builder.Append
		(
			value: "Sync"
		);

		builder.Append
		(
			value: " { "
		);

		if (PrintMembers(builder: builder))
		{
			builder.Append
			(
				value: ' '
			);
		}

		builder.Append
		(
			value: '}'
		);

		return builder.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
		{
			builder.Append
			(
				value: ", "
			);
		}

		builder.Append
		(
			value: "Precedent = "
		);

		// Appends Precedent's own ToString, so the output nests Precedent { ... }; a null
		// Precedent prints nothing after the equals sign.
		builder.Append
		(
			value: Precedent
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Type = "
		);

		builder.Append
		(
			value: Type
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Text = "
		);

		builder.Append
		(
			value: Text
		);

		return true;
	}
	#endregion
	#endregion
}
