namespace BelviLix.Plugins.CAD.AHU
{
    /// <summary>A separate component of a unit, such as a silencer, placed in the drawing.</summary>
    public class BelviLixAhuComponent : BaseBelviLixAhu
    {
        public BelviLixAhuComponent()
        {
            IsComponent = true;
        }

        /// <summary>Handle of the unit the component belongs to.</summary>
        public string ParentHandle { get; set; }
    }
}
