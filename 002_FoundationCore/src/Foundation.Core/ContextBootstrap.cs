/*
 * Bootstrap module "ExecutionContext", with no dependencies, that sets up the application and
 * operation contexts. Start takes Settings from the parameters when one is passed, otherwise
 * Settings.Instance, and instantiates the storer factory type named in those settings. That
 * factory's storers start the application and operation contexts. Start also gathers notification
 * catchers from every NotificationCatcherModule found in the type sources and arranges for each
 * later operation context to receive them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Bootstrap;
using Foundation.Configuration;
using Foundation.Core.Execution;
using static Foundation.Core.Execution.ExtensibleContext;
using Foundation.Core.Execution.Notifications;
using Foundation.Core.Utilities;

namespace Foundation.Core
{
    public class ContextBootstrap : IBootstrapModule
    {
        #region Constant

        public const string ModuleId = "ExecutionContext";

        #endregion

        #region Attributes

        public string Id
        {
            get { return ModuleId; }
        }

        public string[] DependencyModules
        {
            get { return new string[]{}; }
        }

        #endregion

        #region Methods

        public void Start(IEnumerable<ITypeSource> typeSources, params object[] parameters)
        {
            // Null parameters are rejected, but an empty array is allowed and falls back to
            // Settings.Instance.
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            Settings settings = null;
            if (parameters.Length > 0)
            {
                settings = parameters.OfType<Settings>().FirstOrDefault();
            }
            if (settings == null)
            {
                settings = Settings.Instance;
            }

            var storerFactoryType = settings.ExecutionContext.StorerFactoryType;
            var storerFactory = ReflectionUtility.Instantiate<IStorerFactory>(storerFactoryType);

            ApplicationContext.Start(storerFactory.ApplicationStorer);
            OperationContext.Start(storerFactory.OperationStorer);

            // Without a Platform argument nothing here freezes the application context or disposes
            // the operation context started above. With one, both happen once startup finishes.
            var platform = parameters.OfType<Platform>().FirstOrDefault();
            if (platform != null)
            {
                platform.StartFinished +=
                    () =>
                    {
                        ApplicationContext.Current.Freeze();
                        OperationContext.Current.Dispose();
                    };
            }

            var notificationTypes = Platform.LoadTypesOf<NotificationCatcherModule>(typeSources);
            var notifyCatchers = new List<INotificationCatcher>();
            foreach (var notifyType in notificationTypes)
            {
                var module = ReflectionUtility.Instantiate<NotificationCatcherModule>(notifyType);
                notifyCatchers.AddRange(module.Catchers);
            }
            // The catcher instances are built once here and captured by the handler, so every
            // operation context initialized later gets wrappers around the same objects.
            OperationContext.InitializingEvent.Add(context =>
                {
                    foreach (var catcher in notifyCatchers)
                    {
                        context.Set<NotificationCatcherWrapper>(new NotificationCatcherWrapper(catcher));
                    }
                });

        }

        #endregion
    }
}
