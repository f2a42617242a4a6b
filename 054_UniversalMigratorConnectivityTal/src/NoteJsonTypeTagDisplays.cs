/*
 * Supplies one shared regionalized display value per kind (note, task, fax, SMS, email, phone
 * call). Each is built once with AsText when the class initializes, and its getter returns that
 * same value.
 */
using static System.StringExtensions_Text;

namespace UniversalMigrator.Connectivity.Tallerel;

public static class NoteJsonTypeTagDisplays
{
    public
	static RegionalizedString
	Note
    { get; } = "".AsText();

    public
	static RegionalizedString
	Task
    { get; } = "".AsText();

    public
	static RegionalizedString
	Fax
    { get; } = "".AsText();

    public
	static RegionalizedString
	Sms
    { get; } = "".AsText();

    public
	static RegionalizedString Email
    { get; } = "".AsText();

    public
	static RegionalizedString
	PhoneCall
    { get; } = "".AsText();
}
