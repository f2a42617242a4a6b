/*
 * Maps one Precedent XML element, as read or written by XmlSerializer, onto an immutable record
 * whose init-only properties each name the exact element they bind to. Simple values become
 * strings, bools, a DateTime or a long, Container and DocumentVersions bind to nested types, and
 * several elements with no fixed shape are typed as object. The record also implements IDeleteCode
 * and adds Type and Name to its debugger display. ToString and PrintMembers are written out by
 * hand in the layout a record would produce, listing every property in declaration order after
 * whatever the base record prints.
 */
using System.Collections.Immutable;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using UniversalMigrator.ComponentModel;
using UniversalMigrator.Data;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

/// <summary>
/// XmlRoot names the element only when a Precedent is the document root; when nested, as inside
/// Sync, the containing member's XmlElement name applies instead.
/// </summary>
[XmlRoot(ElementName = "Precedent")]
public record Precedent : DisplayRecord, IDeleteCode
{
	[XmlElement(ElementName = "PrecedentId")]
	public string? PrecedentId { get; init; }

	/// <summary>
	/// XmlSerializer leaves a property at its default when its element is absent, so Class,
	/// DeleteCode, DeleteDescription, Locked and Type can still be null after deserialization
	/// despite their non-nullable type.
	/// </summary>
	[XmlElement(ElementName = "Class")]
	public string Class { get; init; }

	[XmlElement(ElementName = "DeleteCode")]
	public string DeleteCode { get; init; }

	[XmlElement(ElementName = "DeleteDescription")]
	public string DeleteDescription { get; init; }

	/// <summary>
	/// The attribute, not the property name, fixes the XML name, so Parent_PrecedentId keeps its
	/// underscore on the wire while the property can be renamed freely.
	/// </summary>
	[XmlElement(ElementName = "Parent_PrecedentId")]
	public string? ParentPrecedentId { get; init; }

	[XmlElement(ElementName = "PrecedentProfileId")]
	public string? PrecedentProfileId { get; init; }

	[XmlElement(ElementName = "Shortcut_PrecedentId")]
	public string? ShortcutPrecedentId { get; init; }

	[XmlElement(ElementName = "CommentaryId")]
	public string? CommentaryId { get; init; }

	[XmlElement(ElementName = "BookmarkName")]
	public string? BookmarkName { get; init; }

	/// <summary>
	/// Typed as object, so the serializer binds this element to no specific type; the same holds
	/// for TransferType, ImageName, WordApp, PdfApp and Notification.
	/// </summary>
	[XmlElement(ElementName = "BookmarkSnippet")]
	public object? BookmarkSnippet { get; init; }

	[XmlElement(ElementName = "Name")]
	public string? Name { get; init; }

	[XmlElement(ElementName = "Code")]
	public string? Code { get; init; }

	[XmlElement(ElementName = "FormNumber")]
	public string? FormNumber { get; init; }

	[XmlElement(ElementName = "DocumentType")]
	public string? DocumentType { get; init; }

	[XmlElement(ElementName = "MatterType_MatterTypeId")]
	public string? MatterTypeMatterTypeId { get; init; }

	[XmlElement(ElementName = "URL")]
	public string? URL { get; init; }

	[XmlElement(ElementName = "TransferType")]
	public object? TransferType { get; init; }

	[XmlElement(ElementName = "Locked")]
	public string Locked { get; init; }

	/// <summary>
	/// Boolean elements are read in xs:boolean form, so true, false, 1 and 0 are all accepted.
	/// </summary>
	[XmlElement(ElementName = "OpenInDesktop")]
	public bool OpenInDesktop { get; init; }

	/// <summary>
	/// Parsed as xs:dateTime text; a missing element leaves DateTime.MinValue.
	/// </summary>
	[XmlElement(ElementName = "Created")]
	public DateTime Created { get; init; }

	[XmlElement(ElementName = "Hide")]
	public bool Hide { get; init; }

	[XmlElement(ElementName = "ImageName")]
	public object? ImageName { get; init; }

	[XmlElement(ElementName = "WordApp")]
	public object? WordApp { get; init; }

	[XmlElement(ElementName = "PdfApp")]
	public object? PdfApp { get; init; }

