/*
 * Three WPF controls, for CSV, DBF and Firebird sources, keep one full connection string and a set
 * of separate field properties in step with each other. Each control parses its inherited
 * ConnectionString with its library's connection string builder. A change to the whole string
 * re-parses it and pushes the parts out to the fields. A change to one field rebuilds the string
 * from the current text plus that one part. Every path ends in the class's UpdateConnectionString,
 * which writes the string first and then each field, skipping values that already match. Each
 * write fires another callback synchronously, so those equality checks are what let the chain
 * settle.
 */
namespace Framework.Windows.Wpf.Controls;

using System.Windows;
using PostSharp.Patterns.Model;

[NotifyPropertyChanged]
internal class ConnectionStringDesignerModel
{
}

//------------------------------------------------------Csv---------------------------------------------------------//
public class CsvConnectionStringDesigner : ConnectionStringDesignerBase
{
    /// <summary>
    /// Registered with no default value, so the folder starts as null until a string is parsed or a
    /// folder is set. Its callback merges a new folder into the connection string.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringFolderProperty = DependencyProperty.Register(nameof(ConnectionStringFolder),
                                                                                    typeof(string),
                                                                                    typeof(CsvConnectionStringDesigner),
                                                                                    new PropertyMetadata(ConnectionStringFolderChanged));
    static CsvConnectionStringDesigner() {
        // Hooks ConnectionStringChanged onto the inherited ConnectionString property for this type
        // only, so editing the whole string re-parses it into the folder field. OverrideMetadata
        // may be called once per type, which is why it sits in the static constructor.
        ConnectionStringProperty.OverrideMetadata(typeof(CsvConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
    }

    /// <summary>
    /// These static accessors serve both the instance property and the static callbacks, which only
    /// receive a DependencyObject.
    /// </summary>
    private static string GetConnectionStringFolder(DependencyObject d) {
        return (string)d.GetValue(ConnectionStringFolderProperty);
    }
    
    private static void SetConnectionStringFolder(DependencyObject d, string value) {
        d.SetValue(ConnectionStringFolderProperty, value);
    }

    public string ConnectionStringFolder {
        get { return GetConnectionStringFolder(this); }
        set { SetConnectionStringFolder(this, value); }
    }

    public override void OnApplyTemplate() {
        base.OnApplyTemplate();
    }

    /// <summary>
    /// Builds a fresh builder on every call from the control's current connection string, so no
    /// parsed state is kept between callbacks. A null string leaves the builder empty, and a field
    /// change then starts from a blank string.
    /// </summary>
    private static CsvHelper.Data.CsvConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
    {
        CsvHelper.Data.CsvConnectionStringBuilder Builder = new CsvHelper.Data.CsvConnectionStringBuilder();
        string ConnectionString = d.GetValue(CsvConnectionStringDesigner.ConnectionStringProperty) as string;

        if (ConnectionString is not null) {
            // Assigning malformed text to the builder throws ArgumentException.
            // ConnectionStringChanged catches that case.
            Builder.ConnectionString = ConnectionString;
        }

        return Builder;
    }

    /// <summary>
    /// Runs both for text the user types and for the text that UpdateConnectionString writes
    /// itself. In the second case the parse yields the same folder and the same text, so the nested
    /// update writes nothing. If the builder emits the typed text in a different form, that form
    /// replaces what was typed.
    /// </summary>
    private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        try {
            CsvHelper.Data.CsvConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

            CsvConnectionStringDesigner.UpdateConnectionString(d, Builder);
        } catch (ArgumentException ex) {
            // Text that does not parse yet is kept as typed, and the fields stay as they are.
            ex.Ignore();
        }
    }
    
    /// <summary>
    /// Takes the current string, swaps in the new folder and rebuilds the text. Setting the folder
    /// leads to a ConnectionString write, which re-enters ConnectionStringChanged. That re-parse
    /// finds the folder already equal, so the chain stops.
    /// </summary>
    private static void ConnectionStringFolderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        CsvHelper.Data.CsvConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // A cleared field gives null here, and that is handed to the builder as the folder.
        Builder.Folder = e.NewValue as string;

        CsvConnectionStringDesigner.UpdateConnectionString(d, Builder);
    }

    /// <summary>
    /// Reads both values from the builder before writing anything. The first write can re-enter
    /// this method through ConnectionStringChanged with a builder of its own.
    /// </summary>
    private static void UpdateConnectionString(DependencyObject d, CsvHelper.Data.CsvConnectionStringBuilder Builder)
    {
        string Folder = Builder.Folder;
        string ConnectionString = Builder.ConnectionString;

        // Without these inequality checks, each write would fire its changed callback again even
        // when nothing differs, and the string and the folder would keep triggering each other.
        if (ConnectionStringDesignerBase.GetConnectionString(d) != ConnectionString) {
            ConnectionStringDesignerBase.SetConnectionString(d, ConnectionString);
        }
        if (CsvConnectionStringDesigner.GetConnectionStringFolder(d) != Folder) {
            CsvConnectionStringDesigner.SetConnectionStringFolder(d, Folder);
        }
    }
}
//######################################################Csv###############################################################//

