namespace UniversalMigrator.Connectivity.Pelvato;

partial class SbClient
{
}
