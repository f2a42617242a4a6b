using System.Configuration;

namespace UniversalMigrator.Wpf.Config;

/// <summary>
/// The user's saved settings (the designer-made settings class is not in this repository): the
/// licence code last activated.
/// </summary>
internal sealed class Settings : ApplicationSettingsBase
{
	public static Settings Default { get; } = (Settings)Synchronized(new Settings());

	[UserScopedSetting]
	[DefaultSettingValue("")]
	public string License_Code
	{
		get => (string)this[nameof(License_Code)];
		set => this[nameof(License_Code)] = value;
	}
}
