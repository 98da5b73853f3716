namespace Foundation.Core.Tests.Utilities
{
    /// <summary>A fresh folder under the system temp path, deleted on dispose.</summary>
    internal sealed class TempDir : IDisposable
    {
        /// <summary>
        /// Ten hex characters of a GUID keep the name short while making collisions unlikely.
        /// </summary>
        public string Path { get; } = Directory.CreateDirectory(
            System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fc-util-" + Guid.NewGuid().ToString("N")[..10])).FullName;

        public string Combine(params string[] parts) => System.IO.Path.Combine([Path, .. parts]);

        public void Dispose()
        {
            // Deletion errors are swallowed so cleanup never fails a test. The folder may then
            // remain.
            try { Directory.Delete(Path, recursive: true); } catch { }
        }
    }
}
