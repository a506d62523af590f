/*
 * Both methods ask the shared MagiCOM utilities instance for the project's systems of the system
 * types they pass, and keep no state.
 */
using System.Collections.Generic;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models.AHU;
using static BelviLix.Plugins.MagiDefines;

namespace BelviLix.Plugins.CAD.ACAD
{
    /// <summary>The systems of the BelviLix project that units can be joined to.</summary>
    public static class CADSystemsService
    {
        public static List<BelviLixProjectSystem> GetVentilationSystems()
        {
            // Outdoor and exhaust are asked for here too; the ductwork sums count them as supply
            // and return unless inlet and outlet are kept separate.
            return MagiComUtils.GetMagiComUtilsInstance().GetSystems(EWA_SystemType.OUTDOOR, EWA_SystemType.SUPPLY, EWA_SystemType.RETURN, EWA_SystemType.EXHAUST);
        }

        public static List<BelviLixProjectSystem> GetPipingHeatingAndCoolingSystems()
        {
            return MagiComUtils.GetMagiComUtilsInstance().GetSystems(EWA_SystemType.HEATING, EWA_SystemType.COOLING);
        }
    }
}
