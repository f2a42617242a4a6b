namespace UniversalMigrator.Connectivity.LexWorkplace;

public partial record MatterTagJson : TagJsonBase;
