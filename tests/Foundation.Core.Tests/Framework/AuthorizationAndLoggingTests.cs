/*
 * Checks that AuthorizationContext.Check lets a subject through only when one of its roles holds a
 * right with a permission of the requested type for a permissible with a matching ID. Any other
 * case throws. It also checks that LoggingContext hands out one cached log4net-backed logger per
 * type, and that this logger writes to the console under the shipped configuration.
 */
using System;
using System.IO;
using Foundation.Core.Authorization;
using Foundation.Core.Logging;
using Xunit;

namespace Foundation.Core.Tests.Framework
{
    public class AuthorizationAndLoggingTests
    {
        /// <summary>
        /// A bare IPermissible. Checks are made with new instances that carry the same ID, so a
        /// grant does not need the stored instance itself.
        /// </summary>
        private class Permissible : IPermissible
        {
            public Permissible(string id) { ID = id; }
            public string ID { get; }
        }

        [Fact]
        public void CheckGrantsByRoleAndRightAndRefusesOtherwise()
        {
            var right = new Right { Name = "read" };
            right.Permissions[PermissionType.GetService] = new Permissible("orders");
            var role = new Role { Name = "clerk" };
            role.Rights.Add(right);
            var subject = new Subject();
            subject.Roles.Add(role);

            // This passes without throwing because the permission type and ID both match the
            // stored right.
            AuthorizationContext.Check(subject, PermissionType.GetService, new Permissible("orders"));
            // A different permission type is refused, even for the same ID.
            Assert.Throws<AuthorizationException>(() => AuthorizationContext.Check(subject, PermissionType.Remove, new Permissible("orders")));
            Assert.Throws<AuthorizationException>(() => AuthorizationContext.Check(subject, PermissionType.GetService, new Permissible("invoices")));
            // A subject with no roles is refused, and a null subject gives ArgumentNullException
            // instead.
            Assert.Throws<AuthorizationException>(() => AuthorizationContext.Check(new Subject(), PermissionType.GetService, new Permissible("orders")));
            Assert.Throws<ArgumentNullException>(() => AuthorizationContext.Check(null, PermissionType.GetService, new Permissible("orders")));
        }

        [Fact]
        public void LoggingContextLogsThroughLog4NetWithTheShippedConfiguration()
        {
            var log = LoggingContext.For<AuthorizationAndLoggingTests>();
            // Asking again for the same type returns the same logger instance.
            Assert.Same(log, LoggingContext.For<AuthorizationAndLoggingTests>());
            Assert.IsType<Log4NetWrapper>(log);
            Assert.True(log.IsDebugEnabled);

            // Console.Out is replaced by a StringWriter to capture the console appender's output.
            // The finally block puts it back so later tests write to the real console.
            var console = Console.Out;
            var written = new StringWriter();
            Console.SetOut(written);
            try
            {
                log.InfoFormat("order {0} saved", 42);
            }
            finally
            {
                Console.SetOut(console);
            }
            // The {0} placeholder is filled with 42 before the text is written.
            Assert.Contains("order 42 saved", written.ToString());
        }
    }
}
