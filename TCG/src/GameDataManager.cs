using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using System.IO;
public class GameDataManager : Singleton<GameDataManager> {
    private class ServerJson
    {
        public int serverWeight;
        public int serverPort;
        public int serverId;
        public string serverName;
        public string serverHost;
        public int serverPlayerNum;
    }

    public GameDataManager() : base()
    {
        objCache = new Dictionary<string, System.WeakReference>();

        loadedAssetBundles = new Dictionary<string, AssetBundle>();
        openedAssets = new Dictionary<string, System.WeakReference>();


		paths = new Dictionary<string, string>
		{
			{"Assets/Resources/Card/CardBg", "CardBg"},
            {"Assets/Resources/Card/CardIcon", "CardIcon"},
		};
    }

	private const string ResourcesPathPrefix = "Assets/Resources/";
	static GameDataManager()
	{
		postfix2Type = new Dictionary<string, System.Type>
		{
			{ ".prefab", typeof(GameObject) },
			{ ".json", typeof(TextAsset) },
			{ ".txt", typeof(TextAsset) },
			{ ".bytes", typeof(TextAsset) },
			{ ".png", typeof(Texture2D) },
			{ ".jpg", typeof(Texture2D) },
			{ ".bmp", typeof(Texture2D) },
			{ ".mat", typeof(Material) },
			{ ".shader", typeof(Shader) },
		};

		Type2postfix = new Dictionary<System.Type, string>
		{
			{ typeof(GameObject), ".prefab" },
			{ typeof(TextAsset), ".bytes" },
			{ typeof(Texture2D), ".png" },
			{ typeof(Texture), ".png" },
			{ typeof(Material), ".mat" },
			{ typeof(Shader), ".shader" },
		};
	}

	private static Dictionary<string, System.Type> postfix2Type;
	private static Dictionary<System.Type, string> Type2postfix;
	private Dictionary<string, AssetBundle> loadedAssetBundles;
	private Dictionary<string, System.WeakReference> openedAssets; 
	public T LoadFromAssetBundle<T>(string path) where T : Object 
	{
		System.Type type = typeof(T);
		string extName = Type2postfix[type];

		string fullPath = path + extName;

		bool flag = true;
		if (flag)
		{
			foreach (KeyValuePair<string, AssetBundle> kvp in loadedAssetBundles)
			{
				if (fullPath.StartsWith(kvp.Key))
				{
					if (openedAssets.ContainsKey(fullPath))
					{
						if (openedAssets[fullPath].IsAlive && openedAssets[fullPath].Target != null)
						{
							return openedAssets[fullPath].Target as T;
						}
						else
						{
							openedAssets.Remove(fullPath);
							Debug.Log("$$$ asset:" + fullPath + " is released.");
						}
					}

					string assetPath = ResourcesPathPrefix + fullPath;
					if (kvp.Value.Contains(assetPath))
					{
						TextAsset textAsset = kvp.Value.Load(assetPath, typeof(TextAsset)) as TextAsset;
						if (textAsset != null)
						{
							byte[] data = textAsset.bytes;

							using (MemoryStream ms = new MemoryStream())
							{
								ms.Write(data, 0, data.Length);
								ms.Position = 0;

								using (LZ4.LZ4Stream lz = new LZ4.LZ4Stream(ms, LZ4.LZ4StreamMode.Decompress, LZ4.LZ4StreamFlags.InteractiveRead, 1048576))
								using (BinaryReader br = new BinaryReader(lz))
								{
									int originalLength = br.ReadInt32();
									byte[] decData = br.ReadBytes(originalLength);
									data = decData;
								}
							}

							AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(data);
							T retObj = assetBundle.mainAsset as T;

							openedAssets[fullPath] = new System.WeakReference(assetBundle.mainAsset);
							assetBundle.Unload(false);

							return retObj;
						}
					}
				}
			}
		}

		return null;
	}

    public void PrepareAssetBundle()
    {
        foreach (KeyValuePair<string, string> kvp in paths)
        {
			TextAsset text = Resources.Load<TextAsset>(kvp.Value);
			if (text != null)
			{
                this.loadedAssetBundles[kvp.Key.Replace(ResourcesPathPrefix, string.Empty)] = AssetBundle.CreateFromMemoryImmediate(text.bytes);
			}
        }
    }

    public void UnloadCachedAssets()
    {
        foreach (var kvp in this.openedAssets)
        {
            if (kvp.Value.Target != null)
            {
                Resources.UnloadAsset(kvp.Value.Target as Object);
            }
        }

        this.openedAssets.Clear();
    }

    public void UnloadAssetBundle()
    {
        this.openedAssets.Clear();
        foreach (KeyValuePair<string, AssetBundle> kvp in loadedAssetBundles)
        {
            kvp.Value.Unload(true);
        }

        this.loadedAssetBundles.Clear();
    }

    public void Clear()
    {
        this.objCache.Clear();
        AssetLoader.Clear();
        this.UnloadAssetBundle();
        Resources.UnloadUnusedAssets();
    }

