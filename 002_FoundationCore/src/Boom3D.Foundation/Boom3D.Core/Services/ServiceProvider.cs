using System.Collections.Concurrent;

namespace Foundation.Core.Services
{
	/// <summary>
	/// Holds the app's single instances (created on first use) and the folder of its settings files.
	/// </summary>
	public static class ServiceProvider
	{
		private static readonly ConcurrentDictionary<Type, object> _services = new();

		public static string SettingsDir { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Boom3D");

		public static T Get<T>() where T : class, new() => (T)_services.GetOrAdd(typeof(T), _ => new T());
	}
}
