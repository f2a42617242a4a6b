/*
 * Maps integer codes to client kinds; zero, the enum's default value, is Unknown.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy;

enum ClientType
{
	Unknown = 0,
	Company = 1,
	Person = 2,
}
