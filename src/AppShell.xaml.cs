/*
 * Shell for the app; its image button opens a fixed web page in the default browser.
 */
namespace JalveRix;

public partial class AppShell : Shell
{
	public AppShell()
	{
		InitializeComponent();
	}

	private async void ImageButton_Clicked(object sender, EventArgs e)
	{
        try
        {
            Uri uri = new Uri("https://wallet-studio.example/");
            // Awaited inside the try so a launch failure stays within this async void handler.
            await Browser.Default.OpenAsync(uri);
        }
        catch (Exception ex)
        {
           
        }
    }
}