	[XmlElement(ElementName = "Container")]
	public Container? Container { get; init; }

	[XmlElement(ElementName = "DocumentVersions")]
	public DocumentVersions? DocumentVersions { get; init; }

	[XmlElement(ElementName = "Notification")]
	public object? Notification { get; init; }

	[XmlElement(ElementName = "Type")]
	public string Type { get; init; }

	[XmlElement(ElementName = "Version")]
	public long Version { get; init; }

	/// <summary>
	/// Parameterless constructor that XmlSerializer calls before assigning the init-only properties
	/// from the element's children.
	/// </summary>
	public Precedent() { }

	/// <summary>
	/// Extends the base record's debugger display by adding Type and then Name.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Name);

	#region ToString Implementation
	#region ToString Implementation
	/// <summary>
	/// Produces the record-style text, for example Precedent { PrecedentId = 7, Class = A, ...,
	/// Version = 2 }; since PrintMembers always returns true, the space before the closing brace is
	/// always added.
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder
			builder = new();

		builder.Append
		(
			value: "Precedent"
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

	/// <summary>
	/// Base members go first, and the comma after them is added only if the base reported writing
	/// something, so the list never starts with a separator; each own property then follows as Name
	/// = value, joined by commas.
	/// </summary>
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
			value: "PrecedentId = "
		);

		// StringBuilder.Append adds nothing for a null string or object, so an absent value prints
		// as PrecedentId = followed directly by the comma.
		builder.Append
		(
			value: PrecedentId
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Class = "
		);

		builder.Append
		(
			value: Class
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "DeleteCode = "
		);

		builder.Append
		(
			value: DeleteCode
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "DeleteDescription = "
		);

		builder.Append
		(
			value: DeleteDescription
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "ParentPrecedentId = "
		);

		builder.Append
		(
			value: ParentPrecedentId
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "PrecedentProfileId = "
		);

		builder.Append
		(
			value: PrecedentProfileId
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "ShortcutPrecedentId = "
		);

		builder.Append
		(
			value: ShortcutPrecedentId
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "CommentaryId = "
		);

		builder.Append
		(
			value: CommentaryId
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "BookmarkName = "
		);

		builder.Append
		(
			value: BookmarkName
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "BookmarkSnippet = "
		);

		// Object-typed values are appended through their own ToString.
		builder.Append
		(
			value: BookmarkSnippet
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Name = "
		);

		builder.Append
		(
			value: Name
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Code = "
		);

		builder.Append
		(
			value: Code
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "FormNumber = "
		);

		builder.Append
		(
			value: FormNumber
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "DocumentType = "
		);

		builder.Append
		(
			value: DocumentType
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "MatterTypeMatterTypeId = "
		);

		builder.Append
		(
			value: MatterTypeMatterTypeId
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "URL = "
		);

		builder.Append
		(
			value: URL
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "TransferType = "
		);

		builder.Append
		(
			value: TransferType
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Locked = "
		);

		builder.Append
		(
			value: Locked
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "OpenInDesktop = "
		);

		// Bools print as True or False.
		builder.Append
		(
			value: OpenInDesktop.ToString()
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Created = "
		);

		// DateTime.ToString() uses the current culture, so this text can differ between machines.
		builder.Append
		(
			value: Created.ToString()
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Hide = "
		);

		builder.Append
		(
			value: Hide.ToString()
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "ImageName = "
		);

		builder.Append
		(
			value: ImageName
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "WordApp = "
		);

		builder.Append
		(
			value: WordApp
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "PdfApp = "
		);

		builder.Append
		(
			value: PdfApp
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Container = "
		);

		// Nested records print their own full ToString form inside this one.
		builder.Append
		(
			value: Container
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "DocumentVersions = "
		);

		builder.Append
		(
			value: DocumentVersions
		);

		builder.Append
		(
			value: ", "
		);

		builder.Append
		(
			value: "Notification = "
		);

		builder.Append
		(
			value: Notification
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
			value: "Version = "
		);

		builder.Append
		(
			value: Version.ToString()
		);

		// Returning true tells ToString that members were written, which triggers the trailing
		// space.
		return true;
	}
	#endregion
	#endregion
}
