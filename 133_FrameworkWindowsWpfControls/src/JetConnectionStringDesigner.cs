/*
 * Keeps an OLE DB connection string for a Jet or ACE database file in step with separate data
 * source and provider properties. Each change callback parses the current string with
 * OleDbConnectionStringBuilder, changes one key and passes the builder to UpdateConnectionString,
 * which writes back only the values that differ so the nested callbacks stop. When a data source
 * is set, the provider is chosen from the file extension, and setting it runs the provider
 * callback to rebuild the string again.
 */
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.FileDialogs;

namespace Framework.Windows.Wpf.Controls
{
    public class JetConnectionStringDesigner
        : ConnectionStringDesignerBase
    {
        #region DependencyProperty
        public static readonly DependencyProperty DialogTypeProperty = DependencyProperty.Register("DialogType", typeof(DialogType), typeof(JetConnectionStringDesigner), new(DialogTypeChanged));
        public static readonly DependencyProperty ConnectionStringDataSourceProperty = DependencyProperty.Register("ConnectionStringDataSource", typeof(string), typeof(JetConnectionStringDesigner), new(ConnectionStringDataSourceChanged));
        public static readonly DependencyProperty ConnectionStringProviderProperty = DependencyProperty.Register("ConnectionStringProvider", typeof(string), typeof(JetConnectionStringDesigner), new(ConnectionStringProviderChanged));

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        static JetConnectionStringDesigner()
        {
            // Adds this class's parse callback to the inherited ConnectionString property, so
            // edits to the raw string reach the data source and provider fields.
            ConnectionStringProperty.OverrideMetadata(typeof(JetConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
        }

        #region Property Setter/Getter

        private static DialogType GetDialogType(DependencyObject d)
            => (DialogType)d.GetValue(DialogTypeProperty);

        private static void SetDialogType(DependencyObject d, DialogType value)
            => d.SetValue(DialogTypeProperty, value);

        private static string GetConnectionStringDataSource(DependencyObject d)
            => (string)d.GetValue(ConnectionStringDataSourceProperty);
        private static void SetConnectionStringDataSource(DependencyObject d, string? value)
            => d.SetValue(ConnectionStringDataSourceProperty, value);

        private static string GetConnectionStringProvider(DependencyObject d)
            => (string)d.GetValue(ConnectionStringProviderProperty);
        private static void SetConnectionStringProvider(DependencyObject d, string? value)
            => d.SetValue(ConnectionStringProviderProperty, value);
        #endregion

        #region Property Event Callbacks

        public DialogType DialogType { get => GetDialogType(this); set => SetDialogType(this, value); }
        public string ConnectionStringDataSource { get => GetConnectionStringDataSource(this); set => SetConnectionStringDataSource(this, value); }
        public string ConnectionStringProvider { get => GetConnectionStringProvider(this); set => SetConnectionStringProvider(this, value); }
        #endregion
        private static void DialogTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Yields an empty builder when ConnectionString holds no string; parsing malformed text
        /// throws ArgumentException, which only ConnectionStringChanged catches.
        /// </summary>
        private static OleDbConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
        {
            var builder = new OleDbConnectionStringBuilder();

            if (d.GetValue(ConnectionStringProperty) is string cs)
            {
                builder.ConnectionString = cs;
            }
            return builder;
        }
        private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var builder = GetConnectionStringBuilder(d);
                UpdateConnectionString(d, builder);
            }
            catch (ArgumentException ex)
            {
                // Text that does not parse yet is kept as typed, and the fields stay as they are.
                ex.Ignore();
            }
        }
        private static void ConnectionStringServerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var builder = GetConnectionStringBuilder(d);
            builder.DataSource = e.NewValue as string;
            UpdateConnectionString(d, builder);
        }
        /// <summary>
        /// The string is updated with the new data source first, and the provider is then inferred
        /// from the same builder value.
        /// </summary>
        private static void ConnectionStringDataSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var builder = GetConnectionStringBuilder(d);
            builder.DataSource = e.NewValue as string;
            UpdateConnectionString(d, builder);
            // With no data source given, the current provider is kept.
            if (builder.DataSource.IsNotBlank())
            {
                var P = "";
                try
                {
                    // For "Sales.accdb" the extension ".accdb" matches the first test and selects
                    // the ACE 12.0 provider, while "Old.mdb" selects Jet 4.0.
                    var E = System.IO.Path.GetExtension(builder.DataSource);
                    // The comparison ignores letter case, so the extension matches in any case.
                    if (E.Equals(".ACCDB", StringComparison.OrdinalIgnoreCase))
                    {
                        P = "Microsoft.ACE.OLEDB.12.0";
                    }
                    else if (E.Equals(".MDB", StringComparison.OrdinalIgnoreCase))
                    {
                        P = "Microsoft.Jet.OLEDB.4.0";
                    }
                }
                catch (Exception ex)
                {
                    ex.Ignore();
                }
                // Any other extension, or an error while reading the extension, leaves P empty, so
                // the provider already in the string is kept.
                if (P.IsNotBlank())
                {
                    if (d is JetConnectionStringDesigner Designer)
                    {
                        // Setting the property runs ConnectionStringProviderChanged, which writes
                        // the new provider into the connection string.
                        Designer.ConnectionStringProvider = P;
                    }
                }
            }
        }
        private static void ConnectionStringProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var builder = GetConnectionStringBuilder(d);
            builder.Provider = e.NewValue as string;
            UpdateConnectionString(d, builder);
        }

        /// <summary>
        /// The data source and provider are read before the string is set, because setting it runs
        /// ConnectionStringChanged, which parses again and may set the fields itself.
        /// </summary>
        private static void UpdateConnectionString(DependencyObject d, OleDbConnectionStringBuilder Builder)
        {
            var DataSource = Builder.DataSource;
            var Provider = Builder.Provider;
            var ConnectionString = Builder.ConnectionString;
            if (GetConnectionString(d) != ConnectionString)
            {
                SetConnectionString(d, ConnectionString);
            }
            if (GetConnectionStringDataSource(d) != DataSource)
            {
                SetConnectionStringDataSource(d, DataSource);
            }
            if (GetConnectionStringProvider(d) != Provider)
            {
                SetConnectionStringProvider(d, Provider);
            }
        }
        #endregion
    }
}
