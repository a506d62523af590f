using System.Windows;

namespace BelviLix.Plugins.Application.Views
{
    /// <summary>
    /// Lists the warnings given as its DataContext; Update closes it with true, Cancel with false.
    /// </summary>
    public partial class WarningView : Window
    {
        public WarningView()
        {
            InitializeComponent();
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
