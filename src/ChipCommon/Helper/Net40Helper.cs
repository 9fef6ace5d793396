using System;
using System.Threading;
using System.Threading.Tasks;

namespace ChipCommon.Helper
{
    public static class Net40Helper
    {
        /// <summary>
        /// Runs the action on a new background thread and returns a task that completes when it
        /// ends, carrying any exception.
        /// </summary>
        public static Task Run(Action action)
        {
            var task1 = new TaskCompletionSource<object>();
            // A background thread does not keep the process alive at exit.
            new Thread(() =>
            {
                try
                {
                    action();
                    task1.SetResult(null);
                }
                catch (Exception ex)
                {
                    task1.SetException(ex);
                }
            })
            { IsBackground = true }.Start();
            return task1.Task;
        }
    }
}
