using System;
using System.Linq;
using System.Management;
using System.Threading.Tasks;

namespace Foundation.Core
{
    /// <summary>
    /// Collects machine details through WMI queries and stores them as PropertyStore values: the
    /// system model, the OS caption, build and version, and the version of the driver named in the
    /// query. UpdateSystemInfo runs on a thread-pool task, so its setters raise change
    /// notifications off the caller's thread. It ends by calling UpdateDriverVersion, which can
    /// also be called directly. Errors are swallowed, so values keep their defaults until a query
    /// succeeds.
    /// </summary>
    public class WMIProperties : PropertyStore
    {
        /// <summary>
        /// The internal constructor means instances can only be created inside this assembly.
        /// </summary>
        internal WMIProperties()
        {
        }

        /// <summary>
        /// Until a driver version is found, each read returns a new Version of 0.0.0.0.
        /// </summary>
        public Version DriverVersion { get => Get<Version>(new Version(0, 0, 0, 0)); set => Set(value); }

        public string OSName { get => Get(""); set => Set(value); }

        /// <summary>
        /// BuildNumber defaults to "", while OSVersion defaults to null because Get&lt;object&gt;()
        /// falls back to default(object).
        /// </summary>
        public object BuildNumber { get => Get(""); set => Set(value); }

        public object OSVersion { get => Get<object>(); set => Set(value); }

        public string SystemModel { get => Get(""); set => Set(value); }

        public void UpdateSystemInfo()
        {
            // The task is neither returned nor awaited, so callers cannot tell when the values are
            // ready or whether the task failed.
            Task.Run(() => {
                try
                {
                    // Only the first result is used because of the break. If "Model" is null,
                    // ToString throws, and the OS and driver queries below are skipped along with
                    // it.
                    foreach (ManagementObject mo in new ManagementObjectSearcher("Select * from Win32_ComputerSystem").Get().Cast<ManagementObject>())
                    {
                        SystemModel = mo["Model"].ToString();
                        break;
                    }

                    foreach (ManagementObject mo in new ManagementObjectSearcher("Select * from Win32_OperatingSystem").Get().Cast<ManagementObject>())
                    {
                        OSName = mo["Caption"].ToString();
                        // BuildNumber and OSVersion keep the raw WMI values, which is why they are
                        // typed object.
                        BuildNumber = mo["BuildNumber"];
                        OSVersion = mo["Version"];
                        break;
                    }

                    UpdateDriverVersion();
                } catch (Exception ) { }
            });
        }

        public void UpdateDriverVersion()
        {
            try
            {
                // Every matching driver is visited. The last one whose version parses wins, and
                // entries that fail Version.TryParse are skipped without changing DriverVersion.
                foreach (ManagementObject mo in new ManagementObjectSearcher("Select * from Win32_PnPSignedDriver WHERE DriverName = 'boomvad.sys'").Get().Cast<ManagementObject>())
                {
                    if (Version.TryParse(mo["DriverVersion"].ToString(), out var version))
                    {
                        DriverVersion = version;
                    }
                }
            } catch (Exception ) {}
        }
    }
}
