namespace BelviLix.Plugins.CAD.Utils
{
    /// <summary>
    /// Handles of objects in the drawing.
    /// </summary>
    public static class AcadHandlesList
    {
        /// <summary>
        /// True when the text is the handle of an object in the active drawing; placeholders and
        /// empty text are not.
        /// </summary>
        public static bool IsRealAcadHandle(string handle)
        {
            return !ACADUtils.GetObjectId(handle).IsNull;
        }
    }
}
