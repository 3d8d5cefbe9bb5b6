using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Animation;

namespace WrappingStoryboardsInTasks
{
    /// <summary>
    /// Turns a storyboard run into a Task that completes when the Completed event fires, or is
    /// cancelled when the optional source is; the result is always null.
    /// </summary>
    public static class StoryboardToTask
    {
        //cancellationTokenSource is optional; cancelling it stops the storyboard (from somewhere else)
        public static Task<Object> ToTask(this Storyboard storyboard, CancellationTokenSource cancellationTokenSource = null)
        {
            TaskCompletionSource<Object> taskCompletionSource = new TaskCompletionSource<Object>(TaskCreationOptions.AttachedToParent);

            EventHandler onCompleted = null;
            if (cancellationTokenSource != null)
                cancellationTokenSource.Token.Register(()=>{ storyboard.Stop(); storyboard.Completed -= onCompleted; taskCompletionSource.TrySetCanceled(); });//cancellation can be used so storyboard is stopped before completed; Stop does not raise Completed, so the task is cancelled here
            // The handler unsubscribes itself first, so reusing the same storyboard later does not
            // set an old source again.
            onCompleted = (sender, e) => { storyboard.Completed -= onCompleted; taskCompletionSource.TrySetResult(null); };
            storyboard.Completed += onCompleted;
            storyboard.Begin();

            return taskCompletionSource.Task;
        }
    }
}
