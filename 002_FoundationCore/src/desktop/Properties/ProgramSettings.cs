using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Foundation.Core
{
    /// <summary>
    /// Persists program-wide settings as JSON in the shared application data folder. The static
    /// constructor swaps in process-wide Json.NET defaults, and the serialization in Load and Save
    /// then uses them. Load fills this instance by calling its property setters, and Save writes
    /// every public property, sorted by name. Both methods catch every exception and return false
    /// instead.
    /// </summary>
    public class ProgramSettings : PropertyStore
    {
        static ProgramSettings()
        {
            // This assignment replaces JsonConvert.DefaultSettings for the whole process once
            // ProgramSettings is first used. Enums are then written as names, null values are left
            // out, and output is indented.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                NullValueHandling = NullValueHandling.Ignore,
                Converters = {
                    new StringEnumConverter()
                }
            };
        }

        /// <summary>
        /// The setter is write-once. It only stores a value while the date is still
        /// default(DateTime), and later sets are ignored. So Load can fill the date from the file
        /// only if nothing was set first.
        /// </summary>
        public DateTime AquisitionDate { get => Get<DateTime>(); set { if (AquisitionDate == default) { Set(value); } } }

        private static string GetPath()
        {
            var commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // CommonApplicationData is a machine-wide folder, so every user of the machine reads
            // and writes the same file.
            return Path.Combine(commonAppData, "perma.bm");
        }

        public bool Load()
        {
            try
            {
                // PopulateObject goes through the public setters, so AquisitionDate keeps its
                // write-once rule and each loaded value raises a change notification. A missing or
                // malformed file lands in the catch block and returns false.
                JsonConvert.PopulateObject(File.ReadAllText(GetPath()), this);
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }

        public bool Save()
        {
            try
            {
                // FromObject calls each getter, so properties never stored are written with their
                // defaults.
                JObject o = JObject.FromObject(this);
                // Sorting the properties by name gives a stable key order in the file, whatever
                // order the properties were declared in.
                JObject t = new JObject(o.Properties().OrderBy(J => J.Name).Cast<object>().ToArray());
                File.WriteAllText(GetPath(), t.ToString());
                return true;
            }
            catch (Exception ) { return false; }
        }
    }
}
