// Stand-in for the app's metadata service (AppService, read by iOSServices.RequestStoreReview for
// "apple_app_id"). No store metadata exists here: every integer key reads 0.
public sealed class AppService
{
    public static AppService Instance { get; } = new AppService();

    public int GetMetadataInt(string key) => 0;
}
