using UniversalMigrator.Inject.Folder.Wpf;

namespace UniversalMigrator.Tests.Inject.Folder.Wpf;

/// <summary>
/// The inject-folder form as its tab hands it to the engine: the filled form becomes the engine's options.
/// </summary>
public class FormToOptionsTests
{
	[Fact]
	public void ToOptions_CarriesTheTemplatesAndTheProjectDatabase()
	{
		var Form = new MigrationEngineModel();

		var Options = Form.ToOptions();

		Assert.True(Options.Target_Path_Contact_Template.Enabled);
		Assert.Equal(Form.Target_Path_Contact.Template, Options.Target_Path_Contact_Template.Value);
		Assert.Equal(Form.Project_Connection!.ConnectionType, Options.Project_Database.ConnectionType);
	}
}
