/*
 * Exercises the injection layer. A ModuleBase subclass declares bindings in Load,
 * InjectFactory.CreateInjector builds an injector from it, and Resolve returns instances according
 * to each binding's kind and scope. A missing binding surfaces as an InjectException wrapping the
 * SimpleInjector ActivationException. A binding that breaks the type hierarchy is refused with
 * BindingException when Bind is called, before any injector exists.
 */
using Foundation.Core.Inject;
using Xunit;

namespace Foundation.Core.Tests.Framework
{
    public class InjectorTests
    {
        public interface IClock { int Now(); }
        public class Clock : IClock, System.IDisposable { public int Now() => 1; public void Dispose() { } }
        public abstract class AbstractClock : IClock { public abstract int Now(); }
        public interface IGreeter { string Greet(); }
        /// <summary>
        /// Greet shows which constructor was used. The test expects "fewest", so the parameterless
        /// constructor is chosen even though IClock is bound.
        /// </summary>
        public class Greeter : IGreeter
        {
            private readonly IClock _clock;
            public Greeter() { }
            public Greeter(IClock clock) { _clock = clock; }
            public string Greet() => _clock == null ? "fewest" : "clock";
        }
        public interface IRepository<T> { }
        public class Repository<T> : IRepository<T> { }
        public class CachedRepository<T> : Repository<T> { }
        public interface IUnbound { }
        /// <summary>
        /// NeedsUnbound and Consumer can only be built through a constructor that takes IUnbound,
        /// and IUnbound has no binding.
        /// </summary>
        public class NeedsUnbound { public NeedsUnbound(IUnbound unbound) { } }
        public interface IConsumer { }
        public class Consumer : IConsumer { public Consumer(IUnbound unbound) { } }

        private class Module : ModuleBase
        {
            /// <summary>
            /// Kept public so the test can check that resolving IClock returns this exact instance.
            /// </summary>
            public IClock Constant = new Clock();
            public override string Name => "test";
            public override void Load()
            {
                Bind<IClock>().ToConstant(Constant);
                // A singleton scope gives every Resolve<IGreeter> the same Greeter.
                Bind<IGreeter>().ToClass<Greeter>().Scoped(InjectScope.Singleton);
                // A method binding calls the delegate on each resolve, so every Clock is new.
                Bind<Clock>().ToMethod(() => new Clock());
                new TypedBindingWrapper<IConsumer>(Bind<IConsumer>()).ToClass<Consumer>();
                Bind<System.IDisposable>().ToClass<Clock>();
                // Open generic bindings close over the requested type argument, for example
                // IRepository<int> to Repository<int>.
                Bind(typeof(IRepository<>)).ToClass(typeof(Repository<>));
                Bind(typeof(Repository<>)).ToClass(typeof(CachedRepository<>));
            }
        }

        [Fact]
        public void ModulesBindTypesConstantsAndMethodsWithTheirScopes()
        {
            var module = new Module();
            // The post-load attachment binds NeedsUnbound to a method, which avoids its
            // constructor. It has to be added before the injector is built.
            module.AddPostLoadAttachment(binder => binder.Bind<NeedsUnbound>().ToMethod(() => new NeedsUnbound(null)));
            using var injector = InjectFactory.CreateInjector(module);

            Assert.Same(module.Constant, injector.Resolve<IClock>());
            Assert.NotSame(injector.Resolve<Clock>(), injector.Resolve<Clock>());
            Assert.IsType<Clock>(injector.Resolve<System.IDisposable>()); // a transient disposable class resolves
            Assert.Same(injector.Resolve<IGreeter>(), injector.Resolve<IGreeter>());
            Assert.Equal("fewest", injector.Resolve<IGreeter>().Greet());
            Assert.IsType<Repository<int>>(injector.Resolve<IRepository<int>>());
            Assert.IsType<CachedRepository<int>>(injector.Resolve<Repository<int>>());
            Assert.NotNull(injector.Resolve(typeof(NeedsUnbound)));
            // Once the injector has been created from the module, adding another attachment throws
            // BindingException.
            Assert.Throws<BindingException>(() => module.AddPostLoadAttachment(binder => { }));
        }

        [Fact]
        public void AMissingBindingIsAnInjectException()
        {
            using var injector = InjectFactory.CreateInjector(new Module());
            var e = Assert.Throws<InjectException>(() => injector.Resolve<IUnbound>());
            Assert.IsType<SimpleInjector.ActivationException>(e.InnerException);
            // Consumer, bound through TypedBindingWrapper, fails the same way because its
            // constructor needs IUnbound.
            Assert.Throws<InjectException>(() => injector.Resolve<IConsumer>());
        }

        [Fact]
        public void BindingsOutsideTheHierarchyOrToAbstractTypesAreRefused()
        {
            var module = new Module();
            // A class that does not implement the bound type, an abstract class, and a constant or
            // method of the wrong type are each refused.
            Assert.Throws<BindingException>(() => module.Bind<IGreeter>().ToClass<Clock>());
            Assert.Throws<BindingException>(() => module.Bind<IClock>().ToClass<AbstractClock>());
            Assert.Throws<BindingException>(() => module.Bind<IGreeter>().ToConstant(new Clock()));
            Assert.Throws<BindingException>(() => module.Bind<IGreeter>().ToMethod(() => new Clock()));
            // An open generic cannot be bound to an unrelated closed type, and a null type gives
            // ArgumentNullException.
            Assert.Throws<BindingException>(() => module.Bind(typeof(IRepository<>)).ToClass(typeof(Clock)));
            Assert.Throws<System.ArgumentNullException>(() => module.Bind(null));
        }
    }
}
