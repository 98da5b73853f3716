/*
 * Tests the sandbox path layer and the startup helpers around it. SandboxEnvironmentSeam resolves
 * a sandbox from a variable dictionary, and KnownFolderPaths maps known folders and host paths
 * inside that sandbox. Containment breaches must throw an InvalidOperationException that
 * IsContainmentViolation recognises, which AssertViolation checks. Other tests cover
 * SandboxDriveController merging of env files and overrides, AppEnvironment preferring
 * command-line arguments over process variables, CliArgumentHelper parsing and ToolResolver's
 * lookup order. Each test works in its own TempDir. The AppEnvironment test sets real process
 * variables and clears them in a finally block.
 */
using Foundation.Core;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class SandboxAndEnvironmentTests
    {
        [Fact]
        public void SandboxResolvesFromVariablesAndKeepsKnownFoldersInside()
        {
            using var dir = new TempDir();
            // The root is given with a trailing slash, and the resolved SandboxRoot comes back
            // without it. The storage drive comes from its own variable, while the system drive
            // falls back to "C" under the root.
            var env = new Dictionary<string, string> { [SandboxEnvironmentSeam.EnvSandboxRoot] = dir.Path + "/", ["sandbox_d_drive"] = dir.Combine("data-drive") };

            var sandbox = SandboxEnvironmentSeam.Resolve(env);

            Assert.True(sandbox.IsSandboxActive);
            Assert.Equal(dir.Path, sandbox.SandboxRoot);
            Assert.Equal(dir.Combine("C"), sandbox.SystemDriveRoot);
            Assert.Equal(dir.Combine("data-drive"), sandbox.StorageDriveRoot);
            // The registry hive file is placed under a "registry" folder in the sandbox root.
            Assert.Equal(dir.Combine("registry", "registry.hive.json"), sandbox.RegistryHivePath);

            var local = KnownFolderPaths.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, sandbox);
            // Local app data maps to C/Users/Sandbox/AppData/Local beneath the sandbox system
            // drive.
            Assert.Equal(dir.Combine("C", "Users", "Sandbox", "AppData", "Local"), local);
            Assert.True(SandboxEnvironmentSeam.IsPathWithinSandbox(local, sandbox));
            // The Create option makes the mapped folder exist on disk.
            var docs = KnownFolderPaths.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create, sandbox);
            Assert.True(Directory.Exists(docs));
            Assert.Equal(Path.Combine(local, "Programs"), KnownFolderPaths.ResolveLocalProgramsDirectory(sandbox));

            var hostConfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "acme", "prefs.json");
            // A host path under the real roaming folder keeps its tail ("acme/prefs.json") and is
            // moved onto the sandbox roaming folder.
            Assert.Equal(dir.Combine("C", "Users", "Sandbox", "AppData", "Roaming", "acme", "prefs.json"), KnownFolderPaths.MapHostPathToSandbox(hostConfig, sandbox));
            // With the inactive resolution, folder lookups return the host's own folders.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), KnownFolderPaths.GetFolderPath(Environment.SpecialFolder.ApplicationData, SandboxResolution.Inactive));
        }

        [Fact]
        public void SandboxRefusesPathsOutsideItAndRootsOnHostFolders()
        {
            using var dir = new TempDir();
            // The sandbox root is "box" inside the temp folder, so its sibling "elsewhere" lies
            // outside it.
            var sandbox = SandboxEnvironmentSeam.Resolve(new Dictionary<string, string> { [SandboxEnvironmentSeam.EnvSandboxRoot] = dir.Combine("box") });
            var outside = dir.Combine("elsewhere", "file.txt");

            Assert.False(SandboxEnvironmentSeam.IsPathWithinSandbox(outside, sandbox));
            AssertViolation(() => SandboxEnvironmentSeam.AssertSandboxPathIfActive(outside, sandbox));
            // A host path under no known folder cannot be mapped, and this counts as a containment
            // violation.
            AssertViolation(() => KnownFolderPaths.MapHostPathToSandbox("/opt/unmapped/tool", sandbox));
            // Paths inside an active sandbox are returned unchanged. With the inactive resolution,
            // any path passes through.
            Assert.Equal(dir.Combine("box", "x"), SandboxEnvironmentSeam.AssertSandboxPathIfActive(dir.Combine("box", "x"), sandbox));
            Assert.Equal(outside, SandboxEnvironmentSeam.AssertSandboxPathIfActive(outside, SandboxResolution.Inactive));

            var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // Using the user's home folder as the sandbox root is refused.
            AssertViolation(() => SandboxEnvironmentSeam.Resolve(new Dictionary<string, string> { [SandboxEnvironmentSeam.EnvSandboxRoot] = home }));
            // When the isolated-test variable is set, the same home root does not throw and
            // instead resolves to an inactive sandbox.
            Assert.False(SandboxEnvironmentSeam.Resolve(new Dictionary<string, string>
            {
                [SandboxEnvironmentSeam.EnvSandboxRoot] = home,
                [SandboxEnvironmentSeam.EnvIsolatedTest] = "true",
            }).IsSandboxActive);
            Assert.False(SandboxEnvironmentSeam.Resolve(new Dictionary<string, string>()).IsSandboxActive);
        }

        [Fact]
        public void SandboxDriveControllerMergesEnvFilesAndResolvesMounts()
        {
            using var dir = new TempDir();
            var envFile = dir.Combine(".env");
            // The env file mixes a comment, an "export" prefix with a quoted value, a trailing
            // inline comment and an empty value. The store must strip the quotes and "export" and
            // drop the empty entry.
            File.WriteAllLines(envFile, ["# comment", "export SANDBOX_C_DRIVE=\"" + dir.Combine("C") + "\"", "SANDBOX_D_DRIVE=" + dir.Combine("D") + " # data", "EMPTY="]);
            Directory.CreateDirectory(dir.Combine("C"));

            // Command-line overrides win over the file, so the D drive ends up at D2.
            var store = SandboxDriveController.LoadEnvStore(envFile, processEnvOverride: new Dictionary<string, string>(),
                cliOverrides: new Dictionary<string, string> { ["SANDBOX_D_DRIVE"] = dir.Combine("D2") });
            var mounts = SandboxDriveController.ResolveDriveMounts(store, new Dictionary<string, string>());

            Assert.Equal(dir.Combine("C"), store["SANDBOX_C_DRIVE"]);
            Assert.False(store.ContainsKey("EMPTY"));
            // The root is inferred as the parent of the C drive folder.
            Assert.Equal(dir.Path, SandboxDriveController.InferSandboxRoot(store, new Dictionary<string, string>()));
            // Of four mounts only the first is enabled; the C folder is also the only one created
            // on disk.
            Assert.Equal(new[] { true, false, false, false }, mounts.Select(m => m.IsEnabled));
            Assert.Equal(dir.Combine("D2"), mounts[1].DirectoryPath);
            // With no variable set, the third mount defaults to a "Removable" folder under the
            // inferred root.
            Assert.Equal(dir.Combine("Removable"), mounts[2].DirectoryPath);
            Assert.Empty(SandboxDriveController.GetSubstMappings());
            // The line "Z:\: => C:\" is keyed by "Z:" with target "C:\", and the unmatched "noise"
            // line is ignored.
            Assert.Equal(@"C:\", SandboxDriveController.ParseSubstOutput("Z:\\: => C:\\\r\nnoise")["Z:"]);
        }

        [Fact]
        public void AppEnvironmentTakesDirectoriesFromArgumentsThenVariables()
        {
            using var dir = new TempDir();
            // DATA_DIR is overridden by an argument, while LOG_DIR has no argument and so comes
            // from here. PORT holds 70000, beyond the largest TCP port, and "yes" turns dry run
            // on.
            var variables = new Dictionary<string, string>
            {
                ["DEMO_APP_DATA_DIR"] = dir.Combine("ignored"),
                ["DEMO_APP_LOG_DIR"] = dir.Combine("logs-from-env"),
                ["DEMO_APP_PORT"] = "70000",
                ["DEMO_APP_DRY_RUN"] = "yes",
            };
            try
            {
                foreach (var kv in variables) Environment.SetEnvironmentVariable(kv.Key, kv.Value);

                // "Demo-App" is lowered to the id "demo-app", whose DEMO_APP_ variables are read.
                // Both "--data-dir value" and "--port=value" forms are accepted, and "--ui
                // browser" selects LocalBrowser.
                var app = new AppEnvironment("Demo-App", ["--data-dir", dir.Combine("data"), "--port=8123", "--ui", "browser"], dir.Path, "app.json", SandboxResolution.Inactive);
                Assert.Equal("demo-app", app.AppId);
                Assert.Equal(dir.Combine("data"), app.DataDirectory);
                Assert.Equal(dir.Combine("data", "app.json"), app.ConfigFilePath);
                Assert.Equal(dir.Combine("logs-from-env"), app.LogDirectory);
                Assert.Equal(8123, app.PortOverride);
                Assert.True(app.DryRun);
                Assert.Equal(UiPresentationMode.LocalBrowser, app.PresentationMode);

                // With no data-dir argument the variable is used. The only port source is 70000,
                // so PortOverride stays null, and "--tray-only" picks the tray mode.
                var fromVars = new AppEnvironment("demo-app", ["--tray-only"], dir.Path, null, SandboxResolution.Inactive);
                Assert.Equal(dir.Combine("ignored"), fromVars.DataDirectory);
                Assert.Null(fromVars.PortOverride);
                Assert.Equal(UiPresentationMode.TrayOrBackground, fromVars.PresentationMode);

                var sandbox = SandboxEnvironmentSeam.Resolve(new Dictionary<string, string> { [SandboxEnvironmentSeam.EnvSandboxRoot] = dir.Combine("box") });
                // A data directory outside the active sandbox is rejected while the object is
                // being built.
                AssertViolation(() => new AppEnvironment("demo-app", ["--data-dir", dir.Combine("data")], dir.Path, null, sandbox));
                // The ".." segments are resolved before the check, so data/../../x escapes data.
                Assert.Throws<InvalidOperationException>(() => AppEnvironment.AssertPathContained(dir.Combine("data", "..", "..", "x"), dir.Combine("data")));
            }
            finally
            {
                // Runs even on failure so the variables do not leak into other tests in the same
                // process.
                foreach (var kv in variables) Environment.SetEnvironmentVariable(kv.Key, null);
            }
        }

        [Fact]
        public void CliHelperReadsOptionsFlagsAndPositionals()
        {
            string[] args = ["run", "--config", "a.json", "--VERBOSE", "input.txt", "--out"];

            // Option names match without regard to case, and the value is the next argument.
            Assert.Equal("a.json", CliArgumentHelper.GetOption(args, "--CONFIG"));
            // "--out" is the last argument, so it has no value and yields null.
            Assert.Null(CliArgumentHelper.GetOption(args, "--out"));
            Assert.True(CliArgumentHelper.HasFlag(args, "--verbose"));
            // Without a filter, option values count as positionals: run is 0 and a.json is 1. With
            // "--config" marked as taking a value, a.json is skipped and flags never count, so
            // index 1 becomes input.txt.
            Assert.Equal("a.json", CliArgumentHelper.GetPositional(args, 1));
            Assert.Equal("input.txt", CliArgumentHelper.GetPositional(args, 1, a => a == "--config"));
            Assert.Null(CliArgumentHelper.GetPositional(null, 0));
            // 1536 / 1024 = 1.5, shown with two decimals as "1.50 KB".
            Assert.Equal("1.50 KB", CliArgumentHelper.FormatBytes(1536));
        }

        [Fact]
        public void ToolResolverPrefersOverrideThenAppFolderThenPath()
        {
            using var dir = new TempDir();
            string[] names = ["demo-tool"];
            var overridden = Touch(dir.Combine("custom", "demo-tool"));
            var bundled = Touch(dir.Combine("app", "tools", "demo-tool"));
            var onPath = Touch(dir.Combine("bin", "demo-tool"));

            // The override is wrapped in quotes, which must be stripped before the file is found.
            var viaOverride = ToolResolver.ResolveTool("demo", names, "\"" + overridden + "\"", dir.Combine("app"));
            // An override pointing at a missing file falls through, and the app's tools folder
            // wins over the search directories.
            var viaApp = ToolResolver.ResolveTool("demo", names, dir.Combine("custom", "missing"), dir.Combine("app"), [dir.Combine("bin")]);
            // Search directories are tried in order: "nowhere" lacks the tool and "bin" has it.
            var viaPath = ToolResolver.ResolveTool("demo", names, null, dir.Combine("empty"), [dir.Combine("nowhere"), dir.Combine("bin")]);
            // Found nowhere: the result is unavailable and its source is MissingFallback.
            var missing = ToolResolver.ResolveTool("demo", names, null, dir.Combine("empty"));

            Assert.Equal((ToolResolutionSource.ExplicitOverride, overridden), (viaOverride.Source, viaOverride.ResolvedPath));
            Assert.Equal((ToolResolutionSource.BundledAppTools, bundled), (viaApp.Source, viaApp.ResolvedPath));
            Assert.Equal((ToolResolutionSource.SystemPath, onPath), (viaPath.Source, viaPath.ResolvedPath));
            Assert.False(missing.IsAvailable);
            Assert.Equal(ToolResolutionSource.MissingFallback, missing.Source);
        }

        private static string Touch(string path)
        {
            // Creates the parent folders first so the file write cannot fail on a missing
            // directory.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh");
            return path;
        }

        private static void AssertViolation(Action action)
        {
            var ex = Assert.ThrowsAny<InvalidOperationException>(action);
            // A bare InvalidOperationException is not enough; it must be recognised as a
            // containment violation.
            Assert.True(SandboxEnvironmentSeam.IsContainmentViolation(ex));
        }
    }
}
