/*
 * Checks that FileOperation.CreateDirectory makes the folder part of a backslash path, whether the
 * path ends in a file name or a separator, and returns false for null, empty or folderless input.
 */
using System;
using System.IO;
using FxPlayer;
using Xunit;

namespace Tests
{
    public class FxPlayerTests
    {
        [Fact]
        public void CreateDirectoryMakesTheFolderOfAFileOrAFolderPath()
        {
            // A fresh GUID under the temp folder keeps runs from seeing each other's folders.
            string root = Path.Combine(Path.GetTempPath(), "fxplayer-" + Guid.NewGuid().ToString("N"));

            Assert.True(FileOperation.CreateDirectory(root + "\\snap\\picture.jpg"));
            Assert.True(Directory.Exists(root + "\\snap"));
            Assert.False(File.Exists(root + "\\snap\\picture.jpg"));

            Assert.True(FileOperation.CreateDirectory(root + "\\video\\"));
            Assert.True(Directory.Exists(root + "\\video\\"));

            Assert.False(FileOperation.CreateDirectory(null));
            Assert.False(FileOperation.CreateDirectory(string.Empty));
            // A dot with no backslash before it leaves no folder part to take.
            Assert.False(FileOperation.CreateDirectory("picture.jpg"));
        }
    }
}
