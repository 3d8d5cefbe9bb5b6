/*
 * Plays three storyboards from the grid's resources when the button is clicked: the first two
 * together, then the third once both have finished. Each run is awaited through the ToTask
 * extension, and the button stays disabled for the whole sequence.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace WrappingStoryboardsInTasks
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            StartAnimationButton.Click += StartAnimationButton_Click;
        }

        async private void StartAnimationButton_Click(Object sender, RoutedEventArgs e)
        {
            // Disabling stops further clicks from starting the storyboards again while this
            // handler is still awaiting.
            StartAnimationButton.IsEnabled = false;
            Storyboard storyboard1 = (Storyboard)MyGrid.Resources["Storyboard1"];
            Storyboard storyboard2 = (Storyboard)MyGrid.Resources["Storyboard2"];

            Storyboard storyboard3 = (Storyboard)MyGrid.Resources["Storyboard3"];

            //1st, 2nd
            var task1 = storyboard1.ToTask();
            // Each ToTask call begins its storyboard at once, so both are running before either is
            // awaited.
            var task2 = storyboard2.ToTask();
            //run both storyboards at the same time (task1 and task2)
            await Task.WhenAll(task1, task2);

            //3rd storyboard after storyboard 1 and storyboard2
            await storyboard3.ToTask();
            // This is reached only after the third storyboard completes.
            StartAnimationButton.IsEnabled = true;
        }
    }
}
