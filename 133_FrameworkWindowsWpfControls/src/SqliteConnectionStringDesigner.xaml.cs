/*
 * Mirrors a SQLite connection string as three editable fields (data source, password and default
 * timeout) held in WPF dependency properties. Each field's callback parses the current string into
 * a SqliteConnectionStringBuilder, sets its one keyword and passes the builder to
 * UpdateConnectionString. That method writes the string and the fields back wherever they differ.
 * Edits to the string itself come in through ConnectionStringChanged, which the static constructor
 * hooks.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Data.Sqlite;
using Telerik.Windows.Controls;
using Microsoft.Win32;
using Telerik.Windows.Controls.FileDialogs;
using PostSharp.Patterns.Model;
using Framework.Windows.Wpf.Controls.Database.Properties;

namespace Framework.Windows.Wpf.Controls
{
	public class SqliteConnectionStringDesigner : ConnectionStringDesignerBase
	{
		#region DependencyProperties

		/// <summary>
		/// UpdateConnectionString copies the builder's DefaultTimeout into the field, so this
		/// default holds only until the first sync.
		/// </summary>
		private const int DefaultTimeout_Default = 120;

		/// <summary>
		/// None of the sync methods read DialogType, so it has no effect on the connection string.
		/// </summary>
		public static readonly DependencyProperty DialogTypeProperty = DependencyProperty.Register("DialogType", typeof(DialogType), typeof(SqliteConnectionStringDesigner), new PropertyMetadata(DialogTypeChanged));
		/// <summary>
		/// This property's callback is ConnectionStringCommandTimeoutChanged, which writes the
		/// builder's DefaultTimeout keyword.
		/// </summary>
		public static readonly DependencyProperty ConnectionStringDefaultTimeoutProperty = DependencyProperty.Register("ConnectionStringDefaultTimeout", typeof(int), typeof(SqliteConnectionStringDesigner), new PropertyMetadata(DefaultTimeout_Default, ConnectionStringCommandTimeoutChanged));
		public static readonly DependencyProperty ConnectionStringPasswordProperty = DependencyProperty.Register("ConnectionStringPassword", typeof(string), typeof(SqliteConnectionStringDesigner), new PropertyMetadata(ConnectionStringPasswordChanged));
		public static readonly DependencyProperty ConnectionStringDataSourceProperty = DependencyProperty.Register("ConnectionStringDataSource", typeof(string), typeof(SqliteConnectionStringDesigner), new PropertyMetadata(ConnectionStringDataSourceChanged));

		#endregion

		#region CLR Wrappers

		private static DialogType GetDialogType(DependencyObject d) => (DialogType)d.GetValue(DialogTypeProperty);
		private static void SetDialogType(DependencyObject d, DialogType value) => d.SetValue(DialogTypeProperty, value);
		public DialogType DialogType { get => GetDialogType(this); set => SetDialogType(this, value); }

		private static int GetConnectionStringDefaultTimeout(DependencyObject d) => (int)d.GetValue(ConnectionStringDefaultTimeoutProperty);
		private static void SetConnectionStringDefaultTimeout(DependencyObject d, int value) => d.SetValue(ConnectionStringDefaultTimeoutProperty, value);
		public int ConnectionStringDefaultTimeout { get => GetConnectionStringDefaultTimeout(this); set => SetConnectionStringDefaultTimeout(this, value); }

		private static string GetConnectionStringPassword(DependencyObject d) => (string)d.GetValue(ConnectionStringPasswordProperty);
		private static void SetConnectionStringPassword(DependencyObject d, string value) => d.SetValue(ConnectionStringPasswordProperty, value);
		public string ConnectionStringPassword { get => GetConnectionStringPassword(this); set => SetConnectionStringPassword(this, value); }

		private static string GetConnectionStringDataSource(DependencyObject d) => (string)d.GetValue(ConnectionStringDataSourceProperty);
		private static void SetConnectionStringDataSource(DependencyObject d, string value) => d.SetValue(ConnectionStringDataSourceProperty, value);
		public string ConnectionStringDataSource { get => GetConnectionStringDataSource(this); set => SetConnectionStringDataSource(this, value); }

		#endregion

		private static void DialogTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}
		
		/// <summary>
		/// There is no fallback: text the builder rejects throws out of this method, and only
		/// ConnectionStringChanged catches it.
		/// </summary>
		private static SqliteConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
		{
			var Builder = new SqliteConnectionStringBuilder();
			if (d.GetValue(ConnectionStringProperty) is string ConnectionString)
				Builder.ConnectionString = ConnectionString;
			return Builder;
		}

		static SqliteConnectionStringDesigner()
		{
			ConnectionStringProperty.OverrideMetadata(typeof(SqliteConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
		}

		/// <summary>
		/// Reads the string through GetConnectionStringBuilder instead of e.NewValue; inside a
		/// change callback the stored value is already the new one, so both give the same text.
		/// </summary>
		private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				var Builder = GetConnectionStringBuilder(d);
				UpdateConnectionString(d, Builder);
			}
			catch (ArgumentException ex)
			{
				// Text that does not parse yet is kept as typed, and the fields stay as they are.
				ex.Ignore();
			}
		}

		private static void ConnectionStringServerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			Builder.DataSource = e.NewValue as string;
			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringCommandTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			// A value that is not an int maps back to the default of 120.
			Builder.DefaultTimeout = (e.NewValue as int?) ?? DefaultTimeout_Default;
			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			Builder.Password = e.NewValue as string;
			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringDataSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);
			// Example: setting the data source to "app.db" keeps the parsed password and timeout
			// and stores the rebuilt string. That re-enters ConnectionStringChanged, which finds
			// the fields already matching.
			Builder.DataSource = e.NewValue as string;
			UpdateConnectionString(d, Builder);
		}

		/// <summary>
		/// The string is written first so that the field callbacks raised afterwards rebuild from
		/// the current text and find nothing to change; the != guards end the loop.
		/// </summary>
		private static void UpdateConnectionString(DependencyObject d, SqliteConnectionStringBuilder Builder)
		{
			var Pass = Builder.Password;
			var Source = Builder.DataSource;
			var ConnectionString = Builder.ConnectionString;
			var Timeout = Builder.DefaultTimeout;

			if (GetConnectionString(d) != ConnectionString)
				SetConnectionString(d, ConnectionString);
			if (GetConnectionStringPassword(d) != Pass)
				SetConnectionStringPassword(d, Pass);
			if (GetConnectionStringDataSource(d) != Source)
				SetConnectionStringDataSource(d, Source);
			if (GetConnectionStringDefaultTimeout(d) != Timeout)
				SetConnectionStringDefaultTimeout(d, Timeout);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
		}
	}
}
