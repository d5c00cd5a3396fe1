using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obdatec.Tests
{
    /// <summary>
    /// Each test starts from a fresh engine and Java side, as a game does when it launches.
    /// </summary>
    public abstract class HostTest
    {
        protected HostTest()
        {
            Engine.Reset();
        }

        protected static List<string> Calls
        {
            get { return JavaSide.Calls; }
        }

        protected static void Android()
        {
            Application.platform = RuntimePlatform.Android;
        }

        /// <summary>
        /// A native reply, sent the way the Java side sends it in Unity.
        /// </summary>
        protected static void Reply(string manager, string method, string value)
        {
            GameObject.Find(manager).SendMessage(method, value);
        }
    }
}
