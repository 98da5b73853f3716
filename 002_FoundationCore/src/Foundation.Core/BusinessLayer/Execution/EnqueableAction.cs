/*
 * Defines what travels through the execution queue. A key picks which per-key queue runs the work,
 * and a body holds the Action to call. For result-returning work there is also a Func and the
 * TaskCompletionSource that the manager completes. Fluent builders gather these parts and return
 * internal structs boxed behind the public interfaces. Keys built from strings go through
 * EnqueableActionKeyBuilder, and bodies built from Actions go through EnqueableActionBodyBuilder.
 */
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Execution
{
    /// <summary>
    /// Build returns this struct as an interface, so it is boxed. Any property set through that
    /// interface reference changes the boxed copy held by the caller and by the queue.
    /// </summary>
    internal struct EnqueableAction : IEnqueableAction
    {
        public EnqueableActionKey Key { get; set; }
        public EnqueableActionBody Body { get; set; }
        public bool DedicatedThread { get; set; }
    }

    /// <summary>
    /// A default body, or one built without an action, has a null MethodToBeInvoked, and
    /// ProcessQueue silently skips such an action.
    /// </summary>
    public struct EnqueableActionBody
    {
        public EnqueableActionBody(System.Action methodToBeInvoked)
        {
            MethodToBeInvoked = methodToBeInvoked;
        }

        public System.Action MethodToBeInvoked { get; private set; }

        public override string ToString()
        {
            return $"{nameof(MethodToBeInvoked)}: {MethodToBeInvoked}";
        }
    }

    /// <summary>
    /// Calling Build before WithActionToExecute yields a body with a null action.
    /// </summary>
    public class EnqueableActionBodyBuilder
    {
        private System.Action _toBeExecuted;

        public EnqueableActionBody Build()
        {
            return new EnqueableActionBody(_toBeExecuted);
        }

        public EnqueableActionBodyBuilder WithActionToExecute(System.Action toBeExecuted)
        {
            _toBeExecuted = toBeExecuted;

            return this;
        }
    }

    public struct EnqueableActionBodyWithResult<TReturned>
    {
        public EnqueableActionBodyWithResult(System.Func<TReturned> methodWithResult)
        {
            MethodWithResult = methodWithResult;
        }

        public System.Func<TReturned> MethodWithResult { get; private set; }

        /// <summary>
        /// Lets a Func&lt;TReturned&gt; be passed wherever a result body is expected, for example
        /// to WithBodyWithResult.
        /// </summary>
        public static implicit operator EnqueableActionBodyWithResult<TReturned>(
            System.Func<TReturned> methodWithResult)
        {
            return new EnqueableActionBodyWithResult<TReturned>(methodWithResult);
        }

        public override string ToString()
        {
            return $"{nameof(MethodWithResult)}: {MethodWithResult}";
        }
    }

    /// <summary>
    /// Value reads as "General" whenever the stored string is null, which covers
    /// default(EnqueableActionKey) and builders given no key. Equality and dictionary lookup use
    /// the stored field, not the Value getter.
    /// </summary>
    public struct EnqueableActionKey
    {
        private const string KeyForGeneralAction = "General";
        private string _value;

        public string Value
        {
            get
            {
                if (_value == null)
                {
                    return KeyForGeneralAction;
                }
                return _value;
            }
            // Setting null makes Value read as "General" again.
            set { _value = value; }
        }

        /// <summary>
        /// The call to this() zeroes the struct's fields so the property setter can be used inside
        /// the constructor.
        /// </summary>
        public EnqueableActionKey(string keyValue) : this()
        {
            Value = keyValue;
        }

        public override string ToString()
        {
            return $"Value: {Value}";
        }
    }

    /// <summary>
    /// Unset fields stay at their defaults: a null key string (read as "General"), a body with no
    /// action, and DedicatedThread false. Each Build copies the current fields into a new struct,
    /// so one builder can produce several actions.
    /// </summary>
    public class EnqueableActionBuilder
    {
        private EnqueableActionKey _enqueableActionKey;
        private EnqueableActionBody _enqueableActionBody;
        private bool _dedicatedThread;

        public IEnqueableAction Build()
        {
            var action = new EnqueableAction
            {
                Key = _enqueableActionKey,
                Body = _enqueableActionBody,
                DedicatedThread = _dedicatedThread
            };

            return action;
        }

        public EnqueableActionBuilder WithKey(EnqueableActionKey key)
        {
            _enqueableActionKey = key;
            return this;
        }

        public EnqueableActionBuilder WithKey(string keyValue)
        {
            var key = new EnqueableActionKeyBuilder()
                .WithValue(keyValue)
                .Build();

            WithKey(key);

            return this;
        }

        public EnqueableActionBuilder WithBody(EnqueableActionBody body)
        {
            _enqueableActionBody = body;

            return this;
        }

        public EnqueableActionBuilder WithBody(System.Action toBeExecuted)
        {
            var body = new EnqueableActionBodyBuilder()
                .WithActionToExecute(toBeExecuted)
                .Build();

            WithBody(body);

            return this;
        }

        public EnqueableActionBuilder WithDedicatedThread()
        {
            _dedicatedThread = true;
            return this;
        }
    }

    public class EnqueableActionKeyBuilder
    {
        private string _value;

        public EnqueableActionKey Build()
        {
            return new EnqueableActionKey(_value);
        }

        public EnqueableActionKeyBuilder WithValue(string value)
        {
            _value = value;
            return this;
        }
    }

    /// <summary>
    /// The property name BodydWithResult is looked up by name through dynamic in
    /// HandleCommandWithResult. Renaming it compiles fine but fails at run time.
    /// </summary>
    internal struct EnqueableActionWithResult<TReturned> : IEnqueableActionWithResult<TReturned>
    {
        public EnqueableActionKey Key { get; set; }
        public EnqueableActionBody Body { get; set; }
        public bool DedicatedThread { get; set; }
        public EnqueableActionBodyWithResult<TReturned> BodydWithResult { get; set; }
        /// <summary>
        /// Stays null until EnqueueWithResultAsync assigns a new source.
        /// </summary>
        public TaskCompletionSource<TReturned> TaskCompletionSource { get; set; }
    }

    /// <summary>
    /// The builder never sets TaskCompletionSource; EnqueueWithResultAsync does. A plain body set
    /// here is carried along, but the manager runs only the result body for these actions.
    /// </summary>
    public class EnqueableActionWithResultBuilder<TReturned>
    {
        private EnqueableActionKey _enqueableActionKey;
        private EnqueableActionBody _enqueableActionBody;
        private EnqueableActionBodyWithResult<TReturned> _enqueableActionBodyWithResult;
        private bool _dedicatedThread;

        public IEnqueableActionWithResult<TReturned> Build()
        {
            var action = new EnqueableActionWithResult<TReturned>
            {
                Key = _enqueableActionKey,
                Body = _enqueableActionBody,
                BodydWithResult = _enqueableActionBodyWithResult,
                DedicatedThread = _dedicatedThread
            };

            return action;
        }

        public EnqueableActionWithResultBuilder<TReturned> WithKey(EnqueableActionKey key)
        {
            _enqueableActionKey = key;
            return this;
        }

        public EnqueableActionWithResultBuilder<TReturned> WithKey(string keyValue)
        {
            var key = new EnqueableActionKeyBuilder()
                .WithValue(keyValue)
                .Build();

            WithKey(key);

            return this;
        }

        public EnqueableActionWithResultBuilder<TReturned> WithBody(EnqueableActionBody body)
        {
            _enqueableActionBody = body;

            return this;
        }

        public EnqueableActionWithResultBuilder<TReturned> WithBody(System.Action toBeExecuted)
        {
            var body = new EnqueableActionBodyBuilder()
                .WithActionToExecute(toBeExecuted)
                .Build();

            WithBody(body);

            return this;
        }

        public EnqueableActionWithResultBuilder<TReturned> WithDedicatedThread()
        {
            _dedicatedThread = true;
            return this;
        }

        public EnqueableActionWithResultBuilder<TReturned> WithBodyWithResult(
            EnqueableActionBodyWithResult<TReturned> methodWithResult)
        {
            _enqueableActionBodyWithResult = methodWithResult;
            return this;
        }

        public EnqueableActionWithResultBuilder<TReturned> WithBodyWithResult(System.Func<TReturned> methodWithResult)
        {
            return WithBodyWithResult(new EnqueableActionBodyWithResult<TReturned>(methodWithResult));
        }
    }
}
