using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Animation;

namespace WrappingStoryboardsInTasks
{
    /// <summary>
    /// Turns a storyboard run into a Task that completes when the Completed event fires; the result
    /// is always null.
    /// </summary>
    public static class StoryboardToTask
    {
        //cancellationTokenSource is optional; cancelling it stops the storyboard (from somewhere else)
        public static Task<Object> ToTask(this Storyboard storyboard, CancellationTokenSource cancellationTokenSource = null)
        {
            TaskCompletionSource<Object> taskCompletionSource = new TaskCompletionSource<Object>(TaskCreationOptions.AttachedToParent);

            EventHandler onCompleted = null;
            if (cancellationTokenSource != null)
                cancellationTokenSource.Token.Register(()=>storyboard.Stop());//cancellation can be used so storyboard is stopped before completed
            // The handler unsubscribes itself first, so reusing the same storyboard later does not
            // call SetResult twice on an old source, which would throw.
            onCompleted = (sender, e) => { storyboard.Completed -= onCompleted; taskCompletionSource.SetResult(null); };
            storyboard.Completed += onCompleted;
            storyboard.Begin();

            return taskCompletionSource.Task;
        }
    }
}
