/*
 * Embeds the view model's WinForms preview control in a WindowsFormsHost. When the host loads, it
 * marks the view model as loaded and triggers the first real render.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.AutoCAD.ApplicationServices;
using BelviLix.Plugins.CAD.UI.ViewModels;


namespace BelviLix.Plugins.CAD.UI.Views
{
    /// <summary>
    /// Interaction logic for PreviewView.xaml
    /// </summary>
    public partial class PreviewView : UserControl
    {
        public PreviewView()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = this.DataContext as PreviewViewModel;
            if (viewModel != null)
                GSPreviewHost.Child = viewModel.GraphicsPreviewControl;           
        }
        
        private void GSPreviewHost_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as PreviewViewModel;
            if (viewModel == null)
                return;

            // The flag is set first so that later Ahu assignments also re-render, not only this
            // call.
            viewModel.PreviewViewLoaded = true;
            viewModel.UpdatePreview();
        }
    }
}
