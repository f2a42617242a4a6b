namespace UniversalMigrator.Connectivity.LexWorkplace;

public class MatterTagEndpoint : Endpoint<MatterTagJson>
{
}
