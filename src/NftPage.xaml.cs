/*
 * Code-behind for a page bound to a view model of wallet items. It shows the view model's last
 * error as a toast, then clears the error flag. When the page appears, it refreshes the wallet
 * list and selects the current wallet in the picker. Tapping a thumbnail springs an enlarged image
 * open, and tapping that image shrinks and hides it.
 */
using System.Threading;
using CommunityToolkit.Maui.Alerts;

using JalveRix.Models;
using JalveRix.ViewModels;
using Microsoft.Maui.Media;

namespace JalveRix;

public partial class NftPage : ContentPage
{

    readonly NftInfoViewModel _viewModel;
    private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
    public NftPage(NftInfoViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        _viewModel = viewModel;
        _viewModel.PropertyChanged += ViewModel_PropertyChanged;
        
    }

    private async void ViewModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "IsInErrorState" && _viewModel.IsInErrorState == true)
        {
            await DisplayToastMessage(_viewModel.LastError, CommunityToolkit.Maui.Core.ToastDuration.Long, 18);
            // Resetting the flag lets the next error raise a change again; the change this line
            // raises fails the true check, so no second toast appears.
            _viewModel.IsInErrorState = false;
        }
    }
    private async Task DisplayToastMessage(string message, CommunityToolkit.Maui.Core.ToastDuration duration, double fontSize = 14)
    {
        var toast = CommunityToolkit.Maui.Alerts.Toast.Make(message, duration, fontSize);

        await toast.Show(cancellationTokenSource.Token);
    }

    protected void ContentPage_Appearing(object sender, EventArgs e)
    {
        _viewModel.PopulateWalletsIfChanges();
        // The picker index is set only when the app has a current wallet.
        if (((App)Application.Current).CurrentWallet != null)
            pckWallet.SelectedIndex = _viewModel.GetSelectedWalletIndex();
    }

    void MenuButton_Clicked(object sender, EventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }

    async void NftClicked(object sender, EventArgs e)
    {
        try
        {
            BtnNftLarge.IsVisible = true;
            // Collapsing instantly to zero makes the next relative scale grow from nothing to full
            // size.
            await BtnNftLarge.ScaleTo(0, 0);
            ImageButton clicked = (ImageButton)sender;
            string id = clicked.ClassId;
            // Thumbnails carry their item number as text in ClassId, so the match compares
            // strings.
            SimpleNft nft = _viewModel.NftItems.FirstOrDefault(n => n.ItemNumber.ToString() == id);
            BtnNftLarge.Source = nft.ImageAddress;
            await BtnNftLarge.RelScaleTo(1, 400, Easing.SpringOut);
           
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.ToString());
        }
    }
    async void NftLargeClicked(object sender, EventArgs e)
    {
        await BtnNftLarge.ScaleTo(0, 400, Easing.SpringIn);
        // Hidden only after the shrink finishes, so the animation stays visible.
        BtnNftLarge.IsVisible = false;
    }
}
