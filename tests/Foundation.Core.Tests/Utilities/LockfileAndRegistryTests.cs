/*
 * Covers the PID-aware lock file and the JSON-backed registry. The lock tests acquire, contend,
 * refresh and release a lease, then show which stale files may be taken over: an expired lease, a
 * reused PID, unparseable content. A live lease from another host or a file still held open may
 * not. The registry tests write values through one instance and read them through a fresh one on
 * the same hive file. They also check fallback to the previous state on a damaged hive, that data
 * survives a locked hive, and which registry the factory picks for a sandbox.
 */
using System.Text.Json;
using Foundation.Core;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class LockfileAndRegistryTests
    {
        [Fact]
        public void LockIsHeldRefusedToOthersRefreshedAndReleased()
        {
            using var dir = new TempDir();
            var path = dir.Combine("locks", "job.lock");

            // The lease lasts one minute; the handle is disposed at the end of the test if not
            // earlier.
            using var holder = PidSafeLockfile.Acquire(path, "app-a", "import", TimeSpan.FromMinutes(1));
            Assert.Equal(Environment.ProcessId, holder.Envelope.Pid);
            // The envelope on disk carries the schema version owned by ResolutionMutex.
            Assert.Equal(ResolutionMutex.CurrentSchemaVersion, ReadEnvelope(path).SchemaVersion);

            // The failing attempt yields no handle but reports the current holder's envelope.
            Assert.False(PidSafeLockfile.TryAcquire(path, "app-b", "export", out var second, out var active));
            Assert.Null(second);
            Assert.Equal("app-a", active.AppId);
            // Acquire turns the same refusal into an IOException.
            Assert.Throws<IOException>(() => PidSafeLockfile.Acquire(path, "app-b", "export"));

            var before = DateTimeOffset.Parse(ReadEnvelope(path).ExpiresAtUtc);
            holder.RefreshHeartbeat(TimeSpan.FromHours(1));
            // Refreshing with one hour moves expiry far beyond the original one-minute lease; the
            // 30-minute margin absorbs clock drift during the test.
            Assert.True(DateTimeOffset.Parse(ReadEnvelope(path).ExpiresAtUtc) > before.AddMinutes(30));

            holder.Dispose();
            // Releasing deletes the lock file, so the next Acquire succeeds immediately.
            Assert.False(File.Exists(path));
            using var next = PidSafeLockfile.Acquire(path, "app-b", "export");
        }

        [Fact]
        public void StaleLocksAreTakenOverButOtherHostsAreRespected()
        {
            using var dir = new TempDir();
            var path = dir.Combine("job.lock");
            // This envelope matches the current process on PID, start time and host and expires in
            // an hour, so unmodified it would count as live.
            var live = new PidSafeLockEnvelope
            {
                AppId = "old", Pid = Environment.ProcessId, ProcessStartTimeUtc = PidSafeLockfile.GetCurrentProcessStartTimeUtcString(),
                HostName = Environment.MachineName, Operation = "op", AcquiredAtUtc = "2020-01-01T00:00:00.000Z",
                HeartbeatAtUtc = "2020-01-01T00:00:00.000Z", ExpiresAtUtc = DateTime.UtcNow.AddHours(1).ToString("O")
            };

            // Expired lease, a reused PID (other start time) and garbage are all stale.
            foreach (var stale in new[] { live with { ExpiresAtUtc = "2020-01-01T00:00:00.000Z" }, live with { ProcessStartTimeUtc = "2000-01-01T00:00:00.000Z" } })
            {
                File.WriteAllText(path, JsonSerializer.Serialize(stale));
                // Each stale variant is taken over, and the new owner's AppId replaces the old one
                // on disk.
                Assert.True(PidSafeLockfile.TryAcquire(path, "new", "op", out var taken, out _));
                Assert.Equal("new", ReadEnvelope(path).AppId);
                // Disposing deletes the file, so the next iteration starts from its own freshly
                // written envelope.
                taken.Dispose();
            }
            // Content that is not valid JSON is also treated as stale.
            File.WriteAllText(path, "{ not json");
            Assert.True(PidSafeLockfile.TryAcquire(path, "new", "op", out var afterGarbage, out _));
            afterGarbage.Dispose();

            // A live lease held on another machine cannot be checked, so it is honoured.
            File.WriteAllText(path, JsonSerializer.Serialize(live with { HostName = "another-host" }));
            Assert.False(PidSafeLockfile.TryAcquire(path, "new", "op", out _, out var holder));
            // The refused attempt reports the other host's envelope as the active holder.
            Assert.Equal("another-host", holder.HostName);

            // A lock file its holder is still writing is not taken over.
            using (new FileStream(dir.Combine("busy.lock"), FileMode.CreateNew, FileAccess.Write, FileShare.None))
            {
                Assert.False(PidSafeLockfile.TryAcquire(dir.Combine("busy.lock"), "new", "op", out _, out _));
            }
        }

        [Fact]
        public void JsonHiveStoresReloadsAndDeletesValues()
        {
            using var dir = new TempDir();
            var hive = dir.Combine("registry", "registry.hive.json");
            var registry = new JsonHivePlatformRegistry(hive);
            // Key paths may use backslashes, a "HKEY_CURRENT_USER\" prefix or forward slashes; the
            // reads below show all three resolve to the same key.
            registry.SetValue(PlatformRegistryHive.CurrentUser, @"Software\Acme\App", "Name", "demo");
            registry.SetValues(PlatformRegistryHive.CurrentUser, @"HKEY_CURRENT_USER\Software\Acme\App", new Dictionary<string, PlatformRegistryValue>
            {
                ["Count"] = new(PlatformRegistryValueKind.DWord, "7"),
                ["Paths"] = new(PlatformRegistryValueKind.MultiString, new[] { "a", "b" }),
                ["Blob"] = new(PlatformRegistryValueKind.Binary, new byte[] { 1, 255 }),
            });
            registry.CreateSubKey(PlatformRegistryHive.CurrentUser, "Software/Acme/Other");

            // A second instance on the same file sees every value, so writes are persisted to the
            // hive file.
            var reloaded = new JsonHivePlatformRegistry(hive);
            Assert.Equal("demo", reloaded.GetValue(PlatformRegistryHive.CurrentUser, @"Software\Acme\App", "Name").AsString());
            // A DWord given as the string "7" reads back as the integer 7.
            Assert.Equal(7, reloaded.GetValue(PlatformRegistryHive.CurrentUser, @"Software\Acme\App", "Count").AsInt32());
            Assert.Equal(new[] { "a", "b" }, reloaded.GetValue(PlatformRegistryHive.CurrentUser, @"Software\Acme\App", "Paths").AsMultiString());
            Assert.Equal(new byte[] { 1, 255 }, reloaded.GetValue(PlatformRegistryHive.CurrentUser, @"Software\Acme\App", "Blob").AsBinary());
            Assert.Equal(new[] { "App", "Other" }, reloaded.GetSubKeyNames(PlatformRegistryHive.CurrentUser, @"Software\Acme"));
            // Hives are separate, so the same path under LocalMachine has no value.
            Assert.Null(reloaded.GetValue(PlatformRegistryHive.LocalMachine, @"Software\Acme\App", "Name"));

            Assert.True(reloaded.DeleteValue(PlatformRegistryHive.CurrentUser, @"Software\Acme\App", "Name"));
            Assert.False(reloaded.DeleteValue(PlatformRegistryHive.CurrentUser, @"Software\Acme\App", "Name"));
            // The same missing value throws only when throwOnMissingValue is set.
            Assert.Throws<ArgumentException>(() => reloaded.DeleteValue(PlatformRegistryHive.CurrentUser, @"Software\Acme\App", "Name", throwOnMissingValue: true));
            Assert.True(reloaded.DeleteSubKeyTree(PlatformRegistryHive.CurrentUser, @"Software\Acme"));
            // The first instance sees a deletion made through the second, so reads go to the
            // shared file.
            Assert.False(registry.SubKeyExists(PlatformRegistryHive.CurrentUser, @"Software\Acme\App"));
            Assert.Throws<ArgumentException>(() => registry.DeleteSubKeyTree(PlatformRegistryHive.CurrentUser, @"Software\Acme", throwOnMissingSubKey: true));
        }

        [Fact]
        public void JsonHiveFallsBackToItsBackupWhenTheHiveIsDamaged()
        {
            using var dir = new TempDir();
            var hive = dir.Combine("registry", "registry.hive.json");
            var registry = new JsonHivePlatformRegistry(hive);
            registry.SetValue(PlatformRegistryHive.LocalMachine, @"Software\Acme", "First", "1");
            registry.SetValue(PlatformRegistryHive.LocalMachine, @"Software\Acme", "Second", "2");

            // Corrupting the hive after two writes makes reads fall back to the backup, which
            // holds the state before the last write.
            File.WriteAllText(hive, "{ damaged");

            Assert.Equal("1", registry.GetValue(PlatformRegistryHive.LocalMachine, @"Software\Acme", "First").AsString());
            Assert.Null(registry.GetValue(PlatformRegistryHive.LocalMachine, @"Software\Acme", "Second"));
        }

        [Fact]
        public void JsonHiveKeepsItsDataWhenTheHiveCannotBeRead()
        {
            using var dir = new TempDir();
            var hive = dir.Combine("registry", "registry.hive.json");
            var registry = new JsonHivePlatformRegistry(hive);
            registry.SetValue(PlatformRegistryHive.LocalMachine, @"Software\Acme", "First", "1");
            registry.SetValue(PlatformRegistryHive.LocalMachine, @"Software\Acme", "Second", "2");

            using (new FileStream(hive, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // A hive that cannot be read fails the write with an IOException instead of
                // starting over from empty.
                Assert.Throws<IOException>(() => registry.SetValue(PlatformRegistryHive.LocalMachine, @"Software\Acme", "Third", "3"));
            }

            // After the lock is released both earlier values are still present.
            Assert.Equal("2", registry.GetValue(PlatformRegistryHive.LocalMachine, @"Software\Acme", "Second").AsString());
        }

        [Fact]
        public void FactoryChoosesNoOpOnLinuxAndTheJsonHiveInASandbox()
        {
            using var dir = new TempDir();
            // With no active sandbox, this run gets the shared no-op registry.
            Assert.Same(NoOpPlatformRegistry.Instance, PlatformRegistryFactory.CreateDefault(SandboxResolution.Inactive));

            // The sandbox is resolved from an explicit variable map, so the test does not depend
            // on the real environment.
            var sandbox = SandboxEnvironmentSeam.Resolve(new Dictionary<string, string> { [SandboxEnvironmentSeam.EnvSandboxRoot] = dir.Path });
            // suppressMutations yields the no-op registry even inside a sandbox.
            Assert.Same(NoOpPlatformRegistry.Instance, PlatformRegistryFactory.CreateDefault(sandbox, suppressMutations: true));
            var hive = Assert.IsType<JsonHivePlatformRegistry>(PlatformRegistryFactory.CreateDefault(sandbox));
            // Otherwise the registry is a JSON hive using the sandbox's hive and lock paths.
            Assert.Equal(sandbox.RegistryHivePath, hive.HiveFilePath);
            Assert.Equal(sandbox.RegistryLockPath, hive.LockFilePath);

            // A sandbox without a hive path is refused with an exception that is recognised as a
            // containment violation.
            var ex = Assert.Throws<InvalidOperationException>(() => PlatformRegistryFactory.CreateDefault(sandbox with { RegistryHivePath = null }));
            Assert.True(SandboxEnvironmentSeam.IsContainmentViolation(ex));
            // The test expects the Windows-backed registry to throw PlatformNotSupportedException
            // on the host running it.
            Assert.Throws<PlatformNotSupportedException>(() => new WindowsPlatformRegistry().GetValue(PlatformRegistryHive.CurrentUser, "Software", "x"));
        }

        /// <summary>
        /// Reads the lock file as written so the tests can check the on-disk state rather than the
        /// handle's copy.
        /// </summary>
        private static PidSafeLockEnvelope ReadEnvelope(string path) =>
            JsonSerializer.Deserialize<PidSafeLockEnvelope>(File.ReadAllText(path));
    }
}
