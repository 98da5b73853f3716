/*
 * Tests ActionExecutionManager. Actions queued under one key are expected to run in order on a
 * single service thread. An exception from an action that returns a result is rethrown to the
 * caller awaiting it, and later actions under the same key still run.
 */
using Foundation.Core.BusinessLayer.Execution;
using Xunit;

namespace Foundation.Core.Tests.Persistence
{
    [Collection("Log")]
    public class ExecutionTests
    {
        /// <summary>
        /// Builds a keyed action whose body returns a value. EnqueueWithResultAsync hands that
        /// value back.
        /// </summary>
        private static IEnqueableActionWithResult<T> WithResult<T>(string key, Func<T> body) =>
            new EnqueableActionWithResultBuilder<T>().WithKey(key).WithBodyWithResult(body).Build();

        [Fact]
        public async Task ActionsOfAKeyRunOneAfterAnotherOnTheServiceThread()
        {
            var manager = new ActionExecutionManager();
            var ran = new List<(int, int)>();
            foreach (var i in new[] { 1, 2, 3 })
            {
                // Each loop pass captures its own i, so the actions record 1, 2 and 3 together
                // with the thread they ran on.
                manager.EnqueueAsync(new EnqueableActionBuilder().WithKey("serial")
                    .WithBody(() => ran.Add((i, Environment.CurrentManagedThreadId))).Build());
            }
            // A fourth action completes the TaskCompletionSource with its thread id. That gives
            // the service thread the earlier actions are compared with.
            var asyncDone = new TaskCompletionSource<int>();
            manager.EnqueueAsync(new EnqueableActionBuilder().WithKey("serial")
                .WithBody(() => asyncDone.SetResult(Environment.CurrentManagedThreadId)).Build());
            var serviceThread = await asyncDone.Task;

            // A count of 3 shows that the result action ran only after all three earlier actions.
            var count = await manager.EnqueueWithResultAsync(WithResult("serial", () => ran.Count));

            Assert.Equal(3, count);
            Assert.Equal(new[] { 1, 2, 3 }, ran.Select(r => r.Item1));
            Assert.All(ran, r => Assert.Equal(serviceThread, r.Item2));
            // All actions of one key ran on one thread, so exactly one service thread is in use.
            Assert.Equal(1, manager.NumberOfCurrentlyUsedServiceThreads());
        }

        [Fact]
        public async Task AFailingActionHandsBackItsExceptionAndTheQueueGoesOn()
        {
            var manager = new ActionExecutionManager();
            await Assert.ThrowsAsync<InvalidOperationException>(() =>
                manager.EnqueueWithResultAsync(WithResult<int>("failing", () => throw new InvalidOperationException("boom"))));
            // A fire-and-forget action under the same key also throws. The next result action
            // still returns "next", which shows the queue kept going.
            manager.Enqueue(new EnqueableActionBuilder().WithKey("failing").WithBody(() => throw new InvalidOperationException()).Build());

            Assert.Equal("next", await manager.EnqueueWithResultAsync(WithResult("failing", () => "next")));
        }
    }
}
