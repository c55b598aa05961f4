/*
 * Resolves resource paths to assets stored in asset bundle files under
 * GameVersionSystem.ASSETBUNDLE_ROOT_PATH, picking a loader from the path prefix and the requested
 * type. Config data and Lua scripts each come from one shared bundle, opened on first use and kept
 * in a static field until Clear unloads it. Textures, materials and GameObjects open a bundle on
 * every call and unload it right after taking its main asset. Each failed load logs a warning and
 * returns null.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class AssetLoader
{
    public const string ATLAS_CONFIG_DATA = "cd";
    public const string ATLAS_UIPREFAB = "up";
    public const string ATLAS_TEXTURE = "tx";
    public const string ATLAS_LUASCRIPT = "ls";
    public const string CSHARP_DLL = "Assembly-CSharp.dll";

    /// <summary>
    /// When false, Load returns null for every request.
    /// </summary>
    static bool LOAD_FROM_ASSETBUNDLE = true;

    public static readonly HashSet<string> DLL = new HashSet<string>
                                               {
                                                   "protobuf-net.dll",
                                                   "tcgData-proto-ConfigSerializer0.dll",
                                                   "tcgData-proto-ConfigStruct.dll",
                                                   "teltaRix.dll"
                                               };

	public static Object Load(string path, System.Type type)
	{
		if (LOAD_FROM_ASSETBUNDLE)
		{
			// This is tested before the type checks. A request such as ("ClientProto/card",
			// TextAsset) reads entry "card" from the config bundle.
			if (path.StartsWith("ClientProto/") && type.IsAssignableFrom(typeof(TextAsset)))
			{
				return LoadConfigData(path.Substring("ClientProto/".Length));
			}
			
			// The second test is needed because
			// typeof(Texture2D).IsAssignableFrom(typeof(Texture)) is false. A request for Object
			// or Texture already passes the first test.
			if (type.IsAssignableFrom(typeof(Texture)) || type.IsAssignableFrom(typeof(Texture2D)))
			{
				return LoadABAsset<Texture>(path);
			}
            else if(type.IsAssignableFrom(typeof(Material)))
            {
                return LoadABAsset<Material>(path);
            }
			
			if (path.StartsWith("LuaScript/") && type.IsAssignableFrom(typeof(TextAsset)))
			{
				return LoadLuaScript(path.Substring("LuaScript/".Length));
			}

            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                return LoadABAsset<GameObject>(path);
            }
		}
		
		return null;
	}

    /// <summary>
    /// Unload(false) keeps assets already taken from the bundles alive. Nulling the fields makes
    /// the next config or Lua request read the file again.
    /// </summary>
    public static void Clear()
    {
        if (persistentConfigDataAssetBundle != null) persistentConfigDataAssetBundle.Unload(false);
        if (persistentLuaScriptAssetBundle != null) persistentLuaScriptAssetBundle.Unload(false);
        if (persistentUIPrefabAssetBundle != null) persistentUIPrefabAssetBundle.Unload(false);
        persistentConfigDataAssetBundle = null;
        persistentLuaScriptAssetBundle = null;
        persistentUIPrefabAssetBundle = null;
    }

    private static AssetBundle persistentConfigDataAssetBundle;

    private static AssetBundle persistentLuaScriptAssetBundle;

    private static AssetBundle persistentUIPrefabAssetBundle;

	private static T LoadABAsset<T>(string ABAssetPath)
	{
		// The file read is root/tx/<path>.x for textures, materials and GameObjects alike.
		string cacheFile = Path.Combine(GameVersionSystem.ASSETBUNDLE_ROOT_PATH, Path.Combine(ATLAS_TEXTURE, ABAssetPath + ".x"));
		if (File.Exists(cacheFile))
		{
			var cache = File.ReadAllBytes(cacheFile);
			var assetBundle = AssetBundle.CreateFromMemoryImmediate(cache);
			
			if (assetBundle != null)
			{
				object result = assetBundle.mainAsset;
				// Unloading right after reading mainAsset frees the bundle but keeps the asset.
				// The cast throws if the main asset is not a T.
				assetBundle.Unload(false);
				
				return (T)result;
			}                        
		}
		
		LogMgr.Log(string.Format("Load ABAsset file failed! : {0}", ABAssetPath), LogType.Warning);
		return default(T);
	}
	
	private static TextAsset LoadConfigData(string configPath)
	{
		if (persistentConfigDataAssetBundle == null)
		{
			string cacheFile = Path.Combine(GameVersionSystem.ASSETBUNDLE_ROOT_PATH, ATLAS_CONFIG_DATA) + ".x";
			// If the file is missing, the field stays null, so every later call checks the disk
			// again and logs a warning.
			if (File.Exists(cacheFile))
			{
				var cache = File.ReadAllBytes(cacheFile);
				persistentConfigDataAssetBundle = AssetBundle.CreateFromMemoryImmediate(cache);
			}
		}
		
		if (persistentConfigDataAssetBundle != null)
		{
            return persistentConfigDataAssetBundle.Load(configPath) as TextAsset;
		}
		
		LogMgr.Log(string.Format("Load config data file failed! : {0}", configPath), LogType.Warning);
		return null;
	}
	
	private static TextAsset LoadLuaScript(string luaPath)
	{
		if (persistentLuaScriptAssetBundle == null)
		{
			string cacheFile = Path.Combine(GameVersionSystem.ASSETBUNDLE_ROOT_PATH, ATLAS_LUASCRIPT) + ".x";
			if (File.Exists(cacheFile))
			{
				var cache = File.ReadAllBytes(cacheFile);
				persistentLuaScriptAssetBundle = AssetBundle.CreateFromMemoryImmediate(cache);
			}
		}
		
		if (persistentLuaScriptAssetBundle != null)
		{
			return persistentLuaScriptAssetBundle.Load(luaPath) as TextAsset;
		}
		
		LogMgr.Log(string.Format("Load lua script file failed! : {0}", luaPath), LogType.Warning);
		return null;
	}
}
