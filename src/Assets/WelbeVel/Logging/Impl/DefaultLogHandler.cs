/*
 * Forwards log calls to Unity's Debug output, with each method first asking IsLogTypeAllowed
 * whether its LogType may pass. Two settings gate the output: a master LogEnabled switch, which
 * starts false, and a filter mask that combines LogType values, set in the constructor and
 * replaceable through FilerLogType.
 */
using System;
using UnityEngine;
using WelbeVel.Logging.Api;

namespace Assets.WelbeVel.Logging.Impl
{
    public class DefaultLogHandler : ILogHandler
    {

	    private LogType _filterLogType;
	    /// <summary>
	    /// Starts false, so a new handler writes nothing until LogEnabled is set to true.
	    /// </summary>
	    private bool _logEnabled;
	    
	    public DefaultLogHandler()
	    {
		    _filterLogType = LogType.Error | LogType.Exception | LogType.Log;
	    }
	    
	    public LogType FilerLogType
	    {
		    get { return _filterLogType; }
		    set
		    {
			    _filterLogType = value;
		    }
	    }

	    public bool LogEnabled{
		    get { return _logEnabled; }
		    set{
			    _logEnabled = value;
		    }
	    }
	    
	    public bool IsLogTypeAllowed(LogType logType)
	    {
		    if (!_logEnabled)
		    {
			    return false;
		    }
		    // Treats LogType as bit flags and passes only when every bit of logType is also set in
		    // the filter mask.
		    return (_filterLogType & logType) == logType;
	    }

	    public void Log(object message)
        {
            
	        if (IsLogTypeAllowed(LogType.Log))
	        {
		        Debug.Log(message);
	        }
        }

	    public void LogError(object message)
	    {
		    if (IsLogTypeAllowed(LogType.Error))
		    {
			    Debug.LogError(message);
		    }
	    }

	    public void LogException(Exception exception)
	    {
		    if (IsLogTypeAllowed(LogType.Exception))
		    {
			    Debug.LogException(exception);
		    }
	    }

	    public void LogFormat(string format, params object[] args)
	    {
		    // Formatted messages use the same filter as plain Log calls.
		    if (IsLogTypeAllowed(LogType.Log))
		    {
			    Debug.LogFormat(format, args);
		    }
	    }

	    public void LogWarning(object message)
	    {
		    if (IsLogTypeAllowed(LogType.Warning))
		    {
			    Debug.LogWarning(message);
		    }
	    }
	}
}
