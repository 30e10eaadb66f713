/*
 * Tests the static Logger's channels. The first channel added becomes the default. An unknown name
 * given as default or as target is ignored. States other than DEFAULT get a bracketed prefix. A
 * channel that is replaced or removed is disposed and receives nothing more.
 */
using System;
using System.Reflection;
using Utils.Logging;
using Xunit;

namespace LFS_RulesController.Tests
{
    public class LoggerTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one.
        /// </summary>
        public LoggerTests()
        {
            // Each test starts from a Logger with no channel.
            typeof(Logger).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void FirstChannelIsTheDefaultAndUnknownDefaultsAreIgnored()
        {
            LogRecorder first = new LogRecorder(), second = new LogRecorder();
            // Nothing is registered yet, so this line reaches no channel and is missing from
            // first.Text.
            Logger.WriteLine("before any channel");
            Logger.addChannel("first", false, first);
            Logger.addChannel("second", false, second);
            Logger.WriteLine("a");
            // An unknown default is ignored, so "b" still goes to the first channel.
            Logger.setDefaultChannel("missing");
            Logger.WriteLine("b");
            Logger.setDefaultChannel("second");
            Logger.WriteLine("c");
            Assert.Equal("a" + Environment.NewLine + "b" + Environment.NewLine, first.Text);
            Assert.Equal("c" + Environment.NewLine, second.Text);
        }

        [Fact]
        public void StateOtherThanDefaultIsPrefixed()
        {
            LogRecorder log = LogRecorder.AsDefault();
            Logger.Write(Logger.State.ERROR, "x");
            Logger.Write(Logger.State.DEFAULT, "y");
            // No channel is named "nowhere", so "z" is dropped. Write adds no newline, which is
            // why "x" and "y" join.
            Logger.Write("nowhere", Logger.State.INFO, "z");
            Assert.Equal("[ERROR] xy", log.Text);
        }

        [Fact]
        public void ReplacedOrRemovedChannelIsDisposed()
        {
            // Both recorders register under "recorder", the name removeChannel uses below. The
            // second registration therefore replaces the first and disposes it.
            LogRecorder old = LogRecorder.AsDefault(), replacement = LogRecorder.AsDefault();
            Assert.True(old.Disposed);
            Logger.Write("to the new one");
            Assert.Equal("", old.Text);
            Assert.Equal("to the new one", replacement.Text);
            Logger.removeChannel("recorder");
            Assert.True(replacement.Disposed);
            Logger.Write("dropped");
            Assert.Equal("to the new one", replacement.Text);
            // A null channel is rejected instead of being stored.
            Assert.Throws<ArgumentNullException>(() => Logger.addChannel("x", true, null));
        }
    }
}
