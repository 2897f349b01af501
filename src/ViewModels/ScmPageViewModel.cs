/*
 * Fetches the selected wallet's SCM user info and derives three deadlines from its LastAction. A
 * loop started in the constructor turns those deadlines into countdown strings once a second.
 * DoGetData also checks the pending local notifications to show whether an event timer is
 * scheduled for this wallet. The loop only starts writing countdowns after DoGetData has created
 * stopWatch. Until then the three strings stay unset.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Helpers;
using JalveRix.Models;
using JalveRix.Services;
using JalveRix.Services.DataServices;
using Plugin.LocalNotification;
using System.Diagnostics;

namespace JalveRix.ViewModels;

public partial class ScmPageViewModel : BasePageViewModel
{
    [ObservableProperty] public ScmUserInfo? _scmUserInfo;
    [ObservableProperty] public string _timeTillFiftyFifty;
    [ObservableProperty] public string _withdrawalTime;
    [ObservableProperty] public string _maxTime;
    [ObservableProperty] public bool _eventTimerIsSet;
    [ObservableProperty] public bool isUnlicensedWallet;

    /// <summary>
    /// These deadlines are compared against DateTime.UtcNow in UpdateTime, so they are treated as
    /// UTC.
    /// </summary>
    public DateTime fiftyFiftyTime;
    public DateTime withdrawalTime;
    public DateTime maxTime;

    /// <summary>
    /// The countdown loop only checks this for null. It is null until the first call to DoGetData.
    /// </summary>
    private Stopwatch stopWatch;

    /// <summary>
    /// Setting this to false ends the UpdateTime loop after its current one-second delay.
    /// </summary>
    private bool _isRunning = true;

    public bool IsRunning
    {
        get => _isRunning;
        set
        {
            _isRunning = value;
        }
    }

    public ScmPageViewModel(WalletService walletService, IRestDataService dataService)
        : base(walletService, dataService)
    {
        // UpdateTime is async void and is not awaited. It keeps running for as long as IsRunning
        // stays true.
        UpdateTime();
    }

    [RelayCommand]
    public async Task RefreshData()
    {
        if (IsBusy)
        {
            return;
        }
        try
        {
            await DoGetData();
        }
        catch (Exception) { }
        finally
        {
            IsRefreshing = false;
        }
    }

    [RelayCommand]
    public async Task GetData() => await DoGetData();

    protected override async Task<bool> DoGetData()
    {
        if (CurrentWallet == null || string.IsNullOrEmpty(CurrentWallet.Address))
        {
            LastError = "No wallet is Selected";
            IsInErrorState = true;
            return false;
        }

        try
        {
            // stopWatch is assigned before the await. The loop can therefore tick during the fetch
            // using the previous deadlines. On the first load those are DateTime.MinValue, so
            // every countdown shows "Now".
            stopWatch = new Stopwatch();
            stopWatch.Stop();

            // User Info
            ScmUserInfo = await _dataService.GetScmUserInfoAsync(CurrentWallet.Address, MainWallet.Address);
            // The wallet is flagged only when the service error message matches this exact,
            // case-sensitive text.
            IsUnlicensedWallet = ScmUserInfo.ErrorMessage == "Invalid NFTHash for user";
            stopWatch.Start();
            withdrawalTime = DisplayFunctions.SetNextDate(ScmUserInfo.LastAction, 1);
            // The fifty-fifty point is 12 hours before the withdrawal time. For example, a
            // withdrawal at 18:00 UTC gives 06:00 UTC.
            fiftyFiftyTime = withdrawalTime.AddHours(-12);
            maxTime = DisplayFunctions.SetNextDate(ScmUserInfo.LastAction, 7);

            // An exception thrown while reading notifications is caught below. It marks an error
            // even though the user info has already been loaded.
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
        // Each wallet gets a block of 1000 notification ids. Index 2 gives 2000. A wallet missing
        // from the list gives -1000.
        var walletIndex = ((App)Application.Current).AllWallets.IndexOf(currentWallet) * 1000;

        var pendingEventTimersList = await LocalNotificationCenter.Current.GetPendingNotificationList();
        // Looks for the event-timer id within this wallet's block.
        EventTimerIsSet = pendingEventTimersList.Any(x => x.NotificationId == walletIndex + (int)NotificationTypes.EventTimer);
    }

    private async void UpdateTime()
    {
        while (IsRunning)
        {
            if (stopWatch != null)
            {
                var timeSpan = fiftyFiftyTime.Subtract(DateTime.UtcNow);
                // Zero or negative remaining time shows "Now" instead of a formatted span.
                if (timeSpan.TotalSeconds > 0)
                {
                    TimeTillFiftyFifty = DisplayFunctions.FormatNextEventTime(timeSpan);
                }
                else
                {
                    TimeTillFiftyFifty = "Now";
                }

                timeSpan = withdrawalTime.Subtract(DateTime.UtcNow);
                if (timeSpan.TotalSeconds > 0)
                {
                    WithdrawalTime = DisplayFunctions.FormatNextEventTime(timeSpan);
                }
                else
                {
                    WithdrawalTime = "Now";
                }

                timeSpan = maxTime.Subtract(DateTime.UtcNow);
                if (timeSpan.TotalSeconds > 0)
                {
                    MaxTime = DisplayFunctions.FormatNextEventTime(timeSpan);
                }
                else
                {
                    MaxTime = "Now";
                }
            }
            // Sets the one-second tick rate for all three countdowns.
            await Task.Delay(1000);
        }
    }
}
