// Stand-in for a hearing aid (a device, not rebuilt): an IHiCommandExecution for one channel that keeps one state per side.
// A command's feature is its type name without "Get"/"Set" and "HiCommand"; a program it carries (Program or ProgramId) keys the
// feature per program ("TinnitusMasterGain@P1"). A command that carries values stores them, a Get command answers from the
// state (or fills the DTO it carries), and each command and side is reported through the processed callback. The state is
// empty at first: a test sets what the device would report (firmware version, battery, data logging, ...) with State(side).
namespace Foundation.Simulators.HearingAid
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using Foundation.Core.BusinessLayer;
    using Foundation.Core.BusinessLayer.DataStructures.Configuration;
    using Foundation.Core.BusinessLayer.HiCommands;
    using Foundation.Core.Models;

    public class SimulatedHearingAid : IHiCommandExecution
    {
        private readonly Dictionary<Side, Dictionary<string, object>> _states = new Dictionary<Side, Dictionary<string, object>>
        {
            [Side.Left] = new Dictionary<string, object>(),
            [Side.Right] = new Dictionary<string, object>()
        };

        public SimulatedHearingAid(Channel supportedChannel)
        {
            SupportedChannel = supportedChannel;
        }

        public Channel SupportedChannel { get; }

        /// <summary>The commands this hearing aid executed, in order.</summary>
        public IList<IHiCommand> ExecutedCommands { get; } = new List<IHiCommand>();

        /// <summary>The state of one side: feature to its value (several values as a name-to-value dictionary).</summary>
        public IDictionary<string, object> State(Side side) => _states[side];

        public bool CanExecuteHiCommands(HiCommandArgs<object> hiCommandArgs) => hiCommandArgs?.HiCommand != null;

        public Task ExecuteHiCommandAsync(HiCommandArgs<object> hiCommandArgs)
        {
            foreach (var command in hiCommandArgs.HiCommand)
            {
                ExecutedCommands.Add(command);
                foreach (var hearingAid in new[] { command.Left, command.Right }.Where(h => h != null))
                {
                    var processed = new HiCommandProcessedArgsBuilder<object>()
                        .WithProcessedCommand(command)
                        .WithProcessedEarSide(hearingAid);
                    if (TryExecute(command, _states[hearingAid.Side], out var result))
                    {
                        processed.WithCompletionSuccessful().WithCommandResultValue(result);
                    }
                    else
                    {
                        processed.WithDetails($"No value for {Feature(command)}");
                    }

                    hiCommandArgs.HiCommandProcessedCallback?.Invoke(processed.Build());
                }
            }

            return Task.CompletedTask;
        }

        private static bool TryExecute(IHiCommand command, IDictionary<string, object> state, out object result)
        {
            var key = Feature(command);
            var values = command.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.Name != nameof(IHiCommand.Left) && p.Name != nameof(IHiCommand.Right))
                .Where(p => p.PropertyType != typeof(Program) && p.PropertyType != typeof(ProgramId) && p.PropertyType != typeof(SoundIndicator))
                .ToDictionary(p => p.Name, p => p.GetValue(command));

            var isGet = command.GetType().Name.StartsWith("Get");
            if (!isGet && values.Count > 0)
            {
                // A command that bundles others (e.g. BasicFittingHiCommand) applies each of them too.
                foreach (var bundled in values.Values.OfType<IHiCommand>().ToList())
                {
                    TryExecute(bundled, state, out _);
                }

                state[key] = result = values.Count == 1 ? values.Values.Single() : values;
                return true;
            }

            state.TryGetValue(key, out var stored);
            var dto = values.Values.FirstOrDefault(v => v != null && v.GetType().IsClass && !(v is string) && !(v is IEnumerable));
            if (dto != null)
            {
                Fill(dto, stored);
                result = dto;
                return true;
            }

            // A command that carries nothing and is no Get (battery status, RF on, ...) answers its feature's value, if any.
            result = stored;
            return stored != null || !isGet;
        }

        private static string Feature(IHiCommand command)
        {
            var name = command.GetType().Name;
            name = name.Substring(0, name.IndexOf("Command") > 0 ? name.IndexOf("Command") : name.Length);
            name = name.EndsWith("Hi") ? name.Substring(0, name.Length - 2) : name;
            name = name.StartsWith("Get") || name.StartsWith("Set") ? name.Substring(3) : name;

            var program = command.GetType().GetProperties()
                .Select(p => p.GetValue(command))
                .Select(v => v is Program p ? p.Id : v as ProgramId?)
                .FirstOrDefault(v => v != null);
            return program == null ? name : $"{name}@{program}";
        }

        private static void Fill(object dto, object source)
        {
            if (source == null || ReferenceEquals(source, dto))
            {
                return;
            }

            var values = source as IDictionary<string, object> ?? source.GetType().GetProperties().Where(p => p.CanRead)
                .ToDictionary(p => p.Name, p => p.GetValue(source));
            foreach (var property in dto.GetType().GetProperties().Where(p => p.CanWrite && values.ContainsKey(p.Name)))
            {
                property.SetValue(dto, values[property.Name]);
            }
        }
    }
}
