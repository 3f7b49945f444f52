/*
 * Holds a list of named server entries and picks the one whose type matches selectedConfig. It
 * caches that entry on first lookup, so later address and port reads reuse it.
 */
using System.Collections.Generic;
using System;

public class ServerConfig
{
    public class ServerData
    {
        public string type { get; set; }
        public string serverAddress { get; set; }
        public string serverPort { get; set; }

        public bool IsValid()
        {
            return !(string.IsNullOrEmpty(serverAddress) || string.IsNullOrEmpty(serverPort));
        }
    }

    ServerData selServer;

    public string selectedConfig { get; set; }
    public List<ServerData> serverList { get; set; }

    public ServerData GetServer(string serverName)
    {
        for( int i=0; i<serverList.Count; i++)
        {
            if (serverList[i].type.Equals(serverName))
                return serverList[i];
        }

        return null;
    }

    public string GetServerIP()
    {
        GetServer();
        return (selServer == null) ? null : selServer.serverAddress;
    }

    public UInt16 GetServerPort()
    {
        GetServer();
        // UInt16.Parse throws when the stored port is not a number from 0 to 65535.
        return (selServer == null) ? (ushort)0 : UInt16.Parse(selServer.serverPort);
    }

    /// <summary>
    /// The first match is cached and never refreshed, so changing selectedConfig after a lookup has
    /// no effect. No match leaves the cache null, and the search reruns next time.
    /// </summary>
    ServerData GetServer()
    {
        if (selServer == null)
        {
            if (serverList == null)
                return null;

            for (int i = 0; i < serverList.Count; i++)
            {
                if (serverList[i].type.Equals(selectedConfig) == true)
                {
                    selServer = serverList[i];
                    break;
                }
            }
        }

        return selServer;
    }
}
