/*
 * Supplies the item template for the NFT list: each item becomes a fixed-size grid whose top row
 * shows the picture bound to the item's image property and whose bottom row shows its id,
 * centered.
 */
using JalveRix.Models;
using JalveRix.ViewModels;
using System.Numerics;

namespace JalveRix;

public partial class ElephantPage : ContentPage
{
	private static DataTemplate CreateNftItemTemplate()
	{
		return new DataTemplate(() =>
		{
			var grid = new Grid { Margin = new Thickness(2, 0) };
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(160) });
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90) });

			// AspectFill crops the picture to cover the whole 90 by 160 cell.
			var image = new Image { Aspect = Aspect.AspectFill };
			image.SetBinding(Image.SourceProperty, nameof(ElephantNft.image));
			grid.Children.Add(image);

			var label = new Label { HorizontalTextAlignment = TextAlignment.Center };
			label.SetBinding(Label.TextProperty, nameof(ElephantNft.id));
			Grid.SetRow(label, 1);
			grid.Children.Add(label);

			return grid;
		});
	}
}
