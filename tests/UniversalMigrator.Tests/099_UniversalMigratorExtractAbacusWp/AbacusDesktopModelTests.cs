using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Wpf;

namespace UniversalMigrator.Tests.Extract.Abacus.Wpf;

/// <summary>
/// The Abacus screen's form turned into the options the engine runs with.
/// </summary>
public class AbacusDesktopModelTests
{
	[Fact]
	public void Form_GivesEngineOptions_WithBothEventConversionsOn()
	{
		var Form = new MigrationEngineModel { Include_Contact = true, Include_Matter = false, Convert_Events_To_TaskEntries = RecordTypeConversion.Always };

		var Options = Form.ToOptions();

		Assert.True(Options.Include_Contact!.Include);
		Assert.Null(Options.Include_Matter);
		// The conversions are handed on switched on, the calendar one at the engine's default.
		Assert.Equal(RecordTypeConversion.Default, Options.Convert_Event_To_CalendarEntry.TryGetValue());
		Assert.Equal(RecordTypeConversion.Always, Options.Convert_Event_To_TaskEntry.TryGetValue());
	}
}
