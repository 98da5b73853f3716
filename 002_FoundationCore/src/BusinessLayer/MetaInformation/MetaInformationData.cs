/*
 * Names a component and its version for display as meta information. Instances are immutable after
 * construction.
 */
namespace Foundation.Core.BusinessLayer.MetaInformation
{
    using System;
    using System.Reflection;

    public class MetaInformationData
    {
        public string ComponentName { get; }
        public Version ComponentVersion { get; }

        public MetaInformationData(Version componentVersion, string componentName)
        {
            ComponentVersion = componentVersion;
            ComponentName = componentName;
        }

        /// <summary>
        /// Reads the name and version of the assembly that defines the given type. Any two types
        /// from the same assembly therefore give equal data.
        /// </summary>
        public static MetaInformationData FromType(Type type)
        {
            AssemblyName assemblyInfo = type.GetTypeInfo().Assembly.GetName();
            return new MetaInformationData(assemblyInfo.Version, assemblyInfo.Name);
        }
    }
}
