/*
 * Checks small display rules with fixed inputs: wallet names, countdown text, swap links, price
 * formatting, the NFT badge and a user control's bindable colour.
 */
using System.Globalization;
using JalveRix.Converters;
using JalveRix.Helpers;
using JalveRix.Models;
using JalveRix.UserControls;
using Microsoft.Maui.Graphics;

namespace JalveRix.Tests;

public class RuleTests
{
	/// <summary>
	/// An empty name shows the full address. A named long address keeps its first four and last
	/// four characters (Main (0xA1...0001)), and a short address is left out.
	/// </summary>
	[Theory]
	[InlineData("", "0xA11CE00000000000000000000000000000000001", "0xA11CE00000000000000000000000000000000001")]
	[InlineData("Main", "0xA11CE00000000000000000000000000000000001", "Main (0xA1...0001)")]
	[InlineData("Main", "0xA11CE", "Main")]
	public void WalletDisplayName_ShowsTheAddressWithoutAName_AndShortensLongOnes(string name, string address, string shown) =>
		Assert.Equal(shown, new Wallet { FriendlyName = name, Address = address }.DisplayName);

	/// <summary>
	/// 90061 s is 1 day + 1 hour + 1 minute + 1 second. Seconds are dropped and each part ends with
	/// a space, while a negative time reads Now.
	/// </summary>
	[Theory]
	[InlineData(90061, "1d 1h 1m ")]
	[InlineData(3660, "1h 1m ")]
	[InlineData(-5, "Now")]
	public void FormatNextEventTime_ShowsDaysOnlyWhenThereAreAny(int seconds, string shown) =>
		Assert.Equal(shown, DisplayFunctions.FormatNextEventTime(TimeSpan.FromSeconds(seconds)));

	[Fact]
	public void PridaViaUrl_NamesEthereumMainnet() =>
		Assert.Equal("https://metamask.app.link/dapp/app.portals.fi/#/swap?chain=mainnet&inputCurrency=0xdai",
			UrlFunctions.CreatePridaViaUrl(new BalanceItem { Network = "ethereum", Address = "0xdai" }));

	/// <summary>
	/// Fewer decimals are kept as prices grow: six significant digits at 0.000123, four places at
	/// 12.35, two at 2500.13.
	/// </summary>
	[Theory]
	[InlineData(0.000123, "$0.000123")]
	[InlineData(12.345678, "$12.3457")]
	[InlineData(2500.129, "$2500.13")]
	public void PriceToString_KeepsSmallPricesPrecise(double price, string shown) =>
		Assert.Equal(shown, new PriceToStringConverter().Convert(price, typeof(string), null!, CultureInfo.InvariantCulture));

	/// <summary>
	/// A single NFT shows no count badge.
	/// </summary>
	[Theory]
	[InlineData(1, false)]
	[InlineData(3, true)]
	public void NumberToBool_ShowsTheNftCountBadgeOnlyAboveOne(int balance, bool shown) =>
		Assert.Equal(shown, new NumberToBoolConverter().Convert(balance, typeof(bool), null!, CultureInfo.InvariantCulture));

	[Fact]
	public void ListItem_ValueColourIsItsOwnBindableProperty() =>
		Assert.Equal(Colors.Red, new ListItem { DisplayValueColor = Colors.Red }.GetValue(ListItem.DisplayValueColorProperty));
}
