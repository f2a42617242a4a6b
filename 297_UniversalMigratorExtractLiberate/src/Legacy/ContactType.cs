/*
 * Names contact-type integer codes; only the values 0 and 1 are defined.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy;

enum ContactType
{
	Unknown = 0,
	Unknown1 = 1,
}
