using System;
using log4net;

namespace EmailRecovery.Common
{
    /// <summary>
    /// Logs a caught exception with the class and method it was caught in.
    /// </summary>
    public static class ExceptionLogger
    {
        private static readonly ILog m_objLogFile = LogManager.GetLogger("ErrorWarnings");

        public static void LogError(string p_strClassName, string p_strMethodName, Exception p_ex)
        {
            m_objLogFile.Error(p_strClassName + " -> " + p_strMethodName + " :: " + p_ex.Message);
            m_objLogFile.Error("Stack Trace :: " + p_ex.StackTrace);
        }
    }
}
