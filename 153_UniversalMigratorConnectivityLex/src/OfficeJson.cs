namespace UniversalMigrator.Connectivity.LexWorkplace;

public partial record OfficeJson : TagJsonBase;
