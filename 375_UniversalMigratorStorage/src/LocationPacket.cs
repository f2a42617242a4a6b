/*
 * A location is a category packet and adds no members of its own.
 */
namespace UniversalMigrator.Storage;

public class LocationPacket : CategoryPacket;
