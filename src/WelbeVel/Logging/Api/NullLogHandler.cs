/*
 * A no-op ILogHandler: IsLogTypeAllowed always answers false and every log method discards its
 * input.
 */
using System;
using UnityEngine;

namespace WelbeVel.Logging.Api
{
    public class NullLogHandler:ILogHandler
    {

        /// <summary>
        /// These properties keep whatever is assigned, but no member reads them, so setting them
        /// changes no behaviour.
        /// </summary>
        public LogType FilerLogType { get; set; }

        public bool LogEnabled { get; set; }

        public bool IsLogTypeAllowed(LogType logType)
        {
            return false;
        }

        public void Log(object message)
        {
        }

        public void LogError(object message)
        {
        }

        public void LogException(Exception exception)
        {
        }

        public void LogFormat(string format, params object[] args)
        {
        }

        public void LogWarning(object message)
        {
        }
    }
}
