/*
 * Adds a daily-rolling file sink under a root folder to the base Serilog configuration. The file
 * is Name.txt, optionally inside a subfolder chosen by the isolation setting. The root folder is
 * shown in the debugger view.
 */
using Serilog;
using Serilog.Events;

namespace Framework;

public class DirectoryLogFactory : SerilogLogFactory
{
    protected string RootFolder { get; }
    public DirectoryLogFactory(string RootFolder)
    {
        this.RootFolder = RootFolder;
    }
    protected override LoggerConfiguration CreateLoggerConfiguration(LogFactoryArgs Args)
    {
        string FileSubFolder;
        string FileName;
        string ProcessStartTimeString = new DateTimeOffset(System.Diagnostics.Process.GetCurrentProcess().StartTime).Format().AsSortableStandard();
        string RequestUtcString = DateTimeOffset.UtcNow.Format().AsSortableStandard();
        // ByProcessStartTime shares one folder for the whole process, ByRequest gets a fresh
        // UTC-stamped folder on each call, and any other value uses no subfolder.
        FileSubFolder = Args.Isolation switch
        {
            LogFactoryIsolation.ByProcessStartTime => ProcessStartTimeString,
            LogFactoryIsolation.ByRequest => RequestUtcString,
            _ => "",
        };
        // Blank parts are dropped, so with no subfolder the path is just Name.txt rather than
        // starting with a separator.
        FileName = string.Join('\\', new string?[]{
            FileSubFolder,
            Args.Name + ".txt"
        }.WhereIsNotBlank());
        FileName = FileName.SafeFileName();
        string FilePath = Path.Combine(RootFolder, FileName);
        return base.CreateLoggerConfiguration(Args).WriteTo.File(FilePath, outputTemplate: SerilogLoggerDefaults.OutputTemplate, rollingInterval: RollingInterval.Day);
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(RootFolder);
    }



}
