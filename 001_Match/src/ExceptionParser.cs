/*
 * Builds a short text report of an exception: its message, its type, and the method part of early
 * stack-trace frames.
 */
using System;
using System.Text;

public class ExceptionParser
{
	private Exception handler;
	public ExceptionParser(Exception ex)
	{
		this.handler = ex;
	}

	public override string ToString ()
	{
		var merged = new StringBuilder();
		merged.Append(string.Format("Exception Message : {0}", handler.Message));
		merged.Append(Environment.NewLine);
		merged.Append(string.Format("Exception Type : {0}", handler.GetType()));
		// Only lines containing " in " are kept, cut before "(": "at A.B (Int32 x) in f.cs:3"
		// becomes "at A.B ". At most 11 split entries are read, empty ones included.
		var traceArr = handler.StackTrace.Split(Environment.NewLine.ToCharArray());
		if(traceArr.Length > 0)
		{
			for (int i = 0; i < traceArr.Length; i++)
			{
				var line = traceArr[i];
				var inIndex = line.IndexOf(" in ");
				if (inIndex > 0)
				{
					merged.Append(Environment.NewLine);
					var tmp = line.Substring(0, inIndex);
					var reflectionIndex = tmp.IndexOf("(");
					if (reflectionIndex > 0)
					{
						merged.Append(tmp.Substring(0, reflectionIndex));
					}
					else
					{
						merged.Append(tmp);
					}
				}

				if (i >= 10)
				{
					break;
				}
			}
		}

		return merged.ToString();
	}
}
