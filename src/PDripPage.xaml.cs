/*
 * Code-behind for the pDrip page. It wires the view model's PropertyChanged event to animations
 * and toasts: while busy or refreshing, the three frames slide off to the right by the screen
 * width, and they spring back when the flag clears. An error state shows the last error as a long
 * toast and then resets the flag. On appearing, the wallet list is refreshed and the picker
 * selection is restored. Tapping the faucet sets up a claim notification for the faucet's next
 * compound time.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using JalveRix.Helpers;
using JalveRix.ViewModels;

namespace JalveRix;

public partial class PDripPage : ContentPage
{
	private readonly PDripPageViewModel _viewModel;
    /// <summary>
    /// Its token is passed to every toast's Show call.
    /// </summary>
    private readonly CancellationTokenSource cancellationTokenSource = new();

    public PDripPage(PDripPageViewModel viewModel)
	{
		InitializeComponent();
        // The item template is set here because the faucetNodes layout exists only after
        // InitializeComponent.
        BindableLayout.SetItemTemplate(faucetNodes, CreateNodeTemplate());
        BindingContext = viewModel;
        _viewModel = viewModel;
        // IsBusy is set after subscribing, so any change notification it raises runs the handler
        // below.
        _viewModel.PropertyChanged += ViewModel_PropertyChanged;
        _viewModel.IsBusy = false;
    }

    private async void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {

        if (e.PropertyName == "IsBusy")
        {
            // Moving each frame by the full display width puts it past the right edge of the page.
            var screenWidth = DeviceDisplay.Current.MainDisplayInfo.Width;

            if (_viewModel.IsBusy)
            {
                await Task.WhenAll(
                    frameUserInfo.TranslateTo(screenWidth, 0, 500),
                    frameFaucet.TranslateTo(screenWidth, 0, 500),
                    frameTeams.TranslateTo(screenWidth, 0, 500)
                );
            }
            else
            {
                await Task.WhenAll(
                    frameUserInfo.TranslateTo(0, 0, 500, Easing.SpringOut),
                    frameFaucet.TranslateTo(0, 0, 500, Easing.SpringOut),
                    frameTeams.TranslateTo(0, 0, 500, Easing.SpringOut)
                );
            }

        }

        if (e.PropertyName == "IsRefreshing")
        {
            var screenWidth = DeviceDisplay.Current.MainDisplayInfo.Width;

            if (_viewModel.IsRefreshing)
            {
                await Task.WhenAll(
                    frameUserInfo.TranslateTo(screenWidth, 0, 500),
                    frameFaucet.TranslateTo(screenWidth, 0, 500),
                    frameTeams.TranslateTo(screenWidth, 0, 500)
                );
            }
            else
            {
                // This awaits only until the first of the three slides finishes.
                await Task.WhenAny(
                    frameUserInfo.TranslateTo(0, 0, 500, Easing.SpringOut),
                    frameFaucet.TranslateTo(0, 0, 500, Easing.SpringOut),
                    frameTeams.TranslateTo(0, 0, 500, Easing.SpringOut)
                );
            }
        }


        if (e.PropertyName == "IsInErrorState")
        {
            if (_viewModel.IsInErrorState)
            {
                await DisplayToastMessage(_viewModel.LastError, ToastDuration.Long, 18);
            }
            // The flag is cleared after the toast, whether or not one was shown.
            _viewModel.IsInErrorState = false;
        }
    }


    private async Task DisplayToastMessage(string message, ToastDuration duration, double fontSize = 14)
    {
        var toast = Toast.Make(message, duration, fontSize);
        await toast.Show(cancellationTokenSource.Token);
    }

    protected void ContentPage_Appearing(object sender, EventArgs e)
    {
        _viewModel.PopulateWalletsIfChanges();
        // The picker index is set only when the app has a current wallet.
        if (((App)Application.Current).CurrentWallet is not null) pckWallet.SelectedIndex = _viewModel.GetSelectedWalletIndex();
    }

    private void MenuButton_Clicked(object sender, EventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }

    private async void FaucetTapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // The delay is the next compound time minus now, so 10:30 UTC minus 10:00 UTC gives a
        // 30-minute span.
        var (ok, message, setTimer) = await DisplayFunctions.HandleNotification(Constants.TimerId.pDripFaucetClaim, _viewModel.FaucetNextCompoundTime.Subtract(DateTime.UtcNow), null, "pDrip Faucet - It's Time to Act");

        if (ok)
        {
            // The timer state is stored only when the call reports ok, but the message is shown in
            // both cases.
            _viewModel.FaucetTimerIsSet = setTimer;
            await DisplayToastMessage(message, ToastDuration.Short, 12);
        }
        else await DisplayToastMessage(message, ToastDuration.Short, 12);
    }
}
