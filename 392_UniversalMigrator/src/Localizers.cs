namespace UniversalMigrator
{
	public static class Localizers
	{
		/// <summary>
		/// Names every type by its friendly name.
		/// </summary>
		public static Localizer Default { get; } = new FriendlyNameLocalizer();

		private sealed class FriendlyNameLocalizer : Localizer
		{
			protected override string? TryLocalizeInternal(Type Type) => Type.GetFriendlyName();
		}
	}
}
