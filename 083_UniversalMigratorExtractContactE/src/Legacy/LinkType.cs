/*
 * Kinds of link between records; zero, the default value, means Unknown.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal enum LinkType : int
{
	Unknown = 0,
	ContactContactLink = 1,
	Unknown_3205 = 2,
	Unknown_3207 = 3,
}
