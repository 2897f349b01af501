/*
 * Drives the settings page wallet list. The view sets IsStarting, IsClearWallets and
 * WalletToDelete as triggers. Their generated change hooks run the action and then reset the
 * property, so the same trigger can fire again. GetWallets rebuilds AppSettings from the wallet
 * service and copies the list to App.AllWallets, where the other view models read it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Models;
using JalveRix.Services;
using JalveRix.Services.DataServices;

namespace JalveRix.ViewModels;

public partial class SettingsPageViewModel : BasePageViewModel
{
    [ObservableProperty]
    public bool _isInErrorState;

    [ObservableProperty] 
    public bool _isClearWallets;

    [ObservableProperty] 
    public bool _isStarting;

    [ObservableProperty]
    public AppSettings? _myAppSettings;

    [ObservableProperty]
    public string? _lastError;

    [ObservableProperty]
    public string? _walletToDelete;

    public SettingsPageViewModel(WalletService walletService, IRestDataService dataService)
        : base(walletService, dataService)
    {
    }

    [RelayCommand]
    public void RefreshData()
    {
        if (IsBusy)
        {
            return;
        }
        try
        {
            // Loading is synchronous here, unlike the other pages' async RefreshData.
            GetWallets();
        }
        catch (Exception) { }
        finally
        {
            IsRefreshing = false;
        }
    }

    protected void GetWallets()
    {
        MyAppSettings = new AppSettings()
        {
            AllWallets = _walletService.GetWallets(),
            AppVersion = "App Version " + AppInfo.Current.VersionString
        };

        ((App)Application.Current).AllWallets = MyAppSettings.AllWallets;
    }

    partial void OnIsClearWalletsChanged(bool value)
    {
        IsClearWallets = false;
        IsInErrorState = false;
        // ClearWallets' result is stored as the error flag, so true means the clear failed.
        IsInErrorState = _walletService.ClearWallets();
        if (!IsInErrorState)
        {
            ((App)Application.Current).CurrentWallet = null;
            ((App)Application.Current).IsWalletListCleared = true;
            // Rebuilds the now-empty list so the page and App.AllWallets match storage.
            GetWallets();
            return;
        }
        LastError = "Could not Clear Wallets";
    }

    partial void OnIsStartingChanged(bool value)
    {
            
        // Only true reloads. Resetting to false re-enters this hook with false, which does nothing
        // further.
        if (value == true)
        {
            GetWallets();
        }
        IsStarting = false;
    }

    partial void OnWalletToDeleteChanged(string? value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            _walletService.DeleteWallet(value);
            GetWallets();
            // After a deletion, the first remaining wallet becomes current. An empty list leaves
            // no current wallet.
            if (((App)Application.Current).AllWallets.Count > 0)
            {
                ((App)Application.Current).CurrentWallet = ((App)Application.Current).AllWallets[0];
            }
            else
            {
                ((App)Application.Current).CurrentWallet = null;
            }
            // Mirrors the App's current wallet into this view model's CurrentWallet.
            CurrentWallet = ((App)Application.Current).CurrentWallet;
            // Clearing the value re-enters this hook, which skips the empty string. The same
            // address can then be sent again later.
            WalletToDelete = string.Empty;
        }
    }

}
