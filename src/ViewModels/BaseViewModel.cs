/*
 * Base observable object giving every view model a Title, an IsBusy flag with its IsNotBusy
 * inverse, and IsRefreshing.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace JalveRix.ViewModels;


public partial class BaseViewModel : ObservableObject
{
	[ObservableProperty]
	string title;

	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(IsNotBusy))]
	bool isBusy;

	[ObservableProperty]
	bool isRefreshing;

	public bool IsNotBusy => !IsBusy;

	public BaseViewModel()
	{
	}
}
