namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// The kind of an object in a library (its "wstype"): a container, a document or the value of one
/// of the custom fields. Unknown leads so a missing type is none of them. The service sends the
/// member name as text.
/// </summary>
public enum WsType
{
	Unknown,
	Workspace,
	Folder,
	Cabinet,
	Client,
	Document,
	Email,
	Custom1,
	Custom2,
	Custom3,
	Custom4,
	Custom5,
	Custom6,
	Custom7,
	Custom8,
	Custom9,
	Custom10,
	Custom11,
	Custom12,
	Custom13,
	Custom14,
	Custom15,
	Custom16,
	Custom17,
	Custom18,
	Custom19,
	Custom20,
	Custom21,
	Custom22,
	Custom23,
	Custom24,
	Custom25,
	Custom26,
	Custom27,
	Custom28,
	Custom29,
	Custom30,
	Custom31,
	// Names that callers at another version use for the kinds above.
	_3_I_Amfolder = Folder,
	_2_I_Amcabinet = Cabinet,
	// The kinds that the security agents of the injector name: a matter's workspace and a
	// document's security. Their values follow Custom31's, as the aliases above would otherwise
	// number them after Cabinet.
	Matter = Custom31 + 1,
	Security = Custom31 + 2,
}
