/*
 * Keeps a Pervasive connection string and its separate fields (host, user, password, database and
 * two timeouts) in step as WPF dependency properties. A change on either side runs a callback. The
 * callback loads a PsqlConnectionStringBuilder, applies the one changed value and hands the
 * builder to UpdateConnectionString, which writes back the rebuilt string and each field. Every
 * write there fires the matching callback again, so the comparisons before each set are what end
 * the round trip. The static constructor hooks ConnectionStringProperty for this type so that text
 * edits enter the same path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pervasive.Data.SqlClient;
using Telerik.Windows.Controls;
using Microsoft.Win32;
using Telerik.Windows.Controls.FileDialogs;

namespace Framework.Windows.Wpf.Controls
{
	public class PervasiveConnectionStringDesigner : ConnectionStringDesignerBase
	{
		#region DependencyProperties

		/// <summary>
		/// Defaults for the two timeout properties, also used by their callbacks when the new value
		/// is not an int.
		/// </summary>
		private const int ConnectTimeout_Default = 30;
		private const int CommandTimeout_Default = 120;

		/// <summary>
		/// UpdateConnectionString copies the builder's timeouts back into these fields, so these
		/// defaults last only until the first connection string is parsed; after that the fields
		/// show whatever the builder reports.
		/// </summary>
		public static readonly DependencyProperty ConnectionStringConnectTimeoutProperty = DependencyProperty.Register("ConnectionStringConnectTimeout", typeof(int), typeof(PervasiveConnectionStringDesigner), new PropertyMetadata(ConnectTimeout_Default, ConnectionStringConnectTimeoutChanged));
		public static readonly DependencyProperty ConnectionStringCommandTimeoutProperty = DependencyProperty.Register("ConnectionStringCommandTimeout", typeof(int), typeof(PervasiveConnectionStringDesigner), new PropertyMetadata(CommandTimeout_Default, ConnectionStringCommandTimeoutChanged));
		public static readonly DependencyProperty ConnectionStringServerProperty = DependencyProperty.Register("ConnectionStringServer", typeof(string), typeof(PervasiveConnectionStringDesigner), new PropertyMetadata(ConnectionStringServerChanged));
		public static readonly DependencyProperty ConnectionStringUserProperty = DependencyProperty.Register("ConnectionStringUser", typeof(string), typeof(PervasiveConnectionStringDesigner), new PropertyMetadata(ConnectionStringUserChanged));
		public static readonly DependencyProperty ConnectionStringPasswordProperty = DependencyProperty.Register("ConnectionStringPassword", typeof(string), typeof(PervasiveConnectionStringDesigner), new PropertyMetadata(ConnectionStringPasswordChanged));
		public static readonly DependencyProperty ConnectionStringDatabaseProperty = DependencyProperty.Register("ConnectionStringDatabase", typeof(string), typeof(PervasiveConnectionStringDesigner), new PropertyMetadata(ConnectionStringDatabaseChanged));
		/// <summary>
		/// These two switches have no change callback and play no part in keeping the connection
		/// string in step.
		/// </summary>
		public static readonly DependencyProperty DatabaseListEnabledProperty = DependencyProperty.Register("DatabaseListEnabled", typeof(bool), typeof(PervasiveConnectionStringDesigner), new PropertyMetadata(true));
		public static readonly DependencyProperty DatabaseListSystemEnabledProperty = DependencyProperty.Register("DatabaseListSystemEnabled", typeof(bool), typeof(PervasiveConnectionStringDesigner), new PropertyMetadata(false));

		#endregion
		
		#region CLR Wrappers

		/// <summary>
		/// The static accessors take any DependencyObject so that the static change callbacks can
		/// read and write the fields of the instance they were raised on.
		/// </summary>
		private static string GetConnectionStringServer(DependencyObject d) => (string)d.GetValue(ConnectionStringServerProperty);
		private static void SetConnectionStringServer(DependencyObject d, string value) => d.SetValue(ConnectionStringServerProperty, value);
		public string ConnectionStringServer { get => GetConnectionStringServer(this); set => SetConnectionStringServer(this, value); }

		private static int GetConnectionStringConnectTimeout(DependencyObject d) => (int)d.GetValue(ConnectionStringConnectTimeoutProperty);
		private static void SetConnectionStringConnectTimeout(DependencyObject d, int value) => d.SetValue(ConnectionStringConnectTimeoutProperty, value);
		public int ConnectionStringConnectTimeout { get => GetConnectionStringConnectTimeout(this); set => SetConnectionStringConnectTimeout(this, value); }

		private static int GetConnectionStringCommandTimeout(DependencyObject d) => (int)d.GetValue(ConnectionStringCommandTimeoutProperty);
		private static void SetConnectionStringCommandTimeout(DependencyObject d, int value) => d.SetValue(ConnectionStringCommandTimeoutProperty, value);
		public int ConnectionStringCommandTimeout { get => GetConnectionStringCommandTimeout(this); set => SetConnectionStringCommandTimeout(this, value); }

		private static string GetConnectionStringUser(DependencyObject d) => (string)d.GetValue(ConnectionStringUserProperty);
		private static void SetConnectionStringUser(DependencyObject d, string value) => d.SetValue(ConnectionStringUserProperty, value);
		public string ConnectionStringUser { get => GetConnectionStringUser(this); set => SetConnectionStringUser(this, value); }

		private static string GetConnectionStringPassword(DependencyObject d) => (string)d.GetValue(ConnectionStringPasswordProperty);
		private static void SetConnectionStringPassword(DependencyObject d, string value) => d.SetValue(ConnectionStringPasswordProperty, value);
		public string ConnectionStringPassword { get => GetConnectionStringPassword(this); set => SetConnectionStringPassword(this, value); }

		private static string GetConnectionStringDatabase(DependencyObject d) => (string)d.GetValue(ConnectionStringDatabaseProperty);
		private static void SetConnectionStringDatabase(DependencyObject d, string value) => d.SetValue(ConnectionStringDatabaseProperty, value);
		public string ConnectionStringDatabase { get => GetConnectionStringDatabase(this); set => SetConnectionStringDatabase(this, value); }

		private static bool GetDatabaseListEnabled(DependencyObject d) => (bool)d.GetValue(DatabaseListEnabledProperty);
		private static void SetDatabaseListEnabled(DependencyObject d, bool value) => d.SetValue(DatabaseListEnabledProperty, value);
		public bool DatabaseListEnabled { get => GetDatabaseListEnabled(this); set => SetDatabaseListEnabled(this, value); }

		private static bool GetDatabaseListSystemEnabled(DependencyObject d) => (bool)d.GetValue(DatabaseListSystemEnabledProperty);
		private static void SetDatabaseListSystemEnabled(DependencyObject d, bool value) => d.SetValue(DatabaseListSystemEnabledProperty, value);
		public bool DatabaseListSystemEnabled { get => GetDatabaseListSystemEnabled(this); set => SetDatabaseListSystemEnabled(this, value); }

		#endregion

		/// <summary>
		/// Normally parses ConnectionStringProperty, so keywords that have no field of their own
		/// survive each rebuild; a null string gives an empty builder. The fallback ignores the
		/// unparseable text, so editing any field while the string is invalid replaces that text
		/// with one built from the fields.
		/// </summary>
		private static PsqlConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
		{
			var Builder = new PsqlConnectionStringBuilder();
			try
			{
				if (d.GetValue(ConnectionStringProperty) is string ConnectionString)
					Builder.ConnectionString = ConnectionString;
			}
			catch (Exception)
			{
				// An unparseable string falls back to the separate fields, which hold the last parsed values.
				Builder = new PsqlConnectionStringBuilder();
				Builder.Host = GetConnectionStringServer(d);
				Builder.UserID = GetConnectionStringUser(d);
				Builder.Password = GetConnectionStringPassword(d);
				// A null database goes in as an empty string, the same rule
				// ConnectionStringDatabaseChanged applies.
				Builder.DatabaseName = GetConnectionStringDatabase(d) ?? "";
				Builder.ConnectionTimeout = GetConnectionStringConnectTimeout(d);
				Builder.InitialCommandTimeout = GetConnectionStringCommandTimeout(d);
			}
			return Builder;
		}

		static PervasiveConnectionStringDesigner()
		{
			// OverrideMetadata swaps the callback only for this type and its subclasses; other
			// owners of the property keep their own metadata.
			ConnectionStringProperty.OverrideMetadata(typeof(PervasiveConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
		}

		/// <summary>
		/// Parses e.NewValue directly rather than calling GetConnectionStringBuilder, so invalid
		/// text never triggers the field fallback and is never rewritten here.
		/// </summary>
		private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = new PsqlConnectionStringBuilder();
			try
			{
				if (e.NewValue is string ConnectionString)
					Builder.ConnectionString = ConnectionString;
			}
			catch (Exception)
			{
				// A string that does not parse yet is left as typed and the fields keep their values.
				return;
			}
			// If the builder renders the string differently from the typed text, its rendering
			// replaces the text; that write re-enters this callback, which then finds every value
			// equal.
			UpdateConnectionString(d, Builder);
		}

		/// <summary>
		/// Example: setting ConnectionStringServer to "srv1" rebuilds the string with the new host
		/// and stores it. That re-enters ConnectionStringChanged, which finds the server field
		/// already holding "srv1" and stops.
		/// </summary>
		private static void ConnectionStringServerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			Builder.Host = e.NewValue as string;
			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringUserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			Builder.UserID = e.NewValue as string;
			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringConnectTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			// A value that is not an int turns into null through "as int?" and maps back to the
			// default of 30.
			Builder.ConnectionTimeout = (e.NewValue as int?) ?? ConnectTimeout_Default;
			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringCommandTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			Builder.InitialCommandTimeout = (e.NewValue as int?) ?? CommandTimeout_Default;
			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			Builder.Password = e.NewValue as string;
			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringDatabaseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			// Example: clearing the database to null puts "" in the builder; the field is then set
			// to "", and its callback runs once more with the same result and changes nothing.
			Builder.DatabaseName = (e.NewValue as string) ?? "";
			UpdateConnectionString(d, Builder);
		}

		/// <summary>
		/// Writes the string before the fields. Each set fires that property's callback, which
		/// rebuilds from the stored string; because the string is already current, those nested
		/// calls find every value equal. The != guards skip unchanged values, and that is what
		/// stops the callbacks from bouncing back and forth.
		/// </summary>
		private static void UpdateConnectionString(DependencyObject d, PsqlConnectionStringBuilder Builder)
		{
			var Server = Builder.Host;
			var Login = Builder.UserID;
			var Pass = Builder.Password;
			var Database = Builder.DatabaseName;
			var Timeout = Builder.ConnectionTimeout;
			var InitialCommandTimeout = Builder.InitialCommandTimeout;
			var ConnectionString = Builder.ConnectionString;

			if (GetConnectionString(d) != ConnectionString)
				SetConnectionString(d, ConnectionString);
			if (GetConnectionStringServer(d) != Server)
				SetConnectionStringServer(d, Server);
			if (GetConnectionStringUser(d) != Login)
				SetConnectionStringUser(d, Login);
			if (GetConnectionStringPassword(d) != Pass)
				SetConnectionStringPassword(d, Pass);
			if (GetConnectionStringDatabase(d) != Database)
				SetConnectionStringDatabase(d, Database);
			if (GetConnectionStringConnectTimeout(d) != Timeout)
				SetConnectionStringConnectTimeout(d, Timeout);
			if (GetConnectionStringCommandTimeout(d) != InitialCommandTimeout)
				SetConnectionStringCommandTimeout(d, InitialCommandTimeout);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
		}
	}
}
