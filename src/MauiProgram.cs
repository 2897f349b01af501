/*
 * Configures app startup by registering fonts, the wallet repository, data services, and the pages
 * and view models as singletons, then installs an Android image hook before building the app.
 */
using System.Numerics;
using System.Xml.Serialization;
using Android.Widget;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Platform;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using CommunityToolkit.Maui;
using JalveRix.Repositories;
using JalveRix.Services;
using JalveRix.ViewModels;

namespace JalveRix;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                fonts.AddFont("materialdesignicons-webfont.ttf", "IconFontTypes");

            });

        // The database file sits in the app data directory, so it stays private to the app.
        var dbPath = FileAccessHelper.GetLocalFilePath("telravo-wallets.db3");

        // ActivatorUtilities passes dbPath to the matching constructor parameter and resolves the
        // remaining parameters from the container.
        builder.Services.AddSingleton<WalletRepository>(s =>
            ActivatorUtilities.CreateInstance<WalletRepository>(s, dbPath));
        builder.Services.AddSingleton<Services.DataServices.IRestDataService, Services.DataServices.RestDataService>();
        builder.Services.AddSingleton<WalletService>();
        builder.Services.AddSingleton<PDripFarmPageViewModel>();
        builder.Services.AddSingleton<ScmPageViewModel>();
        builder.Services.AddSingleton<PDripPageViewModel>();
        builder.Services.AddSingleton<PulsexFarmPageViewModel>();
        builder.Services.AddSingleton<ElephantPageViewModel>();

        builder.Services.AddSingleton<WalletInfoViewModel>();
        builder.Services.AddSingleton<NftInfoViewModel>();
        builder.Services.AddSingleton<SettingsPageViewModel>();
        builder.Services.AddSingleton<CoinTrackerViewModel>();

        // As singletons, each page is created once and reused whenever it is resolved, so its
        // state survives navigating away and back.
        builder.Services.AddSingleton<PulsexFarmPage>();
        builder.Services.AddSingleton<PDripFarmPage>();
        builder.Services.AddSingleton<ScmPage>();
        builder.Services.AddSingleton<PDripPage>();
        builder.Services.AddSingleton<ElephantPage>();
        builder.Services.AddSingleton<WalletInfoPage>();
        builder.Services.AddSingleton<NftPage>();
        builder.Services.AddSingleton<SettingsPage>();
        builder.Services.AddSingleton<CoinTrackerPage>();

        // Prepending runs this method ahead of the built-in Source mapping for Image controls
        // throughout the app.
        Microsoft.Maui.Handlers.ImageHandler.Mapper.PrependToMapping(nameof(Microsoft.Maui.IImage.Source), PrependToMappingImageSource);


        return builder.Build();
    }
    public static void PrependToMappingImageSource(IImageHandler handler, Microsoft.Maui.IImage image)
    {
        // Called BEFORE SourceProperty mapping
        ImageView platformImageView = handler.PlatformView;
        // No native view exists yet, so there is nothing to clear.
        if (platformImageView is null)
        {
            return;
        }
        // Removes the picture the Android view is showing before the new source is applied.
        platformImageView.Clear();
    }
}
