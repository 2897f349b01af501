using CommunityToolkit.Maui.Alerts;
using JalveRix.ViewModels;
using Microsoft.Extensions.DependencyInjection;

namespace JalveRix;

public partial class ScmPage : ContentPage
{
    public ScmPage() {
        InitializeComponent();
        ScmPageViewModel vm = ServiceHelper.GetRequiredService<ScmPageViewModel>();
        BindingContext = vm;
    }
}
