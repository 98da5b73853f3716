/*
 * Holds one process-wide Autofac ContainerBuilder, created in the static constructor.
 * Registrations go onto ContainerBuilder, and Build then turns it into the shared IoCContainer.
 */
using System;
using Autofac;


namespace Foundation.Core.BusinessLayer.Configuration
{
    [Obsolete("To avoid direct dependencies to Autofac, please use the ILocator via Foundation.BusinessLayer.Locator.Locator.Current instead")]
    public static class AutofacContainer
    {
        /// <summary>
        /// Stays null until Build runs, so resolving before Build fails.
        /// </summary>
        public static IContainer IoCContainer;
        public static ContainerBuilder ContainerBuilder;

        static AutofacContainer()
        {
            ContainerBuilder = new ContainerBuilder();
        }

        public static void Build()
        {
            IoCContainer = ContainerBuilder.Build();
        }
    }
}
