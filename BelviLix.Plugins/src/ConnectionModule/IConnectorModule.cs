using BelviLix.Plugins.Application.ViewModels;
using BelviLix.Plugins.Models.AHU;

namespace BelviLix.Plugins.ConnectionModule
{
    /// <summary>
    /// Connects the plug-in to the manufacturer's dimensioning software: sends a project there and
    /// gives back the units it dimensioned.
    /// </summary>
    public interface IConnectorModule
    {
        /// <summary>
        /// The dimensioned project, or null; success tells whether the user finished the
        /// dimensioning.
        /// </summary>
        AhuProject OpenDimensioningSoftware(AhuProject project, ConnectionMode connectionMode, ref bool? success, string DimensioningSoftwareName, string FilterName, string defaultFileExtension);
    }
}
