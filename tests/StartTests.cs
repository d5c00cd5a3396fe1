/*
 * Checks through reflection that each listed feature manager builds the backend matching the host
 * platform on init and keeps it on a later init. It also runs the example program with console
 * output captured.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Obdatec.Tests
{
    public class StartTests : HostTest
    {
        static readonly string[] Features = { "Core", "AD", "Cash", "HbGroup", "Invite", "NetCash", "Pay", "Pvp", "Social", "Tj" };

        /// <summary>
        /// Resolves Obdatec.&lt;feature&gt;Manager and reads its static Instance, where
        /// FlattenHierarchy also finds an inherited one. It then calls init and returns the class
        /// name held in the private mInterface field, e.g. "SocialPc".
        /// </summary>
        static string InitAndGetBackend(string feature)
        {
            Type type = typeof(CoreManager).Assembly.GetType("Obdatec." + feature + "Manager");
            object manager = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
            type.GetMethod("init").Invoke(manager, null);
            return type.GetField("mInterface", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager).GetType().Name;
        }

        [Fact]
        public void InitCreatesTheBackendOfThePlatformAndASecondInitKeepsIt()
        {
            foreach (string feature in Features)
            {
                Assert.Equal(feature + "Pc", InitAndGetBackend(feature));
            }
            // Without the reset, the managers would keep their Pc backends, as the final check
            // shows.
            Engine.Reset();
            Android();
            foreach (string feature in Features)
            {
                Assert.Equal(feature + "Android", InitAndGetBackend(feature));
            }
            // An init on a different platform must not replace the backend that already exists.
            Application.platform = RuntimePlatform.WindowsEditor;
            Assert.Equal("CoreAndroid", InitAndGetBackend("Core"));
        }

        [Theory]
        [InlineData(new string[0], "java: openYsAd(yuans, 200, 100, 50, 1120, 1)")]
        [InlineData(new[] { "editor" }, "> Java side calls: 0")]
        public void ExamplePlaysTheHost(string[] args, string expected)
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            // Restoring Console.Out in finally stops a throwing Main from leaving the console
            // redirected for later tests.
            try
            {
                Program.Main(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            string text = output.ToString();
            Assert.Contains(expected, text);
            Assert.Contains("> welcome: Hello from GameConfig.xml", text);
            Assert.Contains("> exit panel after Cancel: False", text);
            Assert.Contains("> quit", text);
        }
    }
}
