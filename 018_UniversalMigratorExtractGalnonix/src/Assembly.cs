using UniversalMigrator.Extract.Galnonix;

[assembly: GenerateExtractApi]
