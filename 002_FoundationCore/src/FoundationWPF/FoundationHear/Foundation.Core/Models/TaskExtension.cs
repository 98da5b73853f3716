/*
 * Runs a task unawaited: the async void method awaits it and logs any exception instead of letting
 * it escape.
 */
using System;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.Models
{
    public static class TaskExtension
    {
        public static async void AsFireAndForget(this Task task)
        {
            try
            {
                await task;
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }
    }
}
