/*
 * Loads faucet and team data for the selected wallet and drives a once-a-second countdown to the
 * next faucet claim. The constructor starts UpdateTime, which loops while IsRunning is true. Once
 * DoGetData has created the stopwatch, that loop writes the time left until FaucetNextCompoundTime
 * into FaucetTimeString. DoGetData sets that target from the first faucet node and then checks
 * whether a matching local notification is pending. Team member details load separately through
 * GetTeamData.
 */
using JalveRix.Helpers;
using JalveRix.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Services;
using JalveRix.Services.DataServices;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Plugin.LocalNotification;

namespace JalveRix.ViewModels;

public partial class PDripPageViewModel : BasePageViewModel
{
    #region Fields and Properties
    [ObservableProperty] public PDripInfo _pDripUserInfo;
    [ObservableProperty] public PDripTeamInfo _pDripTeamInfo;
    [ObservableProperty] public bool _faucetsVisible;
    [ObservableProperty] public bool _teamsVisible;

    [ObservableProperty] public bool _teamsInfoVisible;

    [ObservableProperty] public bool _faucetTimerIsSet;
    [ObservableProperty] public string _faucetTimeString;
    /// <summary>
    /// This is the target of the countdown, and it keeps its default value until a load finds at
    /// least one faucet node.
    /// </summary>
    public DateTime FaucetNextCompoundTime;
    public bool IsRunning
    {
        get => _isRunning;
        set => _isRunning = value;
    }

    private  Stopwatch? stopWatch;
    private bool _isRunning = true;
    #endregion
    #region ctor
    public PDripPageViewModel(WalletService walletService, IRestDataService dataService)
        : base(walletService, dataService)
    {
        // The loop starts without being awaited and runs until IsRunning is set to false.
        UpdateTime();
    }
    #endregion

    #region RelayCommands
    [RelayCommand]
    public async Task RefreshData()
    {
        if (IsBusy)
            return;
        try
        {
            await DoGetData();
        }
        catch (Exception)
        {
        }
        finally
        {
            IsRefreshing = false;
        }
    }

    [RelayCommand]
    public async Task GetData()
    {
        await DoGetData();
    }
    [RelayCommand]
    public async Task GetTeamData()
    {
        await DoGetTeamData();
    }

    #endregion
    #region Private Methods
    protected async Task<bool> DoGetTeamData()
    {
        //If there is no wallet Selected, return false
        if (CurrentWallet == null || string.IsNullOrEmpty(CurrentWallet.Address))
        {
            LastError = "No wallet is Selected";
            IsInErrorState = true;
            return false;
        }
        try
        {
            IsBusy = true;
            PDripTeamInfo = await _dataService.GetPDripTeamInfoAsync(CurrentWallet.Address,MainWallet.Address);
            // The members panel is shown only when the response lists at least one member.
            TeamsInfoVisible = PDripTeamInfo.Members.Count > 0;
            return true;
        }
        catch (Exception)
        {
            LastError = "There was a problem retrieving the data";
            IsInErrorState = true;
            return false;
        }
        finally
        {
            IsBusy = false;
        }
    }

    protected override async Task<bool> DoGetData()
    {
        //If there is no wallet Selected, return false
        if (CurrentWallet == null || string.IsNullOrEmpty(CurrentWallet.Address))
        {
            LastError = "No wallet is Selected";
            IsInErrorState = true;
            return false;
        }
        // UpdateTime only tests the stopwatch for null, so creating it here is what lets the
        // countdown text start updating.
        stopWatch = new Stopwatch();
        stopWatch.Stop();
        try
        {
            PDripUserInfo = await _dataService.GetPDripInfoAsync(CurrentWallet.Address,MainWallet.Address);

            FaucetsVisible = PDripUserInfo.Faucet.Nodes.Count > 0;
            TeamsVisible = PDripUserInfo.Team.TeamMembers.Count > 0;

            //Start Stopwatch countdown to next payout
            if (FaucetsVisible)
            {
                // SetNextDate receives the first node's claim timestamp and 1, and the countdown
                // uses only this first node.
                FaucetNextCompoundTime = DisplayFunctions.SetNextDate(PDripUserInfo.Faucet.Nodes[0].ClaimTimestamp, 1);
                stopWatch.Start();
            }

            //Check on the Notifications
            await UpdateNotifications();

            return true;
        }
        catch (Exception)
        {
            LastError = "There was a problem retrieving the data";
            IsInErrorState = true;
            return false;
        }
        finally
        {
            IsBusy = false;
            IsRefreshing = false;
        }
    }

    public async Task UpdateNotifications()
    {
        var currentWallet = ((App)Application.Current).CurrentWallet;
        // Notification ids are grouped per wallet in blocks of 1000. For example, the wallet at
        // index 2 looks for 2000 plus the faucet timer id. A wallet missing from AllWallets gives
        // an index of -1 and a base of -1000.
        var walletIndex = ((App)Application.Current).AllWallets.IndexOf(currentWallet)*1000;
        var pending = await LocalNotificationCenter.Current.GetPendingNotificationList();
        FaucetTimerIsSet = pending.Any(x => x.NotificationId == (walletIndex + (int)Constants.TimerId.pDripFaucetClaim));
    }
    private async void UpdateTime()
    {
        while (IsRunning)
        {
            if (stopWatch != null) 
                FaucetTimeString = DisplayFunctions.FormatNextEventTime(FaucetNextCompoundTime.Subtract(DateTime.UtcNow));
            await Task.Delay(1000);
        }
    }
    #endregion
}
