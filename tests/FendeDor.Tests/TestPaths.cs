/*
 * Finds the test data by walking up from the output directory to the first folder that holds a
 * stubs directory. It then builds the paths to the server files and the sample mail under it.
 */
using System;
using System.IO;

namespace FendeDor.Tests
{
    internal static class TestPaths
    {
        public static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
                return dir?.FullName ?? throw new DirectoryNotFoundException("stubs");
            }
        }

        public static string ServerFile(string name) => Path.Combine(Root, "stubs", "server", name);

        public static string Mail(string name) => Path.Combine(Root, "stubs", "Outlook", "mail", name);
    }
}
