/*
 * Builds the page's controls in code and binds them to a view model taken from BindingContext on
 * load and cleared on unload. Each time the page appears, it refreshes only if that view model
 * allows MetaMask.
 */
using JalveRix.Models;
using JalveRix.ViewModels;

namespace JalveRix;

public partial class ScmPage : ContentPage
{
    public ScmPage()
    {
        InitializeComponent();
        Loaded += ScmPage_Loaded;
        Unloaded += ScmPage_Unloaded;
        Appearing += ScmPage_Appearing;
    }

    ScmPageViewModel? viewModel;
    Picker pckWallet;
    Border frameUserInfo;
    void ScmPage_Loaded(object? sender, EventArgs e)
    {
        // The cast leaves null if BindingContext is another type, so the appearing refresh then
        // does nothing.
        viewModel = BindingContext as ScmPageViewModel;
    }
    void ScmPage_Unloaded(object? sender, EventArgs e)
    {
        viewModel = null;
    }
    void ScmPage_Appearing(object? sender, EventArgs e)
    {
        if (viewModel?.AllowMetamask is bool b && b is true)
            viewModel.RefreshDataCommand?.Execute(null);
    }

    void InitializeComponent()
    {
        Appearing += ContentPage_Appearing;

        var menuButton = new ImageButton { Source = "burger" };
        menuButton.Clicked += MenuButton_Clicked;
        var addWalletButton = new Button { Text = "Add Wallet" };
        addWalletButton.Clicked += ButtonAddWallet_Clicked;

        var okNftButton = new Button { Text = "OK" };
        okNftButton.Clicked += OkNftButton_Clicked;
        var cancelNftButton = new Button { Text = "Cancel" };
        cancelNftButton.Clicked += CancelNftButton_Clicked;
        var nftPrompt = new VerticalStackLayout
        {
            Children = { new Label { Text = "This wallet holds no licence NFT. Get it on OpenSea?" }, okNftButton, cancelNftButton }
        };
        nftPrompt.SetBinding(IsVisibleProperty, nameof(ScmPageViewModel.IsUnlicensedWallet));

        pckWallet = new Picker { Title = "Select Wallet address", ItemDisplayBinding = new Binding(nameof(Wallet.DisplayName)) };
        pckWallet.SetBinding(Picker.ItemsSourceProperty, nameof(ScmPageViewModel.Wallets));
        pckWallet.SetBinding(Picker.SelectedItemProperty, nameof(ScmPageViewModel.CurrentWallet));

        var allowMetamaskSwitch = new Switch();
        allowMetamaskSwitch.SetBinding(Switch.IsToggledProperty, nameof(ScmPageViewModel.AllowMetamask), BindingMode.TwoWay);

        var timers = new VerticalStackLayout
        {
            Spacing = 4,
            Children =
            {
                BoundLabel(nameof(ScmPageViewModel.TimeTillFiftyFifty)),
                BoundLabel(nameof(ScmPageViewModel.WithdrawalTime)),
                BoundLabel(nameof(ScmPageViewModel.MaxTime)),
            }
        };
        timers.SetBinding(IsVisibleProperty, nameof(ScmPageViewModel.EventTimerIsSet));
        var timersTap = new TapGestureRecognizer();
        timersTap.Tapped += TapGestureRecognizer_Tapped;
        timers.GestureRecognizers.Add(timersTap);

        var details = new VerticalStackLayout
        {
            Padding = 10,
            Spacing = 6,
            Children =
            {
                allowMetamaskSwitch,
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ProtocolBalance))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ProtocolBalanceDollar))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ProtocolTotalRefBonus))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ProtocolTotalRefBonusDollar))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ProtocolTotalUsers))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ProtocolTotalWithdrawals))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ProtocolTotalWithdrawalsDollar))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ProtocolReflectionPool))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ProtocolBurntMiners))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.UserRoiPercent))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.Miners))),
                timers,
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.TotalDeposits))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.TotalDepositsDollar))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.UserDailyYield))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.AvailableRewards))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.AvailableRewardsDollar))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.TotalCompounds))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.TotalCompoundsDollar))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.TotalWithdrawals))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.TotalWithdrawalsDollar))),
                BoundLabel(UserInfoPath(nameof(ScmUserInfo.ReferralRewards))),
            }
        };

        frameUserInfo = new Border { Content = details };
        var refreshView = new RefreshView
        {
            Content = new ScrollView { Content = frameUserInfo }
        };
        refreshView.SetBinding(RefreshView.CommandProperty, nameof(ScmPageViewModel.RefreshDataCommand));
        refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(ScmPageViewModel.IsRefreshing), BindingMode.TwoWay);

        Content = new VerticalStackLayout
        {
            Children = { new HorizontalStackLayout { Children = { menuButton, addWalletButton } }, nftPrompt, refreshView, pckWallet }
        };
    }

    /// <summary>
    /// For example, "Miners" becomes "ScmUserInfo.Miners".
    /// </summary>
    static string UserInfoPath(string propertyName) =>
        $"{nameof(ScmPageViewModel.ScmUserInfo)}.{propertyName}";

    static Label BoundLabel(string path)
    {
        var label = new Label();
        label.SetBinding(Label.TextProperty, path);
        return label;
    }
}
