namespace UniversalMigrator.Extract.Selrelin.Legacy;

/// <summary>
/// Names of the matter, file and folder tables and of their columns; each name is its member's
/// own, read through interpolation.
/// </summary>
internal enum Feature
{
	Matter,
	File_System_File,
	File_System_File_Folder,
	User,
	Name,
	Description,
	Matter_Id,
	Reference_Code,
	Client_Id,
	Supervisor_User_Id,
	CoCounsel_1_User_Id,
	CoCounsel_2_User_Id,
	Office_Id,
	ProblemCode_Id,
	SpecialProblemCode_Id,
	Funding_Id,
	CloseCode_Id,
	MatterStage_Id,
	Opened_At,
	Closed_At,
	Destroy_At,
	Content,
	Content_Text,
	Content_Size,
	DocType_Id,
}
