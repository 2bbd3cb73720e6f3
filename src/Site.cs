/*
 * Declares the DialStyle and GaugeStyle enumerations.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NineRays.Win.Widgets;

public enum DialStyle
{
	Dial,
	Knob,
}

public enum GaugeStyle
{
	Rotary = 3,
	Meter = 1,
	Level = 2,
	/// <summary>
	/// Gauge has value zero, so it is the default of an unset GaugeStyle.
	/// </summary>
	Gauge = 0,
}
