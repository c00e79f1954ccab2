/// <summary>
/// The product being run: its version, shown on the splash screen, and the scene a finished or
/// abandoned challenge returns to.
/// </summary>
public class ProductInfo
{
    public static ProductInfo current = new ProductInfo
    {
        version = typeof(ProductInfo).Assembly.GetName().Version.ToString(),
        menuLevel = "LaunchMenu",
    };

    public string version;
    public string menuLevel;
}
