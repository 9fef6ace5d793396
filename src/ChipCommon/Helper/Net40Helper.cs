/*
 * Runs an action on a new background thread and returns a Task that completes with a null result,
 * or faults with the exception the action threw.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ChipCommon.Helper
{
    public static class Net40Helper
    {
        public static Task Run(Action action)
        {
            var completion = new TaskCompletionSource<object>();
            // Being a background thread, it does not keep the process alive on exit.
            new Thread(() =>
            {
                try
                {
                    action();
                    completion.SetResult(null);
                }
                catch (Exception ex)
                {
                    completion.SetException(ex);
                }
            })
            { IsBackground = true }.Start();
            return completion.Task;
        }
    }
}