//------------------------------------------------------Dbf---------------------------------------------------------//
public class DbfConnectionStringDesigner : ConnectionStringDesignerBase
{
    /// <summary>
    /// Starts as null. Its callback writes the new folder into the connection string, the same way
    /// as in the CSV control.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringFolderProperty = DependencyProperty.Register(nameof(ConnectionStringFolder),
                                                                                    typeof(string),
                                                                                    typeof(DbfConnectionStringDesigner),
                                                                                    new PropertyMetadata(ConnectionStringFolderChanged));

    /// <summary>
    /// Also a string with no default value. A change rebuilds the connection string with the new
    /// encoding value.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringEncodingProperty = DependencyProperty.Register(nameof(ConnectionStringEncoding),
                                                                typeof(string),
                                                                typeof(DbfConnectionStringDesigner),
                                                                new PropertyMetadata(ConnectionStringEncodingChanged));
    static DbfConnectionStringDesigner() {
        // Attaches the string-parsing callback to the inherited ConnectionString for this type. A
        // whole-string edit then refreshes both Folder and Encoding.
        ConnectionStringProperty.OverrideMetadata(typeof(DbfConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
    }

    private static string GetConnectionStringFolder(DependencyObject d) {
        return (string)d.GetValue(DbfConnectionStringDesigner.ConnectionStringFolderProperty);
    }
    
    private static void SetConnectionStringFolder(DependencyObject d, string value) {
        d.SetValue(DbfConnectionStringDesigner.ConnectionStringFolderProperty, value);
    }

    public string ConnectionStringFolder {
        get { return GetConnectionStringFolder(this); }
        set { SetConnectionStringFolder(this, value); }
    }
    
    public override void OnApplyTemplate() {
        base.OnApplyTemplate();
    }

    /// <summary>
    /// Parses the present string, replaces only the folder and writes the result back. The encoding
    /// already in the string is carried through unchanged.
    /// </summary>
    private static void ConnectionStringFolderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        DbfDataReader.DbfDbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        Builder.Folder = e.NewValue as string;

        DbfConnectionStringDesigner.UpdateConnectionString(d, Builder);
    }

    /// <summary>
    /// Builds a new builder from the current text on each call. Null text yields an empty builder,
    /// so the first field set on a blank control produces a string that holds only that field.
    /// </summary>
    private static DbfDataReader.DbfDbConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
    {
        DbfDataReader.DbfDbConnectionStringBuilder Builder = new DbfDataReader.DbfDbConnectionStringBuilder();
        string ConnectionString = d.GetValue(DbfConnectionStringDesigner.ConnectionStringProperty) as string;

        if (ConnectionString is not null) {
            Builder.ConnectionString = ConnectionString;
        }
        
        return Builder;
    }

    private static string GetConnectionStringEncoding(DependencyObject d) {
        return (string)d.GetValue(DbfConnectionStringDesigner.ConnectionStringEncodingProperty);
    }
   
    private static void SetConnectionStringEncoding(DependencyObject d, string value) {
        d.SetValue(DbfConnectionStringDesigner.ConnectionStringEncodingProperty, value);
    }

    public string ConnectionStringEncoding {
        get { return GetConnectionStringEncoding(this); }
        set { SetConnectionStringEncoding(this, value); }
    }
    
    /// <summary>
    /// Same pattern as the folder callback: current text, one changed part, then one shared update.
    /// Setting the encoding leaves the folder in the string as it was.
    /// </summary>
    private static void ConnectionStringEncodingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        DbfDataReader.DbfDbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        Builder.Encoding = e.NewValue as string;

        DbfConnectionStringDesigner.UpdateConnectionString(d, Builder);
    }

    /// <summary>
    /// Re-parses the full string and pushes its Folder and Encoding back into the fields.
    /// </summary>
    private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        try {
            DbfDataReader.DbfDbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

            DbfConnectionStringDesigner.UpdateConnectionString(d, Builder);
        } catch (ArgumentException ex) {
            // Text that does not parse yet is kept as typed, and the fields stay as they are.
            ex.Ignore();
        }
    }

    /// <summary>
    /// String first, then Folder, then Encoding. The checks stop each triggered callback from
    /// writing again once values match.
    /// </summary>
    private static void UpdateConnectionString(DependencyObject d, DbfDataReader.DbfDbConnectionStringBuilder Builder)
    {
        // All three values are taken from the builder before any write, because each write below
        // can start a nested update that builds its own builder.
        string Folder = Builder.Folder;
        string Encoding = Builder.Encoding;
        string ConnectionString = Builder.ConnectionString;

        if (ConnectionStringDesignerBase.GetConnectionString(d) != ConnectionString) {
            ConnectionStringDesignerBase.SetConnectionString(d, ConnectionString);
        }
        if (DbfConnectionStringDesigner.GetConnectionStringFolder(d) != Folder) {
            DbfConnectionStringDesigner.SetConnectionStringFolder(d, Folder);
        }
        if (DbfConnectionStringDesigner.GetConnectionStringEncoding(d) != Encoding) {
            DbfConnectionStringDesigner.SetConnectionStringEncoding(d, Encoding);
        }
    }
}
//######################################################Dbf###############################################################//

