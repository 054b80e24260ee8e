using System;
using System.Text;
using UnityEngine;

/// <summary>
/// String utility class
/// </summary>
public static class StringUtils
{
	///<summary>
	/// Takes a total amount of seconds and converts to a user friendly string
	/// </summary>
	public static string GetFormattedTimeString( double in_totalSeconds )
	{
		// Negative input gives an empty string. So does anything under one second, because zero
		// parts are never added.
		if( in_totalSeconds < 0.0 )
			return string.Empty;

		TimeSpan time = TimeSpan.FromSeconds( in_totalSeconds );
		StringBuilder str = new StringBuilder();

		bool hasContent = false;

		// Parts are whole units and fractions are dropped. For example, 90061.5 gives "1d 1h 1m
		// 1s", and 3605 gives "1h 5s" with the zero minutes left out.
		if( time.Days > 0 )
		{
			str.Append( time.Days.ToString() + "d" );
			hasContent = true;
		}

		if( time.Hours > 0 )
		{
			if( hasContent )
				str.Append( " " );

			str.Append( time.Hours.ToString() + "h" );
			hasContent = true;
		}

		if( time.Minutes > 0 )
		{
			if( hasContent )
				str.Append(" ");

			str.Append( time.Minutes.ToString() + "m" );
			hasContent = true;
		}

		if( time.Seconds > 0 )
		{
			if( hasContent )
				str.Append(" ");

			str.Append( time.Seconds.ToString() + "s" );
			hasContent = true;
		}

		return str.ToString();
	}

	///<summary>
	/// Takes a total amount of seconds and converts to a user friendly string with a specified amount of fidelity
	/// </summary>
	public static string GetFormattedTimeStringWithFidelity( double in_totalSeconds, int in_fidelity )
	{
		// Negative input is not rejected, but it fails every total check and gives an empty
		// string. in_fidelity caps the number of parts, largest first: 93784 with fidelity 2 gives
		// "1d 2hrs".
		TimeSpan time = TimeSpan.FromSeconds( in_totalSeconds );
		int fidelityDone = 0;
		StringBuilder str = new StringBuilder();

		bool hasContent = false;

		if( ( time.TotalDays >= 1.0 ) && ( fidelityDone < in_fidelity ) )
		{
			str.Append( time.Days.ToString() + "d" );
			hasContent = true;
			fidelityDone ++;
		}

		// The checks use totals, so zero components inside the range are still printed. For
		// example, 3605 with fidelity 3 gives "1hrs 0min 5sec".
		if( ( time.TotalHours >= 1.0 ) && ( fidelityDone < in_fidelity ) )
		{
			if( hasContent )
				str.Append( " " );

			str.Append( time.Hours.ToString() + "hrs" );
			hasContent = true;
			fidelityDone ++;
		}

		if( ( time.TotalMinutes >= 1.0 ) && ( fidelityDone < in_fidelity ) )
		{
			if( hasContent )
				str.Append(" ");

			str.Append( time.Minutes.ToString() + "min" );
			hasContent = true;
			fidelityDone ++;
		}

		if( ( time.TotalSeconds >= 1.0 ) && ( fidelityDone < in_fidelity ) )
		{
			if( hasContent )
				str.Append(" ");

			str.Append( time.Seconds.ToString() + "sec" );
			hasContent = true;
			fidelityDone ++;
		}

		return str.ToString();
	}

	///<summary>
	/// Simply clears a string builder
	/// </summary>
	public static void Clear( this StringBuilder in_builder )
	{ 
		in_builder.Remove( 0, in_builder.Length );
	}
}
