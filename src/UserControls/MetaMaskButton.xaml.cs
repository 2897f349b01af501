/*
 * A MAUI control whose button click opens the default browser at a deep link built from its
 * bindable Project value.
 */
using System;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace JalveRix.UserControls;

public partial class MetaMaskButton : ContentView
{
    /// <summary>
    /// Binds two-way by default, so values set on the control flow back to a bound source.
    /// </summary>
    public static readonly BindableProperty ProjectProperty = BindableProperty.Create(nameof(Project), typeof(string), typeof(MetaMaskButton), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay);
    public string Project
    {
        get => (string)GetValue(ProjectProperty);
        set => SetValue(ProjectProperty, value);
    }

    public MetaMaskButton()
	{
		InitializeComponent();
	}

    private async void MmButton_Clicked(object sender, EventArgs e)
    {
        // Project is appended as-is after the dapp path segment; with the empty default, the link
        // ends at that segment.
        await Browser.Default.OpenAsync($"https://metamask.app.link/dapp/{Project}");
    }
}
