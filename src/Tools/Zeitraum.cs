namespace Jalbeno.Framework.Tools
{
	using System;

	/// <summary>
	/// Period of two date times
	/// </summary>
	public struct Zeitraum
	{
		/// <summary>Initializes a new instance of the <see cref="Zeitraum"/> struct.</summary>
		/// <param name="start">start date time</param>
		/// <param name="end">end date time</param>
		public Zeitraum(DateTime start, DateTime end)
		{
			this.Start = start;
			this.End = end;
		}

		/// <summary>Gets start date time</summary>
		public DateTime Start { get; }

		/// <summary>Gets end date time</summary>
		public DateTime End { get; }
	}
}
