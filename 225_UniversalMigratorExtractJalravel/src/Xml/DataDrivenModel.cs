/*
 * Maps a "ddmodel" XML document into records that XmlSerializer fills through their init-only
 * properties: a model holds attributes and attribute groups, and an attribute holds ValueNode
 * children, two of which use subclasses that carry extra XML attributes. Each record adds its own
 * fields to a DisplayBuilder after the base record has added its part. Each record also writes
 * text of the form "TypeName { ... }". Its PrintMembers calls the base first and adds a ", "
 * separator only when the base reports that it wrote something.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

/// <summary>
/// XmlSerializer accepts this type as a document root only when the root element is named exactly
/// "ddmodel"; XML names are case-sensitive.
/// </summary>
[XmlRoot(ElementName = "ddmodel")]
public record DataDrivenModel : DisplayRecord {
	[XmlAttribute(AttributeName = "id")]
	public string Id { get; init; }

	[XmlAttribute(AttributeName = "name")]
	public string Name { get; init; }

	[XmlAttribute(AttributeName = "extends")]
	public string Extends { get; init; }


	[XmlAttribute(AttributeName = "clientContacts")]
	public string ClientContacts { get; init; }

	/// <summary>
	/// Fills the Id, Data and Postfix sections after the base has run. Extends goes to Postfix only
	/// when IsNotBlank holds, so Extends "base" adds "Extends:base" and a blank value adds nothing.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		DisplayBuilder Result = base.GetDebuggerDisplayBuilder(Builder);
		Result.Id.Add(Id);
		Result.Data.Add(Name);
		Result.Postfix.If(Extends.IsNotBlank()).Add(nameof(Extends) + ":" + Extends);
		return Result;
	}

	/// <summary>
	/// Each child element becomes a ValueNode; when the element is absent the property stays null,
	/// and the debugger and print code below must allow for that.
	/// </summary>
	[XmlElement(ElementName = "category")]
	public ValueNode Category { get; init; }

	[XmlElement(ElementName = "instance")]
	public ValueNode Instance { get; init; }

	[XmlElement(ElementName = "description")]
	public ValueNode Description { get; init; }

	[XmlElement(ElementName = "sqlname")]
	public ValueNode SqlTable { get; init; }

	[XmlElement(ElementName = "profile")]
	public ValueNode Profile { get; init; }

	[XmlElement(ElementName = "booklettitle")]
	public ValueNode BookletTitle { get; init; }


	/// <summary>
	/// Because XmlElement is placed on a list, repeated attribute elements sit directly under
	/// ddmodel with no wrapper element, in document order.
	/// </summary>
	[XmlElement(ElementName = "attribute")]
	public List<DataDrivenAttribute> Attributes { get; init; }

	[XmlElement(ElementName = "attributegroup")]
	public List<DataDrivenAttributeGroup> AttributeGroups { get; init; }

	#region Print Members
	/// <summary>
	/// Writes "DataDrivenModel { ... }". PrintMembers here always returns true, so the space before
	/// the closing brace is always written.
	/// </summary>
	public override string ToString() {
		System.Text.StringBuilder Builder = new System.Text.StringBuilder();
		Builder.Append(nameof(DataDrivenModel));
		Builder.Append(" { ");
		if (PrintMembers(Builder)) {
			Builder.Append(" ");
		}
		Builder.Append("}");
		return Builder.ToString();
	}

	/// <summary>
	/// Appends every property in a fixed order. A null value appends nothing, so a missing element
	/// prints as "Category = ". The two lists go through List.ToString, which gives the list type
	/// name, not the items.
	/// </summary>
	protected override bool PrintMembers(System.Text.StringBuilder builder) {
		if (base.PrintMembers(builder)) {
			builder.Append(", ");
		}
		builder.Append(nameof(Id));
		builder.Append(" = ");
		builder.Append((object)Id);
		builder.Append(", ");
		builder.Append(nameof(Name));
		builder.Append(" = ");
		builder.Append((object)Name);
		builder.Append(", ");
		builder.Append(nameof(Extends));
		builder.Append(" = ");
		builder.Append((object)Extends);
		builder.Append(", ");
		builder.Append(nameof(ClientContacts));
		builder.Append(" = ");
		builder.Append((object)ClientContacts);
		builder.Append(", ");
		builder.Append(nameof(Category));
		builder.Append(" = ");
		builder.Append(Category);
		builder.Append(", ");
		builder.Append(nameof(Instance));
		builder.Append(" = ");
		builder.Append(Instance);
		builder.Append(", ");
		builder.Append(nameof(Description));
		builder.Append(" = ");
		builder.Append(Description);
		builder.Append(", ");
		builder.Append(nameof(SqlTable));
		builder.Append(" = ");
		builder.Append(SqlTable);
		builder.Append(", ");
		builder.Append(nameof(Profile));
		builder.Append(" = ");
		builder.Append(Profile);
		builder.Append(", ");
		builder.Append(nameof(BookletTitle));
		builder.Append(" = ");
		builder.Append(BookletTitle);
		builder.Append(", ");
		builder.Append(nameof(Attributes));
		builder.Append(" = ");
		builder.Append(Attributes);
		builder.Append(", ");
		builder.Append(nameof(AttributeGroups));
		builder.Append(" = ");
		builder.Append(AttributeGroups);
		return true;
	}
	#endregion

}

/// <summary>
/// One attribute element of a model: role and onetomany are XML attributes, and the rest are child
/// elements.
/// </summary>
public record DataDrivenAttribute : DisplayRecord {
	[XmlAttribute(AttributeName = "role")]
	public string Role { get; init; }

	[XmlAttribute(AttributeName = "onetomany")]
	public string OneToMany { get; init; }

	[XmlElement(ElementName = "name")]
	public ValueNode Name { get; init; }

	[XmlElement(ElementName = "description")]
	public ValueNode Description { get; init; }

	[XmlElement(ElementName = "attributegroup")]
	public ValueNode AttributeGroup { get; init; }

	/// <summary>
	/// The "mandatory" element is kept as a ValueNode, and its text is not turned into a bool here.
	/// </summary>
	[XmlElement(ElementName = "mandatory")]
	public ValueNode Required { get; init; }

	[XmlElement(ElementName = "sqlname")]
	public ValueNode SqlColumn { get; init; }

	[XmlElement(ElementName = "sqlsize")]
	public ValueNode SqlSize { get; init; }

	/// <summary>
	/// Uses the subclass so that the uicontrol and sqlclass elements can also carry their own XML
	/// attributes.
	/// </summary>
	[XmlElement(ElementName = "uicontrol")]
	public UiClassValueNode UiClass { get; init; }

	[XmlElement(ElementName = "sqlclass")]
	public SqlClassValueNode SqlClass { get; init; }

	/// <summary>
	/// The null-conditional reads let an attribute with no name or sqlname element still display,
	/// adding null instead of throwing.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		DisplayBuilder Result = base.GetDebuggerDisplayBuilder(Builder);
		Result.Data.Add(Name?.Value);
		Result.Postfix.Add(SqlColumn?.Value);
		return Result;
	}

	#region Print Members
	public override string ToString() {
		System.Text.StringBuilder Builder = new System.Text.StringBuilder();
		Builder.Append(nameof(DataDrivenAttribute));
		Builder.Append(" { ");
		if (PrintMembers(Builder)) {
			Builder.Append(" ");
		}
		Builder.Append("}");
		return Builder.ToString();
	}

	/// <summary>
	/// Same pattern as the model: base fields first, then the fields in declaration order, with
	/// nested nodes printed through their own ToString.
	/// </summary>
	protected override bool PrintMembers(System.Text.StringBuilder builder) {
		if (base.PrintMembers(builder)) {
			builder.Append(", ");
		}
		builder.Append(nameof(Role));
		builder.Append(" = ");
		builder.Append((object)Role);
		builder.Append(", ");
		builder.Append(nameof(OneToMany));
		builder.Append(" = ");
		builder.Append((object)OneToMany);
		builder.Append(", ");
		builder.Append(nameof(Name));
		builder.Append(" = ");
		builder.Append((object)Name);
		builder.Append(", ");
		builder.Append(nameof(Description));
		builder.Append(" = ");
		builder.Append((object)Description);
		builder.Append(", ");
		builder.Append(nameof(AttributeGroup));
		builder.Append(" = ");
		builder.Append((object)AttributeGroup);
		builder.Append(", ");
		builder.Append(nameof(Required));
		builder.Append(" = ");
		builder.Append((object)Required);
		builder.Append(", ");
		builder.Append(nameof(SqlColumn));
		builder.Append(" = ");
		builder.Append((object)SqlColumn);
		builder.Append(", ");
		builder.Append(nameof(SqlSize));
		builder.Append(" = ");
		builder.Append((object)SqlSize);
		builder.Append(", ");
		builder.Append(nameof(UiClass));
		builder.Append(" = ");
		builder.Append((object)UiClass);
		builder.Append(", ");
		builder.Append(nameof(SqlClass));
		builder.Append(" = ");
		builder.Append((object)SqlClass);
		return true;
	}
	#endregion

}

/// <summary>
/// A uicontrol element: the inherited ValueNode content plus attributes that describe how the
/// control is shown.
/// </summary>
public record UiClassValueNode : ValueNode {
	[XmlAttribute(AttributeName = "model")]
	public string Model { get; init; }

	/// <summary>
	/// The XML attribute name contains a dot, so "label.title" must be matched exactly as written.
	/// </summary>
	[XmlAttribute(AttributeName = "label.title")]
	public string Label { get; init; }

	/// <summary>
	/// Unlike the other attribute names here, this one starts with a capital letter, so an
	/// attribute spelled "category" would not bind and Category would stay null.
	/// </summary>
	[XmlAttribute(AttributeName = "Category")]
	public string Category { get; init; }

	[XmlAttribute(AttributeName = "dropdownstyle")]
	public string DropDownStyle { get; init; }

	/// <summary>
	/// The elements attribute is kept as one raw string; nothing here splits it into items.
	/// </summary>
	[XmlAttribute(AttributeName = "elements")]
	public string DropDownItems { get; init; }

	/// <summary>
	/// Height stays text, and no number is parsed, so a value such as "abc" still deserializes.
	/// </summary>
	[XmlAttribute(AttributeName = "height")]
	public string Height { get; init; }

	/// <summary>
	/// The label goes in the Data section and the model in the Postfix section, after the inherited
	/// display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		DisplayBuilder Result = base.GetDebuggerDisplayBuilder(Builder);
		Result.Data.Add(Label);
		Result.Postfix.Add(Model);
		return Result;
	}

	#region Print Members
	public override string ToString() {
		System.Text.StringBuilder Builder = new System.Text.StringBuilder();
		Builder.Append(nameof(UiClassValueNode));
		Builder.Append(" { ");
		if (PrintMembers(Builder)) {
			Builder.Append(" ");
		}
		Builder.Append("}");
		return Builder.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder builder) {
		if (base.PrintMembers(builder)) {
			builder.Append(", ");
		}
		builder.Append(nameof(Model));
		builder.Append(" = ");
		builder.Append((object)Model);
		builder.Append(", ");
		builder.Append(nameof(Label));
		builder.Append(" = ");
		builder.Append((object)Label);
		builder.Append(", ");
		builder.Append(nameof(Category));
		builder.Append(" = ");
		builder.Append((object)Category);
		builder.Append(", ");
		builder.Append(nameof(DropDownStyle));
		builder.Append(" = ");
		builder.Append((object)DropDownStyle);
		builder.Append(", ");
		builder.Append(nameof(DropDownItems));
		builder.Append(" = ");
		builder.Append((object)DropDownItems);
		builder.Append(", ");
		builder.Append(nameof(Height));
		builder.Append(" = ");
		builder.Append((object)Height);
		return true;
	}
	#endregion
}

/// <summary>
/// A sqlclass element: the inherited ValueNode content plus attributes on that element.
/// </summary>
public record SqlClassValueNode : ValueNode {
	/// <summary>
	/// ManyToMany and Singleton keep the raw attribute text; any true or false meaning is left to
	/// the caller.
	/// </summary>
	[XmlAttribute(AttributeName = "manytomany")]
	public string ManyToMany { get; init; }

	[XmlAttribute(AttributeName = "singleton")]
	public string Singleton { get; init; }

	[XmlAttribute(AttributeName = "model")]
	public string Model { get; init; }

	/// <summary>
	/// Only Model is added to the display, in the Postfix section; ManyToMany and Singleton show up
	/// only in ToString.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		DisplayBuilder Result = base.GetDebuggerDisplayBuilder(Builder);
		Result.Postfix.Add(Model);
		return Result;
	}

	#region Print Members
	public override string ToString() {
		System.Text.StringBuilder Builder = new System.Text.StringBuilder();
		Builder.Append(nameof(SqlClassValueNode));
		Builder.Append(" { ");
		if (PrintMembers(Builder)) {
			Builder.Append(" ");
		}
		Builder.Append("}");
		return Builder.ToString();
	}

	/// <summary>
	/// Appends ManyToMany, Singleton and Model after the base members, and always returns true, so
	/// the caller adds the space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(System.Text.StringBuilder builder) {
		if (base.PrintMembers(builder)) {
			builder.Append(", ");
		}
		builder.Append(nameof(ManyToMany));
		builder.Append(" = ");
		builder.Append((object)ManyToMany);
		builder.Append(", ");
		builder.Append(nameof(Singleton));
		builder.Append(" = ");
		builder.Append((object)Singleton);
		builder.Append(", ");
		builder.Append(nameof(Model));
		builder.Append(" = ");
		builder.Append((object)Model);
		return true;
	}
	#endregion
}
