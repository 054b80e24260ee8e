/*
 * Wraps Unity's logging and adds an assert that throws; calls to DebugLog and Assert are dropped
 * when DEBUG is not defined.
 */
using System;
using UnityEngine;
using System.Diagnostics;

public static class LogUtils
{
	///<summary>
	/// Class for throwing overridden assert exceptions including the calling function as stack trace info
	/// </summary>
	public class OverrideException : Exception
	{
		public OverrideException(string message) : base(message)
		{
			
		}
		
		public override string StackTrace
		{
			get
			{
				var st = base.StackTrace;
				// Cuts off the first frame, the one that threw, so the trace begins at the caller
				// of Assert; a trace with no line break is returned whole.
				if (st.IndexOf('\n') != -1)
				{
					st = st.Substring(st.IndexOf('\n'));
				}
				
				return st;
			}
		}
	}
	
	[Conditional("DEBUG")]
	public static void DebugLog( string in_message )
	{	
		UnityEngine.Debug.Log( in_message );
	}
	
	public static void WarningLog( string in_message )
	{ 
		UnityEngine.Debug.LogWarning( in_message );
	}
	
	public static void ErrorLog( string in_message )
	{ 
		UnityEngine.Debug.LogError( in_message );
	}
	
	[Conditional("DEBUG")]
	public static void Assert( bool in_condition, string in_message )
	{
		if (!in_condition)
		{
			throw new OverrideException(in_message);
		}
	}
}
