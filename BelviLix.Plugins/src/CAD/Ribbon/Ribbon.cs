using System.Collections.Generic;

namespace BelviLix.Plugins.CAD.Ribbon
{
    /// <summary>
    /// The commands a plug-in shows on the ribbon.
    /// </summary>
    public class Ribbon
    {
        public List<RibbonCommand> Commands { get; set; } = new List<RibbonCommand>();
    }
}
