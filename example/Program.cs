/*
 * Runs a console example: it starts the foundation with a client bootstrapper that logs to a
 * temporary file, builds a two-sided hearing system, queues four volume and program commands,
 * prints each side's result, then reports how many log lines were written. The bootstrapper
 * registers both logs, connectivity and the HTTP handler, and once the locator is built it routes
 * the basic control channel to a simulated hearing aid.
 */
using Foundation.Core;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.Bootstrapper;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.ServiceLocator;
using Foundation.Core.BusinessLayer.Utilities;
using Foundation.Simulators.HearingAid;

var logFile = Path.Combine(Path.GetTempPath(), "foundation-example.log");
var locator = FoundationCore.Start(new ExampleBootstrapper(logFile), new FoundationBootstrapperConfiguration(), LogChannels.File);

var system = new BasicHearingSystem
{
    Left = new BasicHearingAid(new Configuration(), Side.Left),
    Right = new BasicHearingAid(new Configuration(), Side.Right)
};
var queue = locator.Resolve<IHiCommandQueue>();
// Eight signals, one callback per side for each of the four commands, all of which take both
// hearing aids.
var done = new CountdownEvent(8);
foreach (IHiCommand command in new IHiCommand[]
{
    new VolumeHiCommand(system.Left, system.Right, 12, SoundIndicator.Beep),
    new ProgramHiCommandBuilder().ForHearingSystem(system).WithProgramIdValue(2).WithSoundIndicator().Build(),
    new GetVolumeHiCommand(system.Left, system.Right),
    new GetProgramHiCommand(system.Left, system.Right)
})
{
    queue.EnqueueHiCommand(new HiCommandArgsBuilder().AddHiCommand(command).WithCommandProcessedCallback(args =>
    {
        // A failed command prints its Details; a successful one with no result value prints done.
        Console.WriteLine($"{args.ProcessedCommand.GetType().Name} {args.HeaingAid.Side}: {(args.CompletionSuccessful ? args.CommandResultValue ?? "done" : args.Details)}");
        done.Signal();
    }).Build());
}

// Waits ten seconds at most; missing callbacks don't stop the log count from printing.
done.Wait(TimeSpan.FromSeconds(10));
Console.WriteLine($"Log: {File.ReadLines(logFile).Count()} lines in {logFile}");

/// <summary>The client's bootstrapper: registers the implementations the library expects from its caller.</summary>
internal class ExampleBootstrapper : FoundationBootstrapperBase
{
    private readonly string _logFile;

    public ExampleBootstrapper(string logFile) => _logFile = logFile;

    public override void RegisterFoundationClasses(ILocator locator)
    {
    }

    public override void RegisterFoundationClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator)
    {
        // Empties the log file on each run, so the count printed at the end covers this run only.
        File.WriteAllText(_logFile, string.Empty);
        // Both logs are needed: ConnectLogSinks in FoundationCore installs the Logger only when
        // IConsoleLog and IFileLog are both registered.
        serviceCollection.RegisterInstance<IConsoleLog>(new ConsoleLog());
        serviceCollection.RegisterInstance<IFileLog>(new FileLog(_logFile));
        serviceCollection.RegisterSingleton<IConnectivityManager, ConnectivityManager>();
        serviceCollection.RegisterSingleton<IHttpMessageHandlerService, HttpMessageHandlerService>();
        // Deferred until the locator is built, because ConnectHearingAid resolves services from
        // it.
        locator.RegisterOnLocatorIsInitialized(ConnectHearingAid);
    }

    private static void ConnectHearingAid(IBasicLocator locator)
    {
        // Unsubscribes at once so the channel setup runs a single time.
        locator.UnregisterFromLocatorIsInitialized(ConnectHearingAid);
        // The channel gets a priority and is marked available before the simulated hearing aid is
        // registered as its executor.
        locator.Resolve<IHiChannelManager>().RegisterChannelPriorities(new[] { new HiChannelPriorityBuilder().WithChannel(HiCommandChannels.BasicControlCommand).WithPriority(1).Build() });
        locator.Resolve<IHiChannelManager>().RegisterChannelAvailability(HiCommandChannels.BasicControlCommand);
        locator.Resolve<IHiCommandExecutionManager>().RegisterHiCommandExecution(new SimulatedHearingAid(HiCommandChannels.BasicControlCommand));
    }
}

internal class ConsoleLog : IConsoleLog
{
    public void InitializeLogger(bool isAlphaBuild) { }
    public void Log(string logTag, string logMessage) => Console.WriteLine($"{logTag}: {logMessage}");
}

internal class FileLog : IFileLog
{
    private readonly string _path;
    public FileLog(string path) => _path = path;
    public void InitializeFileLogger(bool isAlphaBuild, string logFilePath = null) { }
    /// <summary>
    /// The lock keeps appends from concurrent log calls from interleaving.
    /// </summary>
    public void Log(string logTag, string logMessage) { lock (this) File.AppendAllText(_path, $"{DateTime.Now:O} {logTag}: {logMessage}\n"); }
    public string GetFileLogs() => File.ReadAllText(_path);
    public bool ClearFileLogs() { File.WriteAllText(_path, string.Empty); return true; }
}

internal class ConnectivityManager : IConnectivityManager
{
    /// <summary>
    /// Always reports a connection.
    /// </summary>
    public bool IsInternetConnected() => true;
}

internal class HttpMessageHandlerService : IHttpMessageHandlerService
{
    public HttpMessageHandler GetHttpMessageHandler() => new HttpClientHandler();
}
