/*
 * Binds the page to an injected view model and reacts to it: when the view model enters an error
 * state, its last error is shown as a long toast and the flag is cleared, and on appearing the
 * wallets are repopulated and the picker selection is synced.
 */
using JalveRix.ViewModels;

namespace JalveRix;

public partial class ElephantPage : ContentPage
{
	ElephantPageViewModel _viewModel;

	CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

	public ElephantPage(ElephantPageViewModel viewModel)
	{
		InitializeComponent();
		BindableLayout.SetItemTemplate(elephantNfts, CreateNftItemTemplate());

		_viewModel = viewModel;
		BindingContext = viewModel;

		// Subscribing before IsStarting is set means any change notification it raises reaches the
		// handler.
		_viewModel.PropertyChanged += ViewModel_PropertyChanged;
        _viewModel.IsStarting = true;
	}

    private async void ViewModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
        if (e.PropertyName == "IsInErrorState" && _viewModel.IsInErrorState)
		{
            await DisplayToastMessage(_viewModel.LastError, CommunityToolkit.Maui.Core.ToastDuration.Long, 18);

			// Clearing the flag lets a later error set it true again and show another toast.
			_viewModel.IsInErrorState = false;
        }
    }

	async Task DisplayToastMessage(string message, CommunityToolkit.Maui.Core.ToastDuration duration, double fontSize = 14)
	{
	    var toast = CommunityToolkit.Maui.Alerts.Toast.Make(message, duration, fontSize);

      	await toast.Show(cancellationTokenSource.Token);
  	}

    protected void ContentPage_Appearing(object sender, EventArgs e) 
    {
        // For the moment this blocks the GUI thread ... 
        _viewModel.PopulateWalletsIfChanges();

        // The picker index is set only when the app has a current wallet.
        if (((App) Application.Current).CurrentWallet != null)
        { 
            pckWallet.SelectedIndex = _viewModel.GetSelectedWalletIndex();
        }
    }

    void MenuButton_Clicked(object sender, EventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }
}
