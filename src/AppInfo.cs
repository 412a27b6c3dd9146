/// <summary>
/// Holds compile-time constants for the program: product name, service port, registry key path,
/// support contact and product key.
/// </summary>
internal static class AppInfo
{
    public const string ProductName     = "Northwind Screen Capturing";
    public const int    ServicePort     = 0x15b3;
    public const string RegistryKeyPath = "Software\\Northwind\\Screen Capturing GUI";
    public const string SupportEmail    = "support@northwind.example";
    public const string ProductKey      = "YOUR-PRODUCT-KEY";
}
