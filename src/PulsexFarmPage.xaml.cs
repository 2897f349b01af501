/*
 * Binds the page to an injected view model, refreshes its wallet list and picker selection each
 * time the page appears, and shows the view model's last error as a long toast whenever it enters
 * an error state. A menu button opens the Shell flyout.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using JalveRix.ViewModels;

namespace JalveRix;

public partial class PulsexFarmPage : ContentPage
{
    PulsexFarmPageViewModel _viewModel;

    public PulsexFarmPage(PulsexFarmPageViewModel viewModel)
	{
		InitializeComponent();
        BindingContext = viewModel;
        _viewModel = viewModel;
        _viewModel.IsStarting = true;
        _viewModel.PropertyChanged += ViewModel_PropertyChanged;
    }

    CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

    protected void ContentPage_Appearing(object sender, EventArgs e)
    {
        _viewModel.PopulateWalletsIfChanges();

        //Set current wallet selection
        if (((App)App.Current).CurrentWallet != null)
        {
            // Runs only when the app has a current wallet, and reads its index from the list
            // refreshed just above.
            pckWallet.SelectedIndex = _viewModel.GetSelectedWalletIndex();
        }
    }


    private async void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "IsInErrorState" && _viewModel.IsInErrorState)
        {
            await DisplayToastMessage(_viewModel.LastError, ToastDuration.Long, 18);
            // Clearing the flag lets the next error raise a new change; if this reset raises one
            // too, the value check skips it.
            _viewModel.IsInErrorState = false;
        }
    }

    async Task DisplayToastMessage(string message, ToastDuration duration, double fontSize = 14)
    {
        var toast = Toast.Make(message, duration, fontSize);
        // All toasts share the page's one token source.
        await toast.Show(cancellationTokenSource.Token);

    }

    private void MenuButton_Clicked(object sender, EventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }
}
