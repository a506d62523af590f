/*
 * The main install dialog window. It sets the view model as DataContext before
 * InitializeComponent, so XAML bindings resolve against it from the start, and it takes the window
 * icon from customer-specific data.
 */
using BelviLix.Plugins.CAD.UI.ViewModels;
using BelviLix.Plugins.Models.CustomerData;
using System.Windows;

namespace BelviLix.Plugins.CAD.UI.Views
{
    /// <summary>
    /// Interaction logic for CADInstallView.xaml
    /// </summary>
    public partial class CADInstallView : Window
    {
        public CADInstallView(CADInstallViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();

            // This is window which will be a owner of other windows (TransactionsView, etc.).
            Icon = CustomerSpecificData.DialogIcon;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
