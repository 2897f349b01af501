/*
 * Code-behind for a wallet page that binds a view model, turns its error flag into a toast, and
 * passes button taps on to view model calls or the system browser. On each appearance it refreshes
 * the wallet list and moves the picker to the app's current wallet. Balance rows are found by
 * matching the tapped control's ClassId against the balance keys.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using JalveRix.ViewModels;
using JalveRix;
using JalveRix.Helpers;

namespace JalveRix;

public partial class WalletInfoPage : ContentPage
{
	WalletInfoViewModel _viewModel;

	/// <summary>
	/// Every toast this page shows uses this token source's token.
	/// </summary>
	CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

    public WalletInfoPage(WalletInfoViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
		
        _viewModel = viewModel;
        _viewModel.IsStarting = true;

        // Subscribing here lets a change of IsInErrorState on the view model raise a toast.
        _viewModel.PropertyChanged += ViewModel_PropertyChanged;
    }

    protected void ContentPage_Appearing(object sender, EventArgs e)
    {
		_viewModel.PopulateWalletsIfChanges();

        // Only when the app has a current wallet is the picker moved; otherwise its selection
        // stays as it was.
        if (((App)App.Current).CurrentWallet != null)
		{
			pckWallet.SelectedIndex = _viewModel.GetSelectedWalletIndex();
		}
    }

    private async void ViewModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if(e.PropertyName == "IsInErrorState" && _viewModel.IsInErrorState)
        {
            await DisplayToastMessage(_viewModel.LastError, ToastDuration.Long, fontSize: 18);
        }
        // The flag is cleared after every property change, not only after the error change, so the
        // next error can set it again.
        _viewModel.IsInErrorState = false;
    }


    async Task DisplayToastMessage(string message, ToastDuration duration, double fontSize = 14)
    {
        var toast = Toast.Make(message, duration, fontSize);
        await toast.Show(cancellationTokenSource.Token);
    }

    private void MenuButton_Clicked(object sender, EventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }

    //Will open portfi for the relevant token
    async void ImageButton_Clicked(object sender, EventArgs e)
    {
        // ClassId holds the key of the balance shown by this control.
        string address = ((ImageButton)sender).ClassId;

        Uri url = new Uri(UrlFunctions
                    .CreatePridaViaUrl(_viewModel.WalletInfo.Balances
                    .FirstOrDefault(x => x.Key == address)));

        await Browser.Default.OpenAsync(url);
    }

    //Will show popup with the token address
    async void Button_Clicked(object sender, EventArgs e)
    {
        string address = ((Button)sender).ClassId;

        var item = _viewModel.WalletInfo.Balances.FirstOrDefault(x => x.Key == address);
        await DisplayPromptAsync("Token Address", "", "Ok", null, null, -1, null, item.Address);
    }

    private void MinimumButtonClicked(object sender, EventArgs e)
    {
        _viewModel.IsShowingUnderMinimum = !_viewModel.IsShowingUnderMinimum;
    }

    private async void WalletWatcherButtonClicked(object sender, EventArgs e)
    {
        await _viewModel.GetWalletWatcherData();
    }

    private void Editor_Completed(object sender, EventArgs e)
    {
    }

    private async void ViewAll_Clicked(object sender, EventArgs e)
    {
        _viewModel.IsBusy = true;

        // ViewAllBalances runs on a worker thread so the IsBusy indicator can show while it works,
        // and IsBusy is cleared only after it finishes.
        await Task.Run(() =>
        {
            _viewModel.ViewAllBalances();
        });

        _viewModel.IsBusy = false;
    }
}
