namespace UniversalMigrator.Connectivity.LexWorkplace;

public class MatterEndpoint : Endpoint<MatterJson>
{
}
