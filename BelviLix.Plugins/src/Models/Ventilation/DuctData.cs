namespace BelviLix.Plugins.Models.Ventilation
{
    /// <summary>
    /// Sound data of one duct connection: the octave band levels as text and their total in dB.
    /// </summary>
    public class DuctData
    {
        public string SoundsDb { get; set; } = string.Empty;

        public double SoundsDbTotal { get; set; }
    }
}
