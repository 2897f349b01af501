/*
 * Code-behind that turns view-model property changes into animations of the user-info frame and
 * toast messages, and handles the page's buttons and taps. The constructor subscribes to
 * PropertyChanged. After that, IsBusy and IsRefreshing slide frameUserInfo out and back, and
 * IsInErrorState shows LastError as a toast. When the page appears, and after a wallet is added,
 * the wallet list is repopulated and the picker is synced to the app's current wallet. A tap on
 * the timer area picks one of three view-model times by its vertical position and schedules a
 * claim notification for that time through DisplayFunctions.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using JalveRix.Helpers;
using JalveRix.ViewModels;
using Plugin.LocalNotification;
namespace JalveRix;
public partial class ScmPage : ContentPage
{
    private readonly ScmPageViewModel _viewModel;
    /// <summary>
    /// Every toast shown through DisplayToastMessage is given this source's token.
    /// </summary>
    private readonly CancellationTokenSource cancellationTokenSource = new();
    public ScmPage(ScmPageViewModel viewModel) : this()
    {
        BindingContext = viewModel;
        
        _viewModel = viewModel;

        // The subscription comes before the IsStarting and IsBusy assignments, so those
        // assignments already pass through ViewModel_PropertyChanged.
        _viewModel.PropertyChanged+= ViewModel_PropertyChanged;
        viewModel.IsStarting = true;
        _viewModel.IsBusy = false;
    }

    private async void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ScmPageViewModel.IsBusy))
        {
            // Busy slides the frame 800 units right over 500 ms, and not busy springs it back to
            // its origin.
            if (_viewModel.IsBusy)
                await frameUserInfo.TranslateTo(800, 0, 500, null);
            else
                await frameUserInfo.TranslateTo(0, 0, 500, Easing.SpringOut);
        }
        if (e.PropertyName == nameof(ScmPageViewModel.IsRefreshing))
        {
            // Refreshing slides the frame 1600 units down over 750 ms.
            if (_viewModel.IsRefreshing)
                await frameUserInfo.TranslateTo(0, 1600, 750);
            else
                await frameUserInfo.TranslateTo(0, 0, 500, Easing.SpringOut);
        }
        if (e.PropertyName == nameof(ScmPageViewModel.IsInErrorState))
        {
            if (_viewModel.IsInErrorState == true)
            {
                await DisplayToastMessage(_viewModel.LastError, ToastDuration.Long, 18);
            }

            // This resets the flag even when it was already false, so the next error is a fresh
            // change. If the reset re-enters this handler, the value is false and no toast is
            // shown.
            _viewModel.IsInErrorState = false;
        }
    }
    private async Task DisplayToastMessage(string message, ToastDuration duration, double fontSize = 14)
    {
        var toast = Toast.Make(message, duration, fontSize);
        await toast.Show(cancellationTokenSource.Token);
    }

    protected async void ContentPage_Appearing(object sender, EventArgs e)
    {
        // The list is repopulated before the index is read, so GetSelectedWalletIndex refers to
        // the current list. The picker is only set when the app has a current wallet.
        _viewModel.PopulateWalletsIfChanges();
        if (((App)Microsoft.Maui.Controls.Application.Current).CurrentWallet != null)
            pckWallet.SelectedIndex = _viewModel.GetSelectedWalletIndex();
        await _viewModel.UpdateNotifications();
    }

    private async void OkNftButton_Clicked(object sender, EventArgs e)
    {
        const string nftUri = "https://metamask.app.link/dapp/opensea.io/assets/matic/0x2953399124f0cbb46d2cbacd8a89cf0599974963/54506020038526760711544739663498127340840901979826301796214810595303402504692";
        // This clears the unlicensed flag before opening the fixed URI in the default browser.
        _viewModel.IsUnlicensedWallet = false;
        Uri uri = new(nftUri);
        await Browser.Default.OpenAsync(uri);
    }

    private void CancelNftButton_Clicked(object sender, EventArgs e)
    {
        _viewModel.IsUnlicensedWallet = false;
    }

    private async void ButtonAddWallet_Clicked(object sender, EventArgs e)
    {
        var newWalletAddress = await DisplayPromptAsync("Add Wallet", "Address");
        // DisplayPromptAsync returns null when the prompt is cancelled, and a cancel at either
        // prompt abandons the wallet with an error.
        if (newWalletAddress == null)
        {
            _viewModel.LastError = "Wallet not added";
            _viewModel.IsInErrorState = true;
            return;
        }
        var newWalletFriendlyName = await DisplayPromptAsync("Add Friendly Name", "Name");
        if (newWalletFriendlyName == null)
        {
            _viewModel.LastError = "Wallet not added";
            _viewModel.IsInErrorState = true;
            return;
        }
        _viewModel.NewWallet = new Models.Wallet
        {
            Address = newWalletAddress.Trim(),
            FriendlyName = newWalletFriendlyName.Trim()
        };        
        // The flag is read after NewWallet is assigned, so the list and picker are only refreshed
        // when it is still false at that point.
        if (!_viewModel.IsInErrorState)
        {
            _viewModel.PopulateWalletsIfChanges();
            if (((App)Microsoft.Maui.Controls.Application.Current).CurrentWallet != null)
                pckWallet.SelectedIndex = _viewModel.GetSelectedWalletIndex();
        }
        // This shows any error still pending and then clears it.
        await UpdateIfError();
    }
    private async Task UpdateIfError()
    {
        if (_viewModel.IsInErrorState)
        {
            await DisplayToastMessage(_viewModel.LastError, ToastDuration.Long, 18);

            _viewModel.IsInErrorState = false;
        }
    }

    void MenuButton_Clicked(System.Object sender, System.EventArgs e)
    {
        // Locked followed by Flyout leaves the behavior as Flyout, and FlyoutIsPresented then
        // opens the flyout.
        Shell.Current.FlyoutBehavior = FlyoutBehavior.Locked;
        Shell.Current.FlyoutBehavior = FlyoutBehavior.Flyout;
        Shell.Current.FlyoutIsPresented = true;
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // A tap with no position, or at Y 60 or less, uses fiftyFiftyTime. Y above 60 up to 90
        // uses withdrawalTime, and above 90 uses maxTime. For example, a tap at Y 75 schedules
        // withdrawalTime.
        if (e.GetPosition((View)sender) is Microsoft.Maui.Graphics.Point eventPosition && eventPosition.Y > 60)
        {
            if (eventPosition.Y > 90)
                HandleNotification(_viewModel.maxTime);
            else
                HandleNotification(_viewModel.withdrawalTime);
        }
        else
            HandleNotification(_viewModel.fiftyFiftyTime);
    }

    /// <summary>
    /// The delay is inputTime minus UtcNow, so inputTime is treated as UTC, and a time already past
    /// gives a negative span.
    /// </summary>
    private async void HandleNotification(DateTime inputTime)
    {
        (bool result, string notificationMessage, bool eventTimerIsSet) = 
            await DisplayFunctions.HandleNotification(Constants.TimerId.ScmClaim, 
                                                                                                            inputTime.Subtract(DateTime.UtcNow), 
                                                                                                            null, 
                                                                                                        "SCM - It's Claim O'Clock", 
                                                                                                        0);
        // Both outcomes show the returned message, but only a successful result stores
        // EventTimerIsSet.
        if (result)
        {
            _viewModel.EventTimerIsSet = eventTimerIsSet;
            await DisplayToastMessage(notificationMessage, ToastDuration.Short, 12);
        }
        else
            await DisplayToastMessage(notificationMessage, ToastDuration.Short, 12);
    }
}
