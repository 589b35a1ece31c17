using System;
using System.IO;
using ServiceStandIns;

namespace Tests
{
    // the stand-in services, started once in-process on a free port
    internal static class StandIns
    {
        /// <summary>
        /// Lazy starts the server once, on first use from whichever test class comes first, and is
        /// thread-safe by default. The settings are written before the server is returned, so any
        /// test that touches Server before Init sees them.
        /// </summary>
        private static readonly Lazy<StandInServer> s_server = new Lazy<StandInServer>(() =>
        {
            StandInServer server = new StandInServer(StandInServer.FreePort());
            server.Start();
            // the tests' configuration: the sign-in services are the stand-in's
            GroupWiseFilr.Properties.Settings.Default["ZoomSignInUrl"] = server.BaseUrl + "/zoom";
            GroupWiseFilr.Properties.Settings.Default["WebExSignInUrl"] = server.BaseUrl + "/webex/v1";
            GroupWiseFilr.Properties.Settings.Default["MSSignInUrl"] = server.BaseUrl + "/mslogin";
            GroupWiseFilr.Properties.Settings.Default["MSGraphUrl"] = server.BaseUrl + "/graph/v1.0";
            return server;
        });

        public static StandInServer Server { get { return s_server.Value; } }

        // the Filr address the host passes to Teaming.Init
        public static string FilrUrl { get { return Server.BaseUrl + "/ssf/ws/TeamingService"; } }

        // the Zoom API address the host passes to Zoom.Init
        public static string ZoomApiUrl { get { return Server.BaseUrl + "/zoom/v2"; } }

        // the WebEx API address the host passes to WebEx.Init
        public static string WebExApiUrl { get { return Server.BaseUrl + "/webex/v1"; } }

        /// <summary>
        /// Each file gets its own fresh directory, so tests can reuse a name without colliding.
        /// </summary>
        public static string TempFile(string name, string content)
        {
            string dir = Path.Combine(Path.GetTempPath(), "gwfilr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content);
            return path;
        }
    }
}
