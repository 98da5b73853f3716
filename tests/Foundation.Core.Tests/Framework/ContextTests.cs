/*
 * Exercises the static application, session, tenant and operation contexts, the storers that hold
 * values for them, and TaskFactory tasks. Each context is started on a storer, read back through
 * Current, and then disposed, after which Current throws InvalidOperationException. Initialization
 * hooks attach extensions and notification catchers while a context starts. Each test removes its
 * hooks in finally, so later starts are not affected.
 */
using System;
using System.Collections.Generic;
using TaskFactory = Foundation.Core.Async.TaskFactory;
using Foundation.Core.Execution;
using Foundation.Core.Execution.Notifications;
using Foundation.Core.Storage;
using Xunit;

namespace Foundation.Core.Tests.Framework
{
    // One class: the contexts are static, so their tests don't run in parallel.
    public class ContextTests
    {
        /// <summary>
        /// A plain reference type to put into and take out of the storers.
        /// </summary>
        private class Value { public int Number; }

        /// <summary>
        /// Records a Detach call, so a test can see that ending a context detaches its extensions.
        /// </summary>
        private class Extension : IExtension<ExtensibleContext>
        {
            public bool Detached;
            public void Attach(ExtensibleContext extension) { }
            public void Detach(ExtensibleContext extension) { Detached = true; }
        }

        /// <summary>
        /// The module creates the catcher instances, not the test, so notifications are collected
        /// in a static list the test can read afterwards.
        /// </summary>
        private class Catcher : ExtensibleContext.INotificationCatcher
        {
            public static readonly List<ExtensibleContext.Notification> Caught = new List<ExtensibleContext.Notification>();
            public void Capture(IEnumerable<ExtensibleContext.Notification> notifications) { Caught.AddRange(notifications); }
        }

        /// <summary>
        /// Defines Catcher as the only catcher type. Its Catchers property supplies the instances
        /// that the init hook wraps.
        /// </summary>
        private class Catchers : NotificationCatcherModule
        {
            protected override void LoadCatchers() { Define<Catcher>(); }
        }

        [Fact]
        public void ApplicationSessionAndTenantContextsStartAndEnd()
        {
            var extension = new Extension();
            // The Initializing handler runs when Start creates the context, so Get<Extension>
            // finds this instance on the new context.
            OnInitializeContextEventHandler initializing = context => context.Set(extension);
            ApplicationContext.Initializing += initializing;
            try
            {
                var started = ApplicationContext.Start(new DomainStorer());
                Assert.Same(started, ApplicationContext.Current);
                Assert.Same(extension, ApplicationContext.Current.Get<Extension>());
                // Once frozen, the context refuses Set with InvalidOperationException.
                started.Freeze();
                Assert.Throws<InvalidOperationException>(() => started.Set(new Extension()));
                ApplicationContext.Dispose();
                Assert.Throws<InvalidOperationException>(() => ApplicationContext.Current);
            }
            finally
            {
                // The handler is removed so that later application starts do not get this
                // extension.
                ApplicationContext.Initializing -= initializing;
            }

            // Session and tenant contexts follow the same start, Current and dispose cycle, each
            // on its own named ThreadStorer.
            Assert.Same(SessionContext.Start(new ThreadStorer("session")), SessionContext.Current);
            SessionContext.Dispose();
            Assert.Throws<InvalidOperationException>(() => SessionContext.Current);
            Assert.Same(TenantContext.Start(new ThreadStorer("tenant")), TenantContext.Current);
            TenantContext.Dispose();
            Assert.Throws<InvalidOperationException>(() => TenantContext.Current);
        }

