/*
 * Checks that the hybrid module loader finds module types in an assembly, creates them with a
 * default constructor or a supplied factory, and merges their settings schemas. It also checks
 * case- and whitespace-insensitive lookup by id and that a bad DLL, a missing directory and a
 * blank id are rejected or skipped. The nested test modules share a base that fixes the module
 * type and makes the CLI return its argument count, so dispatch can be observed.
 */
using Foundation.Core;
using Foundation.Core.Contracts;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class ModuleLoaderTests
    {
        /// <summary>
        /// Being abstract, the base is not itself instantiated as a module during discovery.
        /// </summary>
        public abstract class TestModuleBase : IFoundationModule
        {
            public abstract string ModuleId { get; }
            public abstract string DisplayName { get; }
            public ModuleType ModuleType => ModuleType.DllModule;
            public abstract string Category { get; }
            public string IconName => null;
            public abstract IReadOnlyList<SchemaSettingDescriptor> SettingsSchema { get; }
            /// <summary>
            /// Returning the argument count lets a test confirm which module received the call.
            /// </summary>
            public Task<int> ExecuteCliAsync(IReadOnlyList<string> args, CancellationToken cancellationToken = default) => Task.FromResult(args.Count);
        }

        public sealed class ZuluTestModule : TestModuleBase
        {
            public override string ModuleId => "test.zulu";
            public override string DisplayName => "Zulu";
            public override string Category => "Audio";
            public override IReadOnlyList<SchemaSettingDescriptor> SettingsSchema =>
                [new("zulu.gain", "Gain", "slider", 3.0, "Gain", "Output gain", MinValue: 0, MaxValue: 10)];
        }

        public sealed class AlphaTestModule : TestModuleBase
        {
            public override string ModuleId => "test.alpha";
            public override string DisplayName => "Alpha";
            public override string Category => "Audio";
            public override IReadOnlyList<SchemaSettingDescriptor> SettingsSchema =>
                [new("alpha.enabled", "Enabled", "toggle", true, "Enabled", "Turns it on"), new("alpha.mode", "Mode", "select", "a", "Mode", "Pick", AllowedOptions: ["a", "b"])];
        }

        /// <summary>
        /// With no parameterless constructor, this type can only be created through a factory.
        /// </summary>
        public sealed class ArgsTestModule(string id) : TestModuleBase
        {
            public override string ModuleId => id;
            public override string DisplayName => "Args";
            public override string Category => "Tools";
            public override IReadOnlyList<SchemaSettingDescriptor> SettingsSchema => null;
        }

        [Fact]
        public async Task DiscoversModulesInAssembliesAndAggregatesTheirSchema()
        {
            var loader = new HybridModuleLoader();

            var found = loader.DiscoverFromAssemblies([typeof(ModuleLoaderTests).Assembly]);

            // Only Alpha and Zulu are counted; the Args module needs a factory and is skipped
            // here.
            Assert.Equal(2, found);
            var mine = loader.Modules.Where(m => m.ModuleId.StartsWith("test.")).ToList();
            // Alpha comes first even though Zulu is declared first, so the list order does not
            // follow declaration order.
            Assert.Equal(new[] { "Alpha", "Zulu" }, mine.Select(m => m.DisplayName));
            Assert.Equal("Foundation.Core.Tests", mine[0].AssemblyName);
            // The merged schema lists Alpha's two keys before Zulu's one, following the module
            // order above.
            Assert.Equal(new[] { "alpha.enabled", "alpha.mode", "zulu.gain" }, loader.GetAggregatedSettingsSchema().Select(s => s.Key));
            // The id lookup trims spaces and ignores case; two arguments come back as 2.
            Assert.Equal(2, await loader.TryGetModule(" TEST.ZULU ").ExecuteCliAsync(["a", "b"]));
            Assert.Null(loader.TryGetModule("test.missing"));
        }

        [Fact]
        public void FactoryBuildsModulesWithoutADefaultConstructorAndBadInputIsSkipped()
        {
            using var dir = new TempDir();
            File.WriteAllText(dir.Combine("Broken.Module.Fake.dll"), "not an assembly");
            var loader = new HybridModuleLoader();

            var found = loader.DiscoverFromAssemblies([typeof(ModuleLoaderTests).Assembly],
                type => type == typeof(ArgsTestModule) ? new ArgsTestModule("test.args") : null);

            Assert.Equal(3, found);
            // The factory-built module, the only one with the Tools category, ends up last.
            Assert.Equal("Tools", loader.Modules.Last().Category);
            // A file that is not a real assembly is skipped without throwing, and a missing
            // directory also yields 0.
            Assert.Equal(0, loader.DiscoverExternalDllModules(dir.Path));
            Assert.Equal(0, loader.DiscoverExternalDllModules(dir.Combine("absent")));
            // A blank module id is rejected at registration.
            Assert.Throws<ArgumentException>(() => loader.RegisterModule(new ArgsTestModule(" ")));
        }
    }
}
