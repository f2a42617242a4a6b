namespace UniversalMigrator.Extract.IManage.Legacy;

/// <summary>
/// The kind of a caption row (CAPTN KIND_ID): the label of one of the 31 custom columns. Any other
/// kind is Unknown (see CaptionKinds).
/// </summary>
internal enum CaptionKind
{
	Unknown,
	Custom01,
	Custom02,
	Custom03,
	Custom04,
	Custom05,
	Custom06,
	Custom07,
	Custom08,
	Custom09,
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
}
