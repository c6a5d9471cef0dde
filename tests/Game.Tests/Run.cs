using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Starts the game through the host, with its own PlayerPrefs folder and the server stand-in.</summary>
    public static class Run
    {
        static GameServer server;
        static string address;

        public static GameServer Server
        {
            get
            {
                if (server == null)
                {
                    var l = new TcpListener(IPAddress.Loopback, 0);
                    l.Start();
                    int port = ((IPEndPoint)l.LocalEndpoint).Port;
                    l.Stop();
                    server = new GameServer(port);
                    address = "http://127.0.0.1:" + port;
                }
                return server;
            }
        }

        /// <summary>What the game wrote to the error stream since the last start.</summary>
        public static readonly StringWriter Errors = new StringWriter();

        /// <summary>A fresh start of the game: scene 0 loaded, nothing run yet.</summary>
        public static void Start(string platform = "LinuxPlayer", bool online = true, Action<GameServer> before = null)
        {
            Environment.SetEnvironmentVariable("GAME_DATA", Directory.CreateTempSubdirectory("game").FullName);
            Environment.SetEnvironmentVariable("GAME_PLATFORM", platform);
            Environment.SetEnvironmentVariable("GAME_SERVER", online ? (Server != null ? address : null) : null);
            lock (Server)
            {
                Server.saves.Clear(); Server.bindings.Clear(); Server.blacklist.Clear(); Server.recharges.Clear();
                Server.giftcodes.Clear(); Server.re.Clear(); Server.phb.Clear(); Server.date = null;
                Server.shuangbei_start = Server.shuangbei_end = default;
            }
            Errors.GetStringBuilder().Clear();
            Console.SetError(Errors);
            TD_static.IS_denglu = TD_static.IS_ini = false; // a fresh process
            TD_static.GongJi = false;
            TD_static.static_GAMEDATASAVE = new GAMEDATASAVE(); // the profile a test changed stays in its own PlayerPrefs
            before?.Invoke(Server);
            Host.Start();
        }

        public static string Do(params string[] lines)
        {
            string output = "";
            foreach (string line in lines) output += Host.Run(line);
            return output;
        }

        /// <summary>Into the menu as the launcher goes, then the grid battle (scene 2) loaded as the menu starts it.</summary>
        public static GameData GridBattle(int nandu)
        {
            Start();
            PlayerPrefs.SetInt("siyin_s_2", 1);
            Do("frames 12", "call landing.button_go_game", "frames 3");
            TD_static.static_gk = Scenes.Levels();
            TD_static.IS_load = false;
            TD_static.nandu = nandu;
            Do("scene " + Scenes.GridMap, "frames 60");
            return GameData.gamedata;
        }

        /// <summary>A field of a component as the scene's inspector holds it.</summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static T Get<T>() where T : Component { return (T)Host.Find(typeof(T).Name); }
    }
}
