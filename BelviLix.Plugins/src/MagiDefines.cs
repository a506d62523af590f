/*
 * Defines the system types of the ductwork add-in and the default WPF drawing colour of each.
 */
using System.Windows.Media;

namespace BelviLix.Plugins
{
    public static class MagiDefines
    {
        /// <summary>The system types of BelviLix for AutoCAD.</summary>
        public enum EWA_SystemType { UNDEFINED, OUTDOOR, SUPPLY, RETURN, EXHAUST, HEATING, COOLING }

        /// <summary>The default drawing colour of each system type.</summary>
        public static Color GetSystemColor(EWA_SystemType systemType)
        {
            // UNDEFINED and any value outside the enum fall to the default branch and are drawn
            // white; every other type has its own colour.
            switch (systemType)
            {
                // Colors.Green is the darker green (0,128,0), not Lime.
                case EWA_SystemType.OUTDOOR: return Colors.Green;
                case EWA_SystemType.SUPPLY: return Colors.Blue;
                case EWA_SystemType.RETURN: return Colors.Yellow;
                case EWA_SystemType.EXHAUST: return Colors.Red;
                case EWA_SystemType.HEATING: return Colors.Magenta;
                case EWA_SystemType.COOLING: return Colors.Cyan;
                default: return Colors.White;
            }
        }
    }
}
