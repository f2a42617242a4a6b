/*
 * Declares the wizard as a WPF Control and provides one nested static class per property, each
 * with a PropertyChanged method matching the PropertyChangedCallback signature, so that the
 * registrations can pass it as the change callback. All of these methods have empty bodies. Code
 * added to one of them runs on every change of that property on any UniversalWizard instance, and
 * sender is that instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace UniversalMigrator.Wpf;

public partial class UniversalWizard
	: Control
{
	static class CurrentTask_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class CurrentTaskController_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	/// <summary>
	/// The registrations use this callback for Page and also for the CurrentTask and
	/// CurrentTaskController keys, so code added here runs for all three; e.Property tells them
	/// apart.
	/// </summary>
	static class Page_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Connect_Content_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Connect_Image_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	/// <summary>
	/// IsBusy callbacks fire when InvokeTaskAsync toggles the Verify and Execute flags; e.NewValue
	/// holds the boxed bool.
	/// </summary>
	static class Page_Connect_IsBusy_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Connect_Title_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Verify_Content_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Verify_Image_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Verify_IsBusy_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Verify_Title_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Configure_Content_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Configure_Image_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Configure_IsBusy_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Configure_Title_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Execute_Content_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Execute_Image_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Execute_IsBusy_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Page_Execute_Title_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	/// <summary>
	/// The method is static, so sender must be cast to UniversalWizard to reach instance state.
	/// </summary>
	static class Title1_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}

	static class Title2_Helpers
	{
		public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{ }
	}
}