    Dictionary<string, System.WeakReference> objCache = new Dictionary<string, System.WeakReference>();
	Dictionary<string, string> paths;
    public T LoadObject<T>(string path) where T : UnityEngine.Object
    {
        T result = this.objCache.ContainsKey(path) ? this.objCache[path].Target as T : null;

        if (result == null)
        {

            result = AssetLoader.Load(path, typeof(T)) as T;
            if (result == null)
            {

                try
                {
                    result = Resources.Load<T>( path );
                }
                catch
                { }
            }

            if (result == null)
            {
                LogMgr.Log(string.Format("Load asset failed : {0}", path));
                return null;
            }

            this.objCache[path] = new System.WeakReference(result);
        }

        return result;
    }

    public UnityEngine.Object LoadObject(string path)
    {
        return LoadObject<UnityEngine.Object>(path);
    }

    public void DestroyObject(Object obj)
    {
        UnityEngine.Object.Destroy(obj);
    }

    public void InitLuaSystem()
    {
        if (LuaScriptMgr.Instance == null)
        {
            LuaInterface.LuaStatic.Load = this.LoadLuaFile;

            LuaScriptMgr luaMgr = new LuaScriptMgr();
            luaMgr.Start();

            RequireLua("initialize");
        }
    }

    public object RequireLua(string luaFilePath)
    {
        if (LuaScriptMgr.Instance == null)
        {
            InitLuaSystem();
        }

        byte[] buffer = LoadLuaFile(luaFilePath);

        object[] retObjs = null;

        try
        {
            retObjs = LuaScriptMgr.Instance.lua.DoString(buffer, luaFilePath);
        }
        catch (System.Exception e)
        {
            LogMgr.Log(string.Format("Fail to require lua : {0} | {1} : {2}", luaFilePath, e.Source, e.Message));
        }

        return ((retObjs != null) && (retObjs.Length > 0)) ?
            retObjs[0] : null;
    }

	#region Lua支持
	private byte[] LoadLuaFile(string luaPath)
	{
		string objPath = string.Format("LuaScript/{0}.lua", luaPath);
		TextAsset t = LoadObject<TextAsset>(objPath);

		return t.bytes;
	}
    #endregion


	public GameObject LoadAtlas(string atlasName)
	{
		return LoadObject<GameObject>("Atlas/" + atlasName);
	}

	public Texture2D LoadCardTexture(string textureName)
	{
		return LoadObject<Texture2D>("Card/CardIcon/" + textureName);
    }

    public Texture2D LoadCardTextureAlpha(string textureName)
    {
        return LoadObject<Texture2D>("Card/CardIcon/Alpha/" + textureName);
    }

	public Texture LoadHeroTexture(string textureName)
	{
		return LoadObject<Texture>("Hero/HeroIcon/" + textureName);
	}

	public AudioClip LoadBGM(string bgmName)
	{
		return LoadObject<AudioClip>("Audio/BGM/" + bgmName);
	}

	public AudioClip LoadSFX(string sfxName)
	{
		return LoadObject<AudioClip>("Audio/SFX/" + sfxName);
	}

	public AudioClip LoadCV( string cvName )
	{
		return LoadObject<AudioClip>( "Audio/CV/" + cvName );
	}

    List<ServerInfoData> serverList;
    public List<ServerInfoData> ServerList
    {
        get
        {
            return serverList ?? new List<ServerInfoData>(0);
        }
    }

    public IEnumerator PullServerList()
    {
        string res = null;
        using (var http = new HttpDownloader())
        {
            string strUrl = string.Empty;
#if UNITY_IPHONE || UNITY_EDITOR || UNITY_ANDROID
                strUrl = urls.getServerListURL();
#else
            strUrl = string.Empty;
#endif

            if (string.IsNullOrEmpty(strUrl))
            {
                yield break;
            }

            yield return Globals.Instance.StartCoroutine(http.Download(strUrl));

            if (!http.IsDone)
            {
                LogMgr.Log("Fail to load server list");
                yield break;
            }

            res = http.GetDataAsText();
        }

        try
        {
            List<ServerJson> jsonList = JsonReader.Deserialize<List<ServerJson>>(res);

            DebugComponent.ShowLog("serlist:" + res, false);

            serverList = new List<ServerInfoData>(jsonList.Count);
            foreach (var server in jsonList)
            {
                ServerInfoData info = new ServerInfoData();
                info.name.Value = server.serverName;
                info.playerNum.Value = server.serverPlayerNum;
                info.host.Value = server.serverHost;
                info.port.Value = server.serverPort;
                info.weight.Value = server.serverWeight;
                info.id.Value = server.serverId;

                serverList.Add(info);
            }

            serverList.Sort((ServerInfoData a, ServerInfoData b) =>
            {
                return b.weight.Value - a.weight.Value;
            });
        }
        catch (System.Exception e)
        {
            System.Exception ex = e;
            DebugComponent.ShowLog("Invalid server list. " + ex.Message, false);
            LogMgr.Log("Invalid server list. " + ex.Message);
        }
    }
}
