/*
 * Checks how the wizard's form model turns its switches and text fields into engine option
 * objects. It also checks how the migration mode comes from the undo confirmation, how the
 * three-state include-all switch follows the others, and how a connection string is picked by
 * database type. Each test sets properties directly and reads the derived values back.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Tests.UniversalMigratorWpf;

/// <summary>
/// The wizard's form turned into the options the engine runs with.
/// </summary>
public class MigrationDataModelTests
{
	[Fact]
	public void FilledForm_GivesEngineOptions_SwitchedOffKindsGiveNone()
	{
		var Form = new MigrationDataModel
		{
			Include_Contact = true,
			Include_Matter = false,
			Include_DocumentContent_RootPath = true,
			Include_DocumentContent_RootPath_Path = @"C:\Docs",
			Detect_MatterClient_When_ContactHasRole = true,
			Detect_MatterClient_When_ContactHasRole_Text = "Client\nPlaintiff",
		};

		// A switched-off kind gives null rather than an include set to false.
		Assert.True(Form.IInclude_Contact()!.Include);
		Assert.Null(Form.IInclude_Matter());
		Assert.Equal(@"C:\Docs", Form.IInclude_DocumentContent_RootPath()!.Value);
		// The role text is split on line breaks into one entry per line.
		Assert.Equal(new[] { "Client", "Plaintiff" }, Form.IDetect_MatterClient_When_ContactHasRole()!.Value.Text.ToArray());

		Form.Include_DocumentContent_RootPath = false;
		// Turning the switch off drops the option even though the path is still set.
		Assert.Null(Form.IInclude_DocumentContent_RootPath());
	}

	[Fact]
	public void CalendarRange_NeedsBothDates_AndKeepsItsSwitchAsSet()
	{
		var Form = new MigrationDataModel { Include_CalendarEntry_DateRange = false, Include_CalendarEntry_DateRange_Value_From = new DateTime(2024, 1, 1) };
		// With only one date set, the range is null whatever its switch says.
		Assert.Null(Form.IInclude_CalendarEntry_DateRange());

		Form.Include_CalendarEntry_DateRange_Value_Till = new DateTime(2024, 12, 31);
		var Range = Form.IInclude_CalendarEntry_DateRange()!;

		// Once both dates are set the range exists, and Enabled copies the switch, false here,
		// instead of gating the range.
		Assert.False(Range.Enabled);
		Assert.Equal((new DateTime(2024, 1, 1), new DateTime(2024, 12, 31)), (Range.Value.From.DateTime, Range.Value.Till.DateTime));
	}

	[Fact]
	public void TimeActivity_Both_FollowsTheOneSwitch_WhileSplitFollowsEachHalf()
	{
		var Form = new MigrationDataModel { Include_TimeActivity = true, Include_TimeActivity_Billed = true, Include_TimeActivity_Unbilled = false };

		var Both = Form.IInclude_TimeActivity_Both()!;
		var Split = Form.IInclude_TimeActivity()!;

		// Both ignores the two halves and follows Include_TimeActivity alone. Split follows each
		// half, so the unbilled half is null.
		Assert.True(Both.Billed!.Include && Both.Unbilled!.Include);
		Assert.True(Split.Billed!.Include);
		Assert.Null(Split.Unbilled);
	}

	[Theory]
	[InlineData(false, "DELETE", MigrationMode.Default)]
	[InlineData(true, "DELETE", MigrationMode.Undo)]
	[InlineData(true, "delete", MigrationMode.None)]
	[InlineData(true, null, MigrationMode.None)]
	public void Undo_RunsOnlyWhenRequested_AndConfirmedExactly(bool Requested, string? Typed, MigrationMode Expected)
	{
		var Form = new MigrationDataModel { Undo_Requested = Requested, Undo_Confirm_Text_Required = "DELETE", Undo_Confirm_Text_User = Typed };

		// Undo needs both the request and an exact, case-sensitive match of the required text. A
		// request with a mismatch or with null gives None, not Default.
		Assert.Equal(Expected, Form.Migration_Mode);
	}

	[Fact]
	public void IncludeAll_SetsEverySwitch_AndReadsNullWhenTheyDiffer()
	{
		var Form = new MigrationDataModel { Include_All = true };
		Assert.True(Form.Include_All);
		Assert.True(Form.Include_Tag && Form.Include_ContactCustomFieldValue);

		Form.Include_Tag = false;
		// One switch differing from the others makes Include_All read null.
		Assert.Null(Form.Include_All);
	}

	[Theory]
	[InlineData(DatabaseConnectionType.Sqlite, "sqlite")]
	[InlineData(DatabaseConnectionType.Jet, "jet")]
	[InlineData(DatabaseConnectionType.ODBC, "odbc")]
	[InlineData(DatabaseConnectionType.Unknown, "sqlserver")]
	public void Connection_UsesTheStringOfItsType_ElseSqlServers(DatabaseConnectionType Type, string Expected)
	{
		var Connection = new DatabaseConnectionModel
		{
			ConnectionString_Sqlite = "sqlite",
			ConnectionString_Jet = "jet",
			ConnectionString_Odbc = "odbc",
			ConnectionString_SqlServer = "sqlserver",
			ConnectionType = Type,
		};

		// Unknown falls back to the SQL Server string.
		Assert.Equal(Expected, Connection.ConnectionString);
	}
}
