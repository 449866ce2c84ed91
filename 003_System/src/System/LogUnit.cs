using System;
using log4net;
using log4net.Config;
using log4net.Repository;
using log4net.Repository.Hierarchy;
using log4net.Appender;
using log4net.Core;

namespace System
{
    /// <summary>
    /// 文件功能描述：用于记录程序执行日志信息的
    /// </summary>
    public class LogUnit
    {
        /// <summary>
        /// All members are static. An instance carries no state.
        /// </summary>
        public LogUnit()
        {
        }

        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="logMessage">要记录的信息</param>
        public static void Debug(string logMessage)
        {
            // log4net returns the same named logger for repeated calls with the same type. Every
            // overload without a Type parameter logs under the LogUnit type name, whatever the
            // caller is.
            log4net.ILog log = LogManager.GetLogger(typeof(LogUnit));
            log.Debug(logMessage);
        }
        /// <summary>
        /// 记录运行信息
        /// </summary>
        /// <param name="logMessage">要记录的信息</param>
        public static void Info(string logMessage)
        {
            log4net.ILog log = LogManager.GetLogger(typeof(LogUnit));
            log.Info(logMessage);
        }
        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="logMessage">要记录的信息</param>
        public static void Warn(string logMessage)
        {
            log4net.ILog log = LogManager.GetLogger(typeof(LogUnit));
            log.Warn(logMessage);
        }
        /// <summary>
        /// 记录错误信息
        /// </summary>
        /// <param name="logMessage">要记录的信息</param>
        public static void Error(string logMessage)
        {
            log4net.ILog log = LogManager.GetLogger(typeof(LogUnit));
            log.Error(logMessage);
        }
        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="t">写日志信息</param>
        /// <param name="ex">异常信息</param>
        public static void Debug(Type t,Exception ex)
        {
            // Logs under the caller-supplied type. The message text is the fixed word "Debug", and
            // the exception carries the detail.
            log4net.ILog log = LogManager.GetLogger(t);
            log.Debug("Debug",ex);
        }
        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="t">写日志信息</param>
        /// <param name="logMessage">要记录的信息</param>
        public static void Debug(Type t, string logMessage)
        {
            log4net.ILog log = LogManager.GetLogger(t);
            log.Debug(logMessage);
        }
        /// <summary>
        /// 记录运行信息
        /// </summary>
        /// <param name="t">写日志信息</param>
        /// <param name="ex">异常信息</param>
        public static void Info(Type t, Exception ex)
        {
            log4net.ILog log = LogManager.GetLogger(t);
            // The message is the fixed word "Info" and the exception carries the detail.
            log.Info("Info", ex);
        }
        /// <summary>
        /// 记录运行信息
        /// </summary>
        /// <param name="t">写日志信息</param>
        /// <param name="logMessage">要记录的信息</param>
        public static void Info(Type t, string logMessage)
        {
            log4net.ILog log = LogManager.GetLogger(t);
            log.Info(logMessage);
        }
        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="t">写日志信息</param>
        /// <param name="ex">异常信息</param>
        public static void Warn(Type t, Exception ex)
        {
            log4net.ILog log = LogManager.GetLogger(t);
            // The message is the fixed word "Warn" and the exception carries the detail.
            log.Warn("Warn", ex);
        }
        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="t">写日志信息</param>
        /// <param name="logMessage">要记录的信息</param>
        public static void Warn(Type t, string logMessage)
        {
            log4net.ILog log = LogManager.GetLogger(t);
            log.Warn(logMessage);
        }
        /// <summary>
        /// 记录错误信息
        /// </summary>
        /// <param name="t">写日志信息</param>
        /// <param name="ex">异常信息</param>
        public static void Error(Type t, Exception ex)
        {
            log4net.ILog log = LogManager.GetLogger(t);
            // The message is the fixed word "Error" and the exception carries the detail.
            log.Error("Error", ex);
        }
        /// <summary>
        /// 记录错误信息
        /// </summary>
        /// <param name="t">写日志信息</param>
        /// <param name="logMessage">要记录的信息</param>
        public static void Error(Type t, string logMessage)
        {
            log4net.ILog log = LogManager.GetLogger(t);
            log.Error(logMessage);
        }
    }

}
