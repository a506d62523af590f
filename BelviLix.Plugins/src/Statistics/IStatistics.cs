namespace BelviLix.Plugins.Statistics
{
	/// <summary>
	/// Plugin statistics interface for Plugins exposing product classes.
	/// </summary>
	public interface IStatistics
	{

		/// <summary>
		/// Returns plugin product class - to be used in statistics.
		/// </summary>
		/// <returns>Product class</returns>
		string StatisticsProductClass();

		/// <summary>
		/// <para>Returns plugin custom class - to be used in statistics.</para>
		/// <para>Multiple values separated with '|' character is acceptable.</para>
		/// </summary>
		/// <returns>Custom classes</returns>
		string StatisticsCustomClass();
	}
}
