// Stand-in for the game server (part of the stubs/GameServer console program): the accounts and
// each player's state, which starts as newplayer.json and takes what the player sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;

namespace GameServer
{
    public class Store
    {
        readonly object m_lock = new object();
        readonly JsonObject m_newPlayer;
        readonly string m_file;
        readonly JsonObject m_data;

        public Store(string newPlayerFile, string dataDir)
        {
            m_newPlayer = JsonNode.Parse(File.ReadAllText(newPlayerFile)).AsObject();
            if (dataDir != null)
            {
                Directory.CreateDirectory(dataDir);
                m_file = Path.Combine(dataDir, "players.json");
            }
            if (m_file != null && File.Exists(m_file))
            {
                m_data = JsonNode.Parse(File.ReadAllText(m_file)).AsObject();
            }
            else
            {
                m_data = new JsonObject { ["nextId"] = 10001, ["accounts"] = new JsonObject(), ["players"] = new JsonObject() };
            }
        }

        JsonObject Accounts { get { return m_data["accounts"].AsObject(); } }
        JsonObject Players { get { return m_data["players"].AsObject(); } }

        public JsonArray LoginHeads { get { return m_newPlayer["login"].AsArray(); } }

        int NextId()
        {
            int id = (int)m_data["nextId"];
            m_data["nextId"] = id + 1;
            return id;
        }

        public JsonObject Register(string name, string passwd)
        {
            lock (m_lock)
            {
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(passwd))
                {
                    return new JsonObject { ["result"] = -1 };
                }
                if (Accounts[name] != null)
                {
                    return new JsonObject { ["result"] = 3 };
                }
                JsonObject acc = new JsonObject { ["id"] = NextId(), ["passwd"] = passwd, ["token"] = NewToken() };
                Accounts[name] = acc;
                Save();
                return new JsonObject { ["result"] = 0, ["token"] = (string)acc["token"], ["accountId"] = (int)acc["id"] };
            }
        }

        public JsonObject Login(string name, string passwd)
        {
            lock (m_lock)
            {
                JsonNode acc = name == null ? null : Accounts[name];
                if (acc == null)
                {
                    return new JsonObject { ["result"] = 1 };
                }
                if ((string)acc["passwd"] != passwd)
                {
                    return new JsonObject { ["result"] = 2 };
                }
                acc["token"] = NewToken();
                Save();
                return new JsonObject { ["result"] = 0, ["token"] = (string)acc["token"], ["accountId"] = (int)acc["id"] };
            }
        }

        public bool CheckToken(string token, string accountId)
        {
            lock (m_lock)
            {
                string key = AccountOfToken(token);
                return key != null && (string.IsNullOrEmpty(accountId) || key == "account:" + accountId);
            }
        }

        /// <summary>
        /// The player key of the account holding this token, or null.
        /// </summary>
        public string AccountOfToken(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return null;
            }
            lock (m_lock)
            {
                foreach (var kv in Accounts)
                {
                    if ((string)kv.Value["token"] == token)
                    {
                        return "account:" + (int)kv.Value["id"];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The state of the player under key, made from newplayer.json on first use.
        /// </summary>
        public JsonObject Player(string key)
        {
            lock (m_lock)
            {
                JsonNode state = Players[key];
                if (state == null)
                {
                    JsonObject fresh = m_newPlayer["state"].DeepClone().AsObject();
                    if (fresh["S2C_LOGIN_CHAR_INFO"] == null)
                    {
                        fresh["S2C_LOGIN_CHAR_INFO"] = new JsonObject();
                    }
                    fresh["S2C_LOGIN_CHAR_INFO"]["uid"] = NextId();
                    Players[key] = fresh;
                    Save();
                    state = fresh;
                }
                return state.AsObject();
            }
        }

        /// <summary>
        /// The state of the player whose uid this is, or null.
        /// </summary>
        public JsonObject PlayerOfUid(int uid)
        {
            lock (m_lock)
            {
                foreach (var kv in Players)
                {
                    JsonNode info = kv.Value["S2C_LOGIN_CHAR_INFO"];
                    if (info != null && info["uid"] != null && (int)info["uid"] == uid)
                    {
                        return kv.Value.AsObject();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The states of all the players held.
        /// </summary>
        public List<JsonObject> AllPlayers()
        {
            lock (m_lock)
            {
                List<JsonObject> all = new List<JsonObject>();
                foreach (var kv in Players) all.Add(kv.Value.AsObject());
                return all;
            }
        }

        /// <summary>
        /// The state of the player who took this name, or null.
        /// </summary>
        public JsonObject PlayerOfName(string username)
        {
            lock (m_lock)
            {
                foreach (var kv in Players)
                {
                    JsonNode info = kv.Value["S2C_LOGIN_CHAR_INFO"];
                    if (info != null && !string.IsNullOrEmpty(username) && (string)info["username"] == username)
                    {
                        return kv.Value.AsObject();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Data that all players share (the guilds), under name; made empty on first use.
        /// </summary>
        public JsonObject Shared(string name)
        {
            lock (m_lock)
            {
                if (m_data[name] == null)
                {
                    m_data[name] = new JsonObject();
                }
                return m_data[name].AsObject();
            }
        }

        /// <summary>
        /// Runs a change of a player's state under the store's lock and keeps it.
        /// </summary>
        public void Change(Action change)
        {
            lock (m_lock)
            {
                change();
                Save();
            }
        }

        public T Read<T>(Func<T> read)
        {
            lock (m_lock)
            {
                return read();
            }
        }

        void Save()
        {
            if (m_file != null)
            {
                File.WriteAllText(m_file, m_data.ToJsonString());
            }
        }

        static string NewToken()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
