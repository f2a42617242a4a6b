/*
 * Binds one MatterCategory element to optional string properties. It adds a debugger display
 * showing the category id and name on top of the base record's display.
 */
using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "MatterCategory")]
public record MatterCategory 
	: DisplayRecord
	, IDeleteCode
{
	[XmlElement(ElementName = "MatterCategoryId")]
	public string? MatterCategoryId
	{
		get; init;
	}

	[XmlElement(ElementName = "Name")]
	public string? Name
	{
		get; init;
	}

	[XmlElement(ElementName = "OSUnique")]
	public string? OSUnique
	{
		get; init;
	}

	[XmlElement(ElementName = "DeleteCode")]
	public string? DeleteCode
	{
		get; init;
	}

	[XmlElement(ElementName = "ShortName")]
	public string? ShortName
	{
		get; init;
	}

	/// <summary>
	/// Builds on the base builder chain: the base output comes first, then MatterCategoryId goes
	/// into the Id part and Name into the Data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(MatterCategoryId)
		.Data.Add(Name)
		;
}
