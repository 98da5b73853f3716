namespace Foundation.Core.Tests.Parsers
{
    using System.Reflection;
    using Foundation.Core.BusinessLayer.Configuration;
    using Foundation.Core.BusinessLayer.Logger;

    /// <summary>A logger that drops what it is given (the register parsers log every register).</summary>
    internal class NullLogger : ILogger
    {
        /// <summary>
        /// Both are null, so nothing in a parser test may depend on logger output.
        /// </summary>
        public IConsoleLog ConsoleLog => null;

        public IFileLog FileLog => null;

        public void Log(string logTag, string logMessage)
        {
        }

        public void File(string logTag, string logMessage)
        {
        }
    }

    /// <summary>App settings (IFoundationConfigurationManager) that answer only the app brand; everything else is default.</summary>
    public class BrandSettings : DispatchProxy
    {
        public EnumBrand Brand { get; set; } = EnumBrand.Brivivia;

        /// <summary>
        /// DispatchProxy routes every interface member through here. A property read arrives as its
        /// getter's method name.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (targetMethod.Name == "get_AppBrand")
            {
                return Brand;
            }

            // Value types get their default (0, false, first enum value) and everything else gets
            // null. void is excluded because Activator cannot create it.
            return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void)
                ? System.Activator.CreateInstance(targetMethod.ReturnType)
                : null;
        }
    }
}
