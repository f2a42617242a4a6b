namespace UniversalMigrator.Connectivity.LexWorkplace;

public partial record MatterTypeJson : TagJsonBase;
