/*
 * Code-behind for a page bound to a CoinTrackerViewModel. The constructor sets the binding
 * context, marks the view model as starting and listens to its property changes. Each time the
 * page appears, the wallet list is refreshed and the picker is synced to the app's current wallet.
 * When the view model raises its error flag, the last error is shown as a long toast and the flag
 * is cleared.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Alerts;
using JalveRix.ViewModels;
using System.ComponentModel;
using System.Threading;
using JalveRix.Models;

namespace JalveRix;

public partial class CoinTrackerPage : ContentPage
{
	CoinTrackerViewModel _viewModel;
    /// <summary>
    /// A single token source is passed to every toast this page shows.
    /// </summary>
    CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
    public CoinTrackerPage(CoinTrackerViewModel viewModel)
	{
		InitializeComponent();

		//Set the BindingContext of the page to the view model.
		BindingContext = viewModel;

		_viewModel = viewModel;
        _viewModel.IsStarting = true;
        _viewModel.PropertyChanged += ViewModel_PropertyChanged;
    }

    protected void ContentPage_Appearing(object sender, EventArgs e)
    {
        //Repopulate the wallet list using the app wallet with the correct index.
        _viewModel.PopulateWalletsIfChanges();

        if (((App)App.Current).CurrentWallet is not null)
        {
            // The selection is only synced when the app has a current wallet, so the picker keeps
            // its selection otherwise.
            pckWallet.SelectedIndex = _viewModel.GetSelectedWalletIndex();
        }
    }

    private async void ViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "IsInErrorState" && _viewModel.IsInErrorState)
        {
            await DisplayToastMessage(_viewModel.LastError, ToastDuration.Long, 18);
        }
        // This runs after every property change. Clearing the flag after the toast lets a later
        // error set it to true again.
        _viewModel.IsInErrorState = false;
    }

    private async Task DisplayToastMessage(string message, ToastDuration duration, double fontSize = 14)
    {
        // Error toasts pass 18, so only callers that omit the size get 14.
        var toast = Toast.Make(message, duration, fontSize);
        await toast.Show(cancellationTokenSource.Token);
    }

    private void MenuButton_Clicked(object sender, EventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }
    private void Editor_Completed(object sender, EventArgs e)
    {
    }
}
