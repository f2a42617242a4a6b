/*
 * Bit flags naming where a package installs; several values can be combined.
 */
namespace UpdateFramework.Data;

[Flags]
public enum InstallLocation
{
	None = 0b0,
	CurrentCache = 0b1,
	ThisExecutable = 0b10,
	Cache = 0b1000_0000_0000
}
