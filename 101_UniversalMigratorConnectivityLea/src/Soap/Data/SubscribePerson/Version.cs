/*
 * Describes one Version element for XmlSerializer, mapping each child element by name onto a
 * string property of an immutable record. Values are set once, through init accessors in an object
 * initializer or during deserialization, and are only read after that.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;

[XmlRoot(ElementName = "Version")]
public record Version : DisplayRecord
{
	/// <summary>
	/// These backing fields are readonly, so after initialization a changed copy can only come from
	/// a record with-expression.
	/// </summary>
	private readonly string _baseVersion;
	private readonly string _recordId;
	private readonly string _userId;
	private readonly string _lastUpdate;
	private readonly string _status;
	private readonly string _firmId;
	private readonly string _instanceGuid;
	private readonly string _modifiedUserId;
	private readonly string _modifiedStaffId;
	[XmlElement(ElementName = "BaseVersion")]
	public string BaseVersion
	{
		get{ return this._baseVersion; }
		init{ this._baseVersion = value; }
	}
	[XmlElement(ElementName = "RecordId")]
	public string RecordId
	{
		get{ return this._recordId; }
		init{ this._recordId = value; }
	}
	[XmlElement(ElementName = "UserId")]
	public string UserId
	{
		get{ return this._userId; }
		init{ this._userId = value; }
	}
	/// <summary>
	/// Kept as raw text with no date parsing here, so a timestamp in any format passes through
	/// unchanged.
	/// </summary>
	[XmlElement(ElementName = "LastUpdate")]
	public string LastUpdate
	{
		get{ return this._lastUpdate; }
		init{ this._lastUpdate = value; }
	}
	[XmlElement(ElementName = "Status")]
	public string Status
	{
		get{ return this._status; }
		init{ this._status = value; }
	}
	[XmlElement(ElementName = "FirmId")]
	public string FirmId
	{
		get{ return this._firmId; }
		init{ this._firmId = value; }
	}
	[XmlElement(ElementName = "InstanceGuid")]
	public string InstanceGuid
	{
		get{ return this._instanceGuid; }
		init{ this._instanceGuid = value; }
	}
	[XmlElement(ElementName = "ModifiedUserId")]
	public string ModifiedUserId
	{
		get{ return this._modifiedUserId; }
		init{ this._modifiedUserId = value; }
	}
	[XmlElement(ElementName = "ModifiedStaffId")]
	public string ModifiedStaffId
	{
		get{ return this._modifiedStaffId; }
		init{ this._modifiedStaffId = value; }
	}

	/// <summary>
	/// Unlike the other properties, this is an auto-property marked nullable; a missing element
	/// leaves it null.
	/// </summary>
	[XmlElement(ElementName = "VersionNum")]
	public string? VersionNum { get; init; }
}
