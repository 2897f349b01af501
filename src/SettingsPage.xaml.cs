/*
 * Code-behind that binds the settings page to its view model, turns each reported error into a
 * long toast, and passes button taps on to view model properties, which do the actual work.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using JalveRix.ViewModels;

namespace JalveRix;

public partial class SettingsPage : ContentPage
{
    readonly SettingsPageViewModel _viewModel;
    readonly CancellationTokenSource cancellationTokenSource = new();

    public SettingsPage(SettingsPageViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        _viewModel = viewModel;
        _viewModel.PropertyChanged += ViewModel_PropertyChanged;
    }

    // The view model sets IsInErrorState before LastError, so the toast waits for the message.
    private async void ViewModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Both checks are needed: a LastError change outside the error state shows nothing.
        if (e.PropertyName == nameof(SettingsPageViewModel.LastError) && _viewModel.IsInErrorState)
        {
            // 18 is the toast's text size.
            await Toast.Make(_viewModel.LastError, ToastDuration.Long, 18).Show(cancellationTokenSource.Token);
        }
    }

    protected void ContentPage_Appearing(object sender, EventArgs e)
    {
        // Appearing fires on every visit, so the flag is set again each time the page is shown.
        _viewModel.IsStarting = true;
    }

    private void MenuButton_Clicked(object sender, EventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }

    private void DeleteWallet_Clicked(object sender, EventArgs e)
    {
        // The button's ClassId carries the wallet to delete, so one handler serves every wallet
        // row.
        _viewModel.WalletToDelete = ((Button)sender).ClassId;
    }

    private void ClearWallets_Clicked(object sender, EventArgs e)
    {
        _viewModel.IsClearWallets = true;
    }
}
