/*
 * What every test shares: its own UNITY_DATA folder, the Android platform unless it asks for
 * another, no server unless it starts the replacement on a free loopback port, the player's
 * printed lines, and the player's scenes and commands.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Server;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public abstract class PlayerTest : IDisposable
    {
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter output = new StringWriter();
        private ReplacementServer server;
        protected readonly string data = Directory.CreateTempSubdirectory("player-test").FullName;

        protected PlayerTest()
        {
            Environment.SetEnvironmentVariable("UNITY_DATA", data);
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
            Environment.SetEnvironmentVariable("UNITY_SERVER", "http://127.0.0.1:1");
            Console.SetOut(output);
        }

        public void Dispose()
        {
            server?.Dispose();
            Console.SetOut(console);
            Directory.Delete(data, true);
        }

        /// <summary>The lines printed so far; Clear starts afresh.</summary>
        protected string Log
        {
            get { return output.ToString(); }
        }

        protected void Clear()
        {
            output.GetStringBuilder().Clear();
        }

        protected void Load(string scene, string platform = null)
        {
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", platform);
            Player.Scenes.Load(scene);
        }

        protected void Run(params string[] lines)
        {
            foreach (string line in lines)
            {
                Player.Program.Run(line);
            }
        }

        protected static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        protected static T Get<T>(string name)
        {
            return Find(name).GetComponent<T>();
        }

        /// <summary>Starts the server replacement with the given data files (its own when null).</summary>
        protected void StartServer(string releases = null, string config = null)
        {
            string dir = AppContext.BaseDirectory;
            if (releases != null || config != null)
            {
                dir = Directory.CreateDirectory(Path.Combine(data, "server")).FullName;
                File.WriteAllText(Path.Combine(dir, "releases.json"), releases ?? "[]");
                File.WriteAllText(Path.Combine(dir, "config.json"), config ?? "[]");
            }
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new ReplacementServer(port, dir);
            server.Start();
            Environment.SetEnvironmentVariable("UNITY_SERVER", "http://127.0.0.1:" + port);
        }
    }
}
