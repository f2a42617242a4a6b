/*
 * Gives implementing types a contact id, settable only during object initialization.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public interface IHasContactId
{
    string ContactId { get; init; }
}
