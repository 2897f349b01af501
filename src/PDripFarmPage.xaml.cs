#region Directives
using JalveRix.Services;
using JalveRix.ViewModels;
using JalveRix.Helpers;

using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
#endregion

namespace JalveRix;

public partial class PDripFarmPage : ContentPage
{
    private readonly PDripFarmPageViewModel _viewModel;

    private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

    /// <summary>
    /// Does the page's constructor need any explanation?
    /// </summary>
    public PDripFarmPage(PDripFarmPageViewModel viewModel)
	{
	    InitializeComponent();

        BindingContext = viewModel;
        _viewModel     = viewModel;

        _viewModel.PropertyChanged += ViewModel_PropertyChanged;

        _viewModel.IsBusy = false;
    }

    /// <summary>
    /// Displays a toast.
    /// </summary>
    /// <param name="message">What to display.</param>
    /// <param name="duration">How long.</param>
    /// <param name="fontSize">Size of the text.</param>
    private async Task DisplayToastMessage(string message,
        ToastDuration duration, double fontSize = 14)
    {
        await Toast.Make(message, duration, fontSize).Show(
            cancellationTokenSource.Token);
    }

    /// <summary>
    /// Event handler when the ViewModel property is changed.
    /// </summary>
    /// <param name="sender">The object raising this event.</param>
    /// <param name="e">The event arguments.</param>
    private async void ViewModel_PropertyChanged(object? sender,
        System.ComponentModel.PropertyChangedEventArgs e)
    {
        // This matches the property by its name as a string, so renaming the property without
        // updating this text silently stops the error toasts.
        if (e.PropertyName == "IsInErrorState")
        {
            if (_viewModel.IsInErrorState)
            {
                await DisplayToastMessage(_viewModel.LastError, ToastDuration.Long, 18);
            }
            
            // The flag is cleared after the toast so that a later error sets it back to true and
            // raises the change again. The true check above keeps this clearing from showing a
            // toast of its own.
            _viewModel.IsInErrorState = false;
        }
    }

    /// <summary>
    /// Event handler when the page is opened.
    /// </summary>
    /// <param name="sender">The object raising this event.</param>
    /// <param name="e">The event's arguments.</param>
    protected async void ContentPage_Appearing(object sender, EventArgs e)
    {
        // The wallet list is refreshed before the picker index is read, so the index refers to the
        // current list.
        _viewModel.PopulateWalletsIfChanges();

        // With no current wallet, the picker keeps whatever selection it already had.
        if ( ((App)Application.Current).CurrentWallet != null )
        {
            pckWallet.SelectedIndex = _viewModel.GetSelectedWalletIndex();
        }
    }

    /// <summary>
    /// Event handler when the main menu is clicked.
    /// </summary>
    /// <param name="sender">Object that raised this event.</param>
    /// <param name="e">The event's arguments</param>
    private void MenuButton_Clicked(object sender, EventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }
}
