/*
 * Builds the item template for the page's node list and refreshes its data off the calling thread.
 * Each template instance is a PDripFaucet control bound by property path to one item's UserNode
 * members, plus fixed styling values.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using JalveRix.Helpers;
using JalveRix.Models;
using JalveRix.Services;
using JalveRix.UserControls;
using JalveRix.ViewModels;
using Microsoft.Extensions.Logging;
using static JalveRix.AppShell;
using PDripFaucet = JalveRix.UserControls.PDripFaucet;
namespace JalveRix;

public partial class PDripPage : ContentPage
{
    private JalveRix.ViewModels.PDripPageViewModel ViewModel => _viewModel;

    /// <summary>
    /// IsBusy brackets the load so bound views can show progress. Task.Run moves GetData off the
    /// calling thread, and IsBusy goes back to false only after that work completes.
    /// </summary>
    private async Task Refresh()
    {
        ViewModel.IsBusy = true;

        await Task.Run(ViewModel.GetData);

        ViewModel.IsBusy = false;
    }

    private static DataTemplate CreateNodeTemplate()
    {
        // The factory runs once per displayed item, so each item gets its own PDripFaucet whose
        // binding paths resolve against that item's BindingContext.
        return new DataTemplate(() =>
        {
            var faucet = new PDripFaucet();

            faucet.SetBinding(PDripFaucet.ItemIdProperty, nameof(UserNode.Id));
            faucet.SetBinding(PDripFaucet.DailyPercentStringProperty, nameof(UserNode.DailyPercentString));
            faucet.SetBinding(PDripFaucet.NameProperty, nameof(UserNode.Name));
            // Control and model names differ here: Locked shows Value, Real shows RealValue and
            // Claimed shows TotalClaimed. Each amount has a matching Dollar binding.
            faucet.SetBinding(PDripFaucet.LockedProperty, nameof(UserNode.Value));
            faucet.SetBinding(PDripFaucet.DollarLockedProperty, nameof(UserNode.DollarValue));
            faucet.SetBinding(PDripFaucet.RealProperty, nameof(UserNode.RealValue));
            faucet.SetBinding(PDripFaucet.DollarRealProperty, nameof(UserNode.DollarRealValue));
            faucet.SetBinding(PDripFaucet.ClaimedProperty, nameof(UserNode.TotalClaimed));
            faucet.SetBinding(PDripFaucet.DollarClaimedProperty, nameof(UserNode.DollarTotalClaimed));
            faucet.SetBinding(PDripFaucet.MaxProperty, nameof(UserNode.MaxPayout));
            faucet.SetBinding(PDripFaucet.DollarMaxProperty, nameof(UserNode.DollarMaxPayout));
            faucet.SetBinding(PDripFaucet.PendingProperty, nameof(UserNode.AvailableRewards));
            faucet.SetBinding(PDripFaucet.DollarPendingProperty, nameof(UserNode.DollarAvailableRewards));
            faucet.SetBinding(PDripFaucet.DailyProperty, nameof(UserNode.DailyPayout));
            faucet.SetBinding(PDripFaucet.DollarDailyProperty, nameof(UserNode.DollarDailyPayout));

            // These values are set, not bound, so every item gets the same styling. The font sizes
            // are passed as strings.
            faucet.SetValue(PDripFaucet.DisplayTitleFontSizeProperty, "16");
            faucet.SetValue(PDripFaucet.DisplayValueFontSizeProperty, "13");
            faucet.SetValue(PDripFaucet.DisplayBackColorProperty, Color.FromArgb("#44592464"));

            return faucet;
        });
    }
}
