/*
 * Maps a Sync element, holding one nested Timesheet, a Type attribute and any loose text inside
 * the element, onto an immutable record.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Timesheet;

[XmlRoot(ElementName = "Sync")]
public record Sync : DisplayRecord
{
	private readonly Timesheet _timesheet;
	private readonly string _type;
	private readonly string _text;
	[XmlElement(ElementName = "Timesheet")]
	public Timesheet Timesheet
	{
		get{ return this._timesheet; }
		init{ this._timesheet = value; }
	}
	[XmlAttribute(AttributeName = "Type")]
	public string Type
	{
		get{ return this._type; }
		init{ this._type = value; }
	}
	/// <summary>
	/// XmlText collects the character data that appears directly inside Sync, next to the Timesheet
	/// child element.
	/// </summary>
	[XmlText()]
	public string Text
	{
		get{ return this._text; }
		init{ this._text = value; }
	}
}
