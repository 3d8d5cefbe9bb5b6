using System.Windows;

namespace WrappingStoryboardsInTasks {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