        [Fact]
        public void OperationContextNotificationsReachTheirCatchersAndExtensionsDetach()
        {
            var extension = new Extension();
            // This hook runs for each operation context start. It attaches a wrapper for every
            // catcher and the extension. ReleaseInitializingEvent in finally clears it.
            OperationContext.InitializingEvent.Add(context =>
            {
                foreach (var catcher in new Catchers().Catchers) context.Set(new ExtensibleContext.NotificationCatcherWrapper(catcher));
                context.Set(extension);
            });
            try
            {
                using (var context = OperationContext.Start(new ThreadStorer()))
                {
                    Assert.Same(context, OperationContext.Current);
                    context.Notify(new ExtensibleContext.Notification { Kind = "audit", Name = "saved", Data = "42" });
                    // A notification with only Kind set, and no Name or Data, is rejected with
                    // ArgumentException.
                    Assert.Throws<ArgumentException>(() => context.Notify(new ExtensibleContext.Notification { Kind = "audit" }));
                    // The catcher wrappers set by the hook cannot be fetched back through Get.
                    Assert.Throws<InvalidOperationException>(() => context.Get<ExtensibleContext.NotificationCatcherWrapper>());
                }
                // Leaving the using block detaches the extension and delivers the pending
                // notification to Catcher.
                Assert.True(extension.Detached);
                Assert.Contains(Catcher.Caught, n => n.Name == "saved" && n.Data == "42");
                // Dispose after the using block clears the static context, and Current then
                // throws.
                OperationContext.Dispose();
                Assert.Throws<InvalidOperationException>(() => OperationContext.Current);
            }
            finally
            {
                OperationContext.ReleaseInitializingEvent();
            }
        }

        [Fact]
        public void StorersKeepValuesUntilReleased()
        {
#pragma warning disable CS0618 // ThreadLocalStorer is obsolete, and TaskFactory still uses it
            // Each storer kind must store a value, return it, and return null after Release.
            foreach (var storer in new Storer[] { new ThreadStorer("t"), new ThreadLocalStorer(), new DomainStorer() })
#pragma warning restore CS0618
            {
                storer.Store(new Value { Number = 7 });
                Assert.Equal(7, storer.Retrieve<Value>().Number);
                storer.Release<Value>();
                Assert.Null(storer.Retrieve<Value>());
            }

            var domain = new DomainStorer();
            var thread = new ThreadStorer("multiple");
            var multiple = new MultipleStorer();
            // A MultipleStorer with no storers added refuses Store.
            Assert.Throws<InvalidOperationException>(() => multiple.Store(new Value()));
            multiple.Add(domain);
            multiple.Add(thread);
            multiple.Add(new DomainStorer());
            // After this Store, the value is found in the ThreadStorer but not in the first
            // DomainStorer that was added.
            multiple.Store(new Value { Number = 3 });
            Assert.Equal(3, thread.Retrieve<Value>().Number);
            Assert.Null(domain.Retrieve<Value>());
            multiple.Release<Value>();

            // A release on another thread leaves this thread's value alone.
            thread.Store(new Value { Number = 1 });
            // The other thread stores and releases its own value. ThreadStorer keeps values per
            // thread, so this thread still reads 1.
            var other = new Thread(() => { thread.Store(new Value { Number = 2 }); thread.Release<Value>(); });
            other.Start();
            other.Join();
            Assert.Equal(1, thread.Retrieve<Value>()?.Number);
        }

        [Fact]
        public void TaskFactoryTasksRunInTheirOwnOperationContext()
        {
            ExtensibleContext seen = null;
            // The task records whatever OperationContext.Current it sees while running.
            var task = TaskFactory.CreateTask(() => seen = OperationContext.Current);
            var continued = false;
            task.ContinueWith(() => continued = true);
            // CreateTask does not start the task. It runs only after Start.
            Assert.False(task.IsStarted);
            task.Start();
            // After WaitAllTasksCreated returns, seen is set, which shows the task body ran with
            // an operation context.
            TaskFactory.WaitAllTasksCreated();
            Assert.NotNull(seen);
            // The continuation may finish after the task. SpinUntil polls for up to 30000 ms, so
            // the assertion does not race it.
            SpinWait.SpinUntil(() => task.IsCompleted && continued, 30000);
            Assert.True(continued);
        }
    }
}
