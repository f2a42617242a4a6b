/*
 * Carries one List element from admin data XML. Each property binds to the child element of the
 * same name. All are strings except Description and Items.
 */
using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "List")]
public record List 
	: DisplayRecord
	, IDeleteCode
{
	[XmlElement(ElementName = "ListId")]
	public string? ListId
	{
		get; init;
	}

	[XmlElement(ElementName = "Name")]
	public string? Name
	{
		get; init;
	}

	/// <summary>
	/// Typed as object rather than string, so what the serializer produces here depends on the
	/// element's XML content.
	/// </summary>
	[XmlElement(ElementName = "Description")]
	public object? Description
	{
		get; init;
	}

	[XmlElement(ElementName = "UserDefinable")]
	public string? UserDefinable
	{
		get; init;
	}

	[XmlElement(ElementName = "DeleteCode")]
	public string? DeleteCode
	{
		get; init;
	}

	[XmlElement(ElementName = "DeleteDescription")]
	public string? DeleteDescription
	{
		get; init;
	}

	/// <summary>
	/// Holds the list's entries from the Items child element.
	/// </summary>
	[XmlElement(ElementName = "Items")]
	public Items Items
	{
		get; init;
	}
}
