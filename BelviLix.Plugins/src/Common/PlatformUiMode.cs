/*
 * Names the two UI colour modes, dark and light.
 */
namespace BelviLix.Plugins.Common
{
    public enum PlatformUiMode
    {
        Dark,
        Light,
    }
}
