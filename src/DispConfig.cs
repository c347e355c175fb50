/*
 * Settings type with no members; GlobalManager keeps whichever instance is handed to
 * SettingManager.
 */
namespace Garretor.Dispenser
{
    public class DispConfig
    {
    }
}
