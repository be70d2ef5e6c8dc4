/*
 * A logging front end that can be switched off and filtered by LogType; the tests show nothing is
 * written while LogEnabled is false.
 */
using System;
using UnityEngine;

namespace WelbeVel.Logging.Api
{
    public interface ILogHandler
    {
        LogType FilerLogType { get; set; }

        bool LogEnabled { get; set; }

        bool IsLogTypeAllowed(LogType logType);

        void Log(object message);

        void LogError(object message);

        void LogException(Exception exception);

        void LogFormat(string format, params object[] args);

        void LogWarning(object message);
    }
}
