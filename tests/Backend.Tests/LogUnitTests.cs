/*
 * Routes the log helpers into an in-memory log4net appender and checks each event's logger name,
 * level, message and exception. Info without a type logs under LogUnit's own logger name, and Warn
 * with an exception keeps it as the event's exception object.
 */
using System;
using System.Linq;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Xunit;

namespace Backend.Tests
{
    public class LogUnitTests
    {
        [Fact]
        public void WritesThroughLog4net()
        {
            MemoryAppender appender = new MemoryAppender();
            // BasicConfigurator attaches the appender to the root logger, so events from every
            // logger reach it.
            BasicConfigurator.Configure(appender);

            LogUnit.Error(typeof(LogUnitTests), "boom");
            LogUnit.Info("hello");
            LogUnit.Warn(typeof(LogUnitTests), new Exception("bad"));

            LoggingEvent[] events = appender.GetEvents();
            Assert.Contains(events, e => e.LoggerName == typeof(LogUnitTests).FullName && e.Level == Level.Error && e.RenderedMessage == "boom");
            Assert.Contains(events, e => e.LoggerName == typeof(LogUnit).FullName && e.Level == Level.Info && e.RenderedMessage == "hello");
            Assert.Equal("bad", events.Single(e => e.Level == Level.Warn).ExceptionObject.Message);
        }
    }
}