//------------------------------------------------------FirebirdSql---------------------------------------------------------//
public class FirebirdConnectionStringDesigner : ConnectionStringDesignerBase
{
    /// <summary>
    /// Fallback values. The timeout is also the registered default of its property. The port is
    /// used when a new or stored value is not an int.
    /// </summary>
    private const int ConnectionStringPort_Default = 3050;
    private const int CommandTimeout_Default = 120;

    /// <summary>
    /// Registered with 120 as its default, so a fresh control shows that timeout before any string
    /// is parsed.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringCommandTimeoutProperty = DependencyProperty.Register(nameof(ConnectionStringCommandTimeout),
                                                                typeof(int),
                                                                typeof(FirebirdConnectionStringDesigner),
                                                                new PropertyMetadata(CommandTimeout_Default, ConnectionStringCommandTimeoutChanged));
    public static readonly DependencyProperty ConnectionStringServerProperty = DependencyProperty.Register(nameof(ConnectionStringServer),
                                                                typeof(string),
                                                                typeof(FirebirdConnectionStringDesigner),
                                                                new PropertyMetadata(ConnectionStringServerChanged));
    /// <summary>
    /// Registered with a changed callback only, no default value. GetConnectionStringPort and
    /// ConnectionStringPortChanged read it through as int?, so a null falls back to 3050.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringPortProperty = DependencyProperty.Register(nameof(ConnectionStringPort),
                                                                typeof(int),
                                                                typeof(FirebirdConnectionStringDesigner),
                                                                new PropertyMetadata(ConnectionStringPortChanged));
    public static readonly DependencyProperty ConnectionStringUserProperty = DependencyProperty.Register(nameof(ConnectionStringUser),
                                                                typeof(string),
                                                                typeof(FirebirdConnectionStringDesigner),
                                                                new PropertyMetadata(ConnectionStringUserChanged));
    public static readonly DependencyProperty ConnectionStringPasswordProperty = DependencyProperty.Register(nameof(ConnectionStringPassword),
                                                                typeof(string),
                                                                typeof(FirebirdConnectionStringDesigner),
                                                                new PropertyMetadata(ConnectionStringPasswordChanged));
    public static readonly DependencyProperty ConnectionStringDatabaseProperty = DependencyProperty.Register(nameof(ConnectionStringDatabase),
                                                                typeof(string),
                                                                typeof(FirebirdConnectionStringDesigner),
                                                                new PropertyMetadata(ConnectionStringDatabaseChanged));
    static FirebirdConnectionStringDesigner() {
        // Attaches ConnectionStringChanged to the inherited ConnectionString for Firebird
        // controls. Text typed into the whole string then spreads out to the six field properties.
        ConnectionStringProperty.OverrideMetadata(typeof(FirebirdConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
    }

    private static string GetConnectionStringServer(DependencyObject d) {
        return (string)d.GetValue(FirebirdConnectionStringDesigner.ConnectionStringServerProperty);
    }
    
    private static void SetConnectionStringServer(DependencyObject d, string value) {
        d.SetValue(FirebirdConnectionStringDesigner.ConnectionStringServerProperty, value);
    }
    
    private static int GetConnectionStringPort(DependencyObject d) {
        // An int value passes through as it is. Only a value that is not an int gives 3050.
        return (d.GetValue(FirebirdConnectionStringDesigner.ConnectionStringPortProperty) as int?) ?? FirebirdConnectionStringDesigner.ConnectionStringPort_Default;
    }
    
    private static void SetConnectionStringPort(DependencyObject d, int value) {
        d.SetValue(FirebirdConnectionStringDesigner.ConnectionStringPortProperty, value);
    }
    
    private static int GetConnectionStringCommandTimeout(DependencyObject d) {
        return (int)d.GetValue(FirebirdConnectionStringDesigner.ConnectionStringCommandTimeoutProperty);
    }
    
    private static void SetConnectionStringCommandTimeout(DependencyObject d, int value) {
        d.SetValue(FirebirdConnectionStringDesigner.ConnectionStringCommandTimeoutProperty, value);
    }
    
    private static string GetConnectionStringUser(DependencyObject d) {
        return (string)d.GetValue(FirebirdConnectionStringDesigner.ConnectionStringUserProperty);
    }
    
    private static void SetConnectionStringUser(DependencyObject d, string value) {
        d.SetValue(FirebirdConnectionStringDesigner.ConnectionStringUserProperty, value);
    }
    
    private static string GetConnectionStringPassword(DependencyObject d) {
        return (string)d.GetValue(FirebirdConnectionStringDesigner.ConnectionStringPasswordProperty);
    }
    
    private static void SetConnectionStringPassword(DependencyObject d, string value) {
        d.SetValue(FirebirdConnectionStringDesigner.ConnectionStringPasswordProperty, value);
    }
    
    private static string GetConnectionStringDatabase(DependencyObject d) {
        return (string)d.GetValue(FirebirdConnectionStringDesigner.ConnectionStringDatabaseProperty);
    }
    
    private static void SetConnectionStringDatabase(DependencyObject d, string value) {
        d.SetValue(FirebirdConnectionStringDesigner.ConnectionStringDatabaseProperty, value);
    }

    public string ConnectionStringServer {
        get { return GetConnectionStringServer(this); }
        set { SetConnectionStringServer(this, value); }
    }
    
    public int ConnectionStringPort {
        get { return GetConnectionStringPort(this); }
        set { SetConnectionStringPort(this, value); }
    }

    public int ConnectionStringCommandTimeout {
        get { return GetConnectionStringCommandTimeout(this); }
        set { SetConnectionStringCommandTimeout(this, value); }
    }
    
    public string ConnectionStringUser {
        get { return GetConnectionStringUser(this); }
        set { SetConnectionStringUser(this, value); }
    }
    
    public string ConnectionStringPassword {
        get { return GetConnectionStringPassword(this); }
        set { SetConnectionStringPassword(this, value); }
    }
    
    public string ConnectionStringDatabase {
        get { return GetConnectionStringDatabase(this); }
        set { SetConnectionStringDatabase(this, value); }
    }

    public override void OnApplyTemplate() {
        base.OnApplyTemplate();
    }

    /// <summary>
    /// Builds a new FbConnectionStringBuilder from the current text for every callback. Each field
    /// change therefore starts from whatever the string holds at that moment, not from the other
    /// field properties.
    /// </summary>
    private static FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
    {
        FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder Builder = new FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder();
        string ConnectionString = d.GetValue(FirebirdConnectionStringDesigner.ConnectionStringProperty) as string;

        if (ConnectionString is not null) {
            Builder.ConnectionString = ConnectionString;
        }
        
        return Builder;
    }
    /// <summary>
    /// Parses the full string and pushes server, port, user, password, database and timeout back
    /// into the fields.
    /// </summary>
    private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        try {
            FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

            FirebirdConnectionStringDesigner.UpdateConnectionString(d, Builder);
        } catch (ArgumentException ex) {
            // Text that does not parse yet is kept as typed, and the fields stay as they are.
            ex.Ignore();
        }
    }
    
    /// <summary>
    /// Server is stored in the builder's DataSource. The rebuilt text then goes through the shared
    /// update, which also refreshes every other field from the same parse.
    /// </summary>
    private static void ConnectionStringServerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // A cleared server field gives null here.
        Builder.DataSource = e.NewValue as string;

        FirebirdConnectionStringDesigner.UpdateConnectionString(d, Builder);
    }

    private static void ConnectionStringPortChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // For example, a new value of 3051 passes straight through, while a null new value becomes
        // 3050 before it reaches the builder.
        Builder.Port = (e.NewValue as int?) ?? FirebirdConnectionStringDesigner.ConnectionStringPort_Default;

        FirebirdConnectionStringDesigner.UpdateConnectionString(d, Builder);
    }
    
    /// <summary>
    /// The user field maps to the builder's UserID. The rest of the string is kept as parsed.
    /// </summary>
    private static void ConnectionStringUserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        Builder.UserID = e.NewValue as string;

        FirebirdConnectionStringDesigner.UpdateConnectionString(d, Builder);
    }

    private static void ConnectionStringCommandTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // Same fallback pattern as the port, using 120 for a null new value.
        Builder.CommandTimeout = (e.NewValue as int?) ?? FirebirdConnectionStringDesigner.CommandTimeout_Default;

        FirebirdConnectionStringDesigner.UpdateConnectionString(d, Builder);
    }
    
    /// <summary>
    /// The password is written into the full string like any other part. It therefore appears in
    /// the ConnectionString text as the builder emits it.
    /// </summary>
    private static void ConnectionStringPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        Builder.Password = e.NewValue as string;

        FirebirdConnectionStringDesigner.UpdateConnectionString(d, Builder);
    }
    
    private static void ConnectionStringDatabaseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

        // Unlike the other string fields, a cleared database becomes an empty string before it
        // reaches the builder. A null field therefore shows up as "" after the update writes it
        // back.
        Builder.Database = (e.NewValue as string) ?? "";

        FirebirdConnectionStringDesigner.UpdateConnectionString(d, Builder);
    }

    /// <summary>
    /// All seven values are read from the builder first, because the writes below fire callbacks
    /// that re-enter this method. The string is written before the fields so that those nested
    /// calls parse text that already matches. Each nested call then finds equal values and returns
    /// without writing.
    /// </summary>
    private static void UpdateConnectionString(DependencyObject d, FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder Builder)
    {
        string Server = Builder.DataSource;
        string User = Builder.UserID;
        string Password = Builder.Password;
        string Database = Builder.Database;
        int CmdTimeout = Builder.CommandTimeout;
        int Port = Builder.Port;
        string ConnectionString = Builder.ConnectionString;

        // Strings compare by value and the ints by number, so a write happens only on a real
        // difference. That keeps the chain from cycling.
        if (ConnectionStringDesignerBase.GetConnectionString(d) != ConnectionString) {
            ConnectionStringDesignerBase.SetConnectionString(d, ConnectionString);
        }
        if (FirebirdConnectionStringDesigner.GetConnectionStringServer(d) != Server) {
            FirebirdConnectionStringDesigner.SetConnectionStringServer(d, Server);
        }
        if (FirebirdConnectionStringDesigner.GetConnectionStringUser(d) != User) {
            FirebirdConnectionStringDesigner.SetConnectionStringUser(d, User);
        }
        if (FirebirdConnectionStringDesigner.GetConnectionStringPassword(d) != Password) {
            FirebirdConnectionStringDesigner.SetConnectionStringPassword(d, Password);
        }
        if (FirebirdConnectionStringDesigner.GetConnectionStringDatabase(d) != Database) {
            FirebirdConnectionStringDesigner.SetConnectionStringDatabase(d, Database);
        }
        if (FirebirdConnectionStringDesigner.GetConnectionStringCommandTimeout(d) != CmdTimeout) {
            FirebirdConnectionStringDesigner.SetConnectionStringCommandTimeout(d, CmdTimeout);
        }
        // The port is checked last. Its getter falls back to 3050 when the stored value is not an
        // int, so the comparison is made against that result.
        if (FirebirdConnectionStringDesigner.GetConnectionStringPort(d) != Port) {
            FirebirdConnectionStringDesigner.SetConnectionStringPort(d, Port);
        }
    }
}
//######################################################FirebirdSql###############################################################//
