/*
 * Holds fixed limits: 1000 for name and description maxima, Document_Size_Big of 2 GiB,
 * Document_Size_Max of 50 GiB (52428800 × 1024 bytes), and a chunk size of 100 MiB.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class ApiClientLimits
{
	public
		static
		int
		Folder_Name_Max
	{
		get;
	} = 1000;

	public
		static
		int
		Document_Name_Max
	{
		get;
	} = 1_000;

	public
		static
		int
		ProfileAttribute_Description_Max
	{
		get;
	} = 1000;

	public
		static
		long
		Document_Size_Big
	{
		get;
	} = 2147483648L;

	public
		static
		long
		Document_Size_Max
	{
		get;
	} = 52428800L * 1024;

	public
		static
		int
		Document_Size_Max_Chunk
	{
		get;
	} = 100 * 1024 * 1024;
}
