/*
 * Exercises three file services against a temporary directory. The rolling backup store keeps
 * capped, labelled pre-images for each target and restores only from inside its own directory. The
 * settings manager saves atomically with history and, on a damaged or missing primary, falls back
 * to the ".bak" copy and then to a factory default, but lets a lock error surface. The crash
 * bundle writer produces one JSON file holding the exception, trimmed recent logs and optional job
 * data.
 */
using System.Text.Json;
using Foundation.Core;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class FileStoreTests
    {
        public sealed class Prefs
        {
            public int Volume { get; set; }
        }

        [Fact]
        public void AtomicWritesKeepPreImagesUpToTheLimitAndRestoreTheLatest()
        {
            using var dir = new TempDir();
            // maxBackups: 2 caps how many snapshots are retained per target; older ones are pruned
            // as new pre-images are taken.
            var store = new RollingFileBackupStore(dir.Combine("backups"), maxBackups: 2);
            var target = dir.Combine("data", "profile.json");

            var first = store.WriteAtomicallyWithBackup(target, "v1");
            // The first write finds no existing target, so there is nothing to snapshot.
            Assert.Null(first.BackupFilePath);
            store.WriteAtomicallyWithBackup(target, "v2");
            store.WriteAtomicallyWithBackup(target, "v3", label: "before import");
            var last = store.WriteAtomicallyWithBackup(target, "v4");

            Assert.Equal(2, last.RetainedBackupCount);
            // The name shares the "profile" prefix, so these writes check that listing for
            // profile.json does not pick up another file's snapshots.
            var other = dir.Combine("data", "profile.old.json"); // its snapshots are not profile.json's
            store.WriteAtomicallyWithBackup(other, "o1");
            store.WriteAtomicallyWithBackup(other, "o2");
            var backups = store.ListBackups(target);
            // Writes v2, v3 and v4 each snapshot the previous content (v1, v2, v3); with a cap of
            // 2 only v3 and v2 remain, listed newest first.
            Assert.Equal(new[] { "v3", "v2" }, backups.Select(b => File.ReadAllText(b.FilePath)));
            // The label is written into the file name with its space turned into a hyphen.
            Assert.EndsWith("_before-import.bak.json", backups[1].FileName); // the pre-image taken when v3 was written
            // Besides the store's snapshots, a ".bak" file next to the target holds the content
            // that the latest write replaced.
            Assert.Equal("v3", File.ReadAllText(target + ".bak"));
            Assert.Equal("v4", File.ReadAllText(target));

            // Restore picks the newest listed snapshot, so the target returns to v3.
            var restored = store.RestoreLatestBackup(target);
            Assert.Equal(backups[0].FilePath, restored.FilePath);
            Assert.Equal("v3", File.ReadAllText(target));
        }

        [Fact]
        public void RestoreRefusesSnapshotsOutsideTheStoreAndMissingOnes()
        {
            using var dir = new TempDir();
            var store = new RollingFileBackupStore(dir.Combine("backups"));
            var target = dir.Combine("profile.json");
            File.WriteAllText(dir.Combine("outside.bak.json"), "evil");

            // With no snapshots for this target, restore returns null rather than throwing.
            Assert.Null(store.RestoreLatestBackup(target));
            // The ".." resolves to a file outside the backups directory, which is rejected even
            // though it exists.
            Assert.Throws<InvalidOperationException>(() => store.RestoreBackup(dir.Combine("backups", "..", "outside.bak.json"), target));
            // A path inside the store that does not exist fails separately with
            // FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => store.RestoreBackup(dir.Combine("backups", "profile.gone.bak.json"), target));
            // Neither failed restore may leave a target file behind.
            Assert.False(File.Exists(target));
            // There is no target to copy, so no backup is created.
            Assert.Null(store.CreateBackup(target));
        }

        [Fact]
        public void SettingsAreSavedWithHistoryAndSelfHealFromDamage()
        {
            using var dir = new TempDir();
            // History is capped at two snapshots, which the two saves below fill exactly.
            var settings = new GranularSettingsManager(dir.Path, maxHistorySnapshots: 2);
            var path = settings.ResolveSettingsPath();

            // No file exists yet, so the factory value is used and reported as a created default.
            var created = settings.LoadOrSelfHeal("settings.json", () => new Prefs { Volume = 5 });
            Assert.True(created.CreatedDefault);
            Assert.Equal(5, created.Value.Volume);

            settings.SaveAtomically("settings.json", new Prefs { Volume = 6 });
            settings.SaveAtomically("settings.json", new Prefs { Volume = 7 });
            Assert.Equal(2, settings.GetHistorySnapshots().Count);
            // The saved JSON uses camel-case property names and indented output, hence the space
            // after the colon.
            Assert.Contains("\"volume\": 7", File.ReadAllText(path));

            var loaded = settings.LoadOrSelfHeal("settings.json", () => new Prefs());
            Assert.True(loaded.LoadedFromPrimary);
            Assert.Equal(7, loaded.Value.Volume);

            // Truncated JSON makes the primary unreadable; the ".bak" still holds Volume 6,
            // written before the save of 7.
            File.WriteAllText(path, "{ \"volume\": ");
            var healed = settings.LoadOrSelfHeal("settings.json", () => new Prefs());
            Assert.True(healed.HealedFromBackup);
            Assert.Equal(6, healed.Value.Volume);
            Assert.NotNull(healed.DiagnosticWarning);
            // Healing also rewrites the primary with the recovered value, so the next plain read
            // succeeds.
            Assert.Equal(6, JsonSerializer.Deserialize<Prefs>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true }).Volume);

            // With both the primary and ".bak" damaged, the only way out is the factory default,
            // with a warning.
            File.WriteAllText(path, "garbage");
            File.WriteAllText(path + ".bak", "garbage");
            var reset = settings.LoadOrSelfHeal("settings.json", () => new Prefs { Volume = 1 });
            Assert.True(reset.CreatedDefault);
            Assert.Equal(1, reset.Value.Volume);
            Assert.NotNull(reset.DiagnosticWarning);

            // The ".bak" now holds Volume 1, which shows the reset default was written to disk
            // before this save of 2.
            settings.SaveAtomically("settings.json", new Prefs { Volume = 2 });
            File.Delete(path);
            var fromBak = settings.LoadOrSelfHeal("settings.json", () => new Prefs());
            Assert.True(fromBak.HealedFromBackup);
            Assert.Equal(1, fromBak.Value.Volume);
        }

        [Fact]
        public void ALockedSettingsFileIsNotReplacedByDefaults()
        {
            using var dir = new TempDir();
            var settings = new GranularSettingsManager(dir.Path);
            settings.SaveAtomically("settings.json", new Prefs { Volume = 7 });

            // FileShare.None makes the read fail with an IOException.
            using (new FileStream(settings.ResolveSettingsPath(), FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // The error must surface instead of being treated as damage, or the default would
                // overwrite the saved value.
                Assert.ThrowsAny<IOException>(() => settings.LoadOrSelfHeal("settings.json", () => new Prefs { Volume = 1 }));
            }

            // Once the lock is released the saved Volume 7 is intact.
            Assert.Equal(7, settings.LoadOrSelfHeal("settings.json", () => new Prefs()).Value.Volume);
        }

        [Fact]
        public void CrashBundleHoldsTheExceptionAndTheLastLogLines()
        {
            using var dir = new TempDir();
            Exception failure;
            try { throw new InvalidOperationException("boom", new IOException("disk gone")); }
            catch (Exception ex) { failure = ex; }

            // 150 log lines are supplied, plus an anonymous object as the active-jobs payload.
            var path = CrashBundleService.WriteCrashBundle(dir.Path, "My:App", "2.1.0", failure,
                Enumerable.Range(0, 150).Select(i => "line " + i), new { job = "sync" });

            Assert.Equal(dir.Combine("crashes"), Path.GetDirectoryName(path));
            // The app id "My:App" shows up lower-cased in the file name.
            Assert.StartsWith("crash_my", Path.GetFileName(path));
            using var json = JsonDocument.Parse(File.ReadAllText(path));
            var root = json.RootElement;
            Assert.Equal(1, root.GetProperty("schemaVersion").GetInt32());
            Assert.Equal("My:App", root.GetProperty("appId").GetString());
            Assert.Equal("2.1.0", root.GetProperty("version").GetString());
            Assert.Equal(Environment.ProcessId, root.GetProperty("pid").GetInt32());
            Assert.Equal("System.InvalidOperationException", root.GetProperty("exceptionType").GetString());
            Assert.Equal("boom", root.GetProperty("exceptionMessage").GetString());
            Assert.Contains(nameof(CrashBundleHoldsTheExceptionAndTheLastLogLines), root.GetProperty("stackTrace").GetString());
            Assert.Contains("disk gone", root.GetProperty("innerException").GetString());
            var logs = root.GetProperty("recentLogs");
            Assert.Equal(100, logs.GetArrayLength());
            Assert.Equal("line 50", logs[0].GetString());
            Assert.Equal("sync", root.GetProperty("activeJobs").GetProperty("job").GetString());
        }

        [Fact]
        public void CrashBundleDefaultsAndTheNonThrowingVariant()
        {
            using var dir = new TempDir();
            // A blank version falls back to "0.1.0", and omitting logs and jobs gives an empty log
            // array and no activeJobs property.
            var path = CrashBundleService.TryWriteCrashBundle(dir.Path, "app", " ", new TimeoutException("late"));
            using var json = JsonDocument.Parse(File.ReadAllText(path));
            Assert.Equal("0.1.0", json.RootElement.GetProperty("version").GetString());
            Assert.False(json.RootElement.TryGetProperty("activeJobs", out _));
            Assert.Equal(0, json.RootElement.GetProperty("recentLogs").GetArrayLength());

            // A blank root directory makes the Try variant return null instead of throwing, while
            // the throwing variant rejects an empty app id.
            Assert.Null(CrashBundleService.TryWriteCrashBundle(" ", "app", "1", new TimeoutException()));
            Assert.Throws<ArgumentException>(() => CrashBundleService.WriteCrashBundle(dir.Path, "", "1", new TimeoutException()));
        }
    }
}
