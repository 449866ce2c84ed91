/*
 * Exercises the file helpers against a fresh temporary folder: creating folders, writing and
 * reading text, copying, deleting, splitting paths and writing dated log files. Each instance gets
 * its own folder, so runs don't see each other's files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    public class FileUnitTests
    {
        /// <summary>
        /// The trailing slash matters because the tests build paths by plain string joining, as in
        /// dir + "a.txt".
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N")) + "/";

        [Fact]
        public void FoldersTextCopyAndDelete()
        {
            Assert.True(FileUnit.CreateDir(dir + "sub"));
            Assert.True(FileUnit.WritetxtFile(dir, "a.txt", "你好"));
            Assert.Equal("你好", FileUnit.ReadtxtFile(dir + "a.txt"));
            // The "lines/" folder does not exist yet, so this also shows WritetxtFileLine creating
            // it.
            Assert.True(FileUnit.WritetxtFileLine(dir + "lines/", "b.txt", new List<string> { "one", "two" }));
            Assert.Equal(new[] { "one", "two" }, FileUnit.ReadtxtLinesFile(dir + "lines/b.txt"));

            // CopyFile returns an empty string on success and a message otherwise; the second copy
            // to the same target returns a message, so an existing target is not overwritten.
            Assert.Equal("", FileUnit.CopyFile(dir + "a.txt", dir + "copy/c.txt"));
            Assert.Equal("你好", FileUnit.ReadtxtFile(dir + "copy/c.txt"));
            Assert.NotEqual("", FileUnit.CopyFile(dir + "a.txt", dir + "copy/c.txt"));
            // For a missing source the message names the full source path.
            Assert.Equal("文件路径" + dir + "none.txt不存在！", FileUnit.CopyFile(dir + "none.txt", dir + "d.txt"));

            FileUnit.DeleteFile(dir + "copy/c.txt");
            Assert.False(FileUnit.Exists(dir + "copy/c.txt"));
            // A missing file reads as an empty string, and as an empty collection of lines, rather
            // than throwing.
            Assert.Equal("", FileUnit.ReadtxtFile(dir + "copy/c.txt"));
            Assert.Empty(FileUnit.ReadtxtLinesFile(dir + "none.txt"));
            Assert.Equal("c", FileUnit.GetFileNameNoExt(dir + "c.txt"));
            Assert.Equal(".txt", FileUnit.GetFileExt(dir + "c.txt"));
        }

        [Fact]
        public void DatedLogFilesGoToTheirFolders()
        {
            string day = DateTime.Now.ToString("yyyyMMdd") + ".txt";
            string message = Guid.NewGuid().ToString();
            // Each log line ends with " : " and the message, so a fresh Guid makes the written
            // line easy to recognise as the last one.
            FileUnit.PayLog(message);
            FileUnit.Log(message);
            // Under the test runner the application base has no trailing separator, so "Log" joins its name.
            string logDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Log";
            // PayLog writes into a PayLog subfolder, while Log writes into the Log folder itself,
            // both under a yyyyMMdd.txt name.
            Assert.EndsWith(" : " + message, File.ReadAllLines(Path.Combine(logDir, "PayLog", day)).Last());
            Assert.EndsWith(" : " + message, File.ReadAllLines(Path.Combine(logDir, day)).Last());
        }
    }
}
