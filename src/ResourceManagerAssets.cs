using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the game's art by bundle name (textures, models, sounds, level scenes) and counts who holds each bundle:
/// every loaded bundle is referenced through a RefCounter on the object that uses it, and unloaded when the last goes.
/// </summary>
public partial class ResourceManager
{
    public enum ResType
    {
        eTexture,
        eModel,
        eSFX,
    }

    /// <summary>
    /// Key of both tables. The same name under two ResTypes is counted and cached separately. Being
    /// a struct, it compares by its two fields.
    /// </summary>
    public struct BundleKey
    {
        public string name;
        public ResType type;

        public BundleKey(string _name, ResType _type)
        {
            name = _name;
            type = _type;
        }
    }

    // the model of a team's base (card 0), which has no row in the model table
    private const string BaseModel = "GAM_Base01";

    /// <summary>
    /// Holders per bundle. An entry exists only while its count is at least 1.
    /// </summary>
    private static readonly Dictionary<BundleKey, int> m_RefCount = new Dictionary<BundleKey, int>();
    /// <summary>
    /// Assets loaded through Load. An entry leaves together with the last reference.
    /// </summary>
    private static readonly Dictionary<BundleKey, Object> m_Loaded = new Dictionary<BundleKey, Object>();

    public static void RefIncrease(string name, ResType type)
    {
        BundleKey key = new BundleKey(name, type);
        int count;
        // A missing key leaves count at 0, so the first reference stores 1.
        m_RefCount.TryGetValue(key, out count);
        m_RefCount[key] = count + 1;
    }

    public static void RefDecrease(string name, ResType type)
    {
        BundleKey key = new BundleKey(name, type);
        int count;
        // A decrease with no count only warns, so the count never goes below 1 or turns negative.
        if (!m_RefCount.TryGetValue(key, out count))
        {
            LogManager.Log_Warn("RefDecrease of a bundle never loaded: " + name);
            return;
        }
        if (count > 1)
        {
            m_RefCount[key] = count - 1;
            return;
        }
        // On the last holder, the count and the cached asset are dropped together. A later Load
        // reads from Resources again.
        m_RefCount.Remove(key);
        Object asset;
        if (m_Loaded.TryGetValue(key, out asset))
        {
            m_Loaded.Remove(key);
            // Resources.UnloadAsset does not accept GameObjects, so prefabs only leave the cache.
            if (!(asset is GameObject))
            {
                Resources.UnloadAsset(asset);
            }
        }
    }

    /// <summary>
    /// Load takes no reference; each caller adds its own after loading. On failure it logs and
    /// returns null, and the cache is left unchanged.
    /// </summary>
    private static Object Load(string name, ResType type, System.Type assetType)
    {
        BundleKey key = new BundleKey(name, type);
        Object asset;
        // Unity's == null is also true for a destroyed or unloaded object, so such a cache entry
        // is loaded again.
        if (!m_Loaded.TryGetValue(key, out asset) || asset == null)
        {
            asset = Resources.Load(name, assetType);
            if (asset == null)
            {
                LogManager.Log_Error("ResourceManager: no " + type + " " + name);
                return null;
            }
            m_Loaded[key] = asset;
        }
        return asset;
    }

    public static void LoadTexture(NGUITexture texture, string name)
    {
        LoadTexture(texture, name, false);
    }

    public static void LoadTexture(NGUITexture texture, string name, bool makePixelPerfect)
    {
        // A null texture or empty name does nothing and takes no reference.
        if (texture == null || string.IsNullOrEmpty(name))
        {
            return;
        }
        texture.mainTexture = Load(name, ResType.eTexture, typeof(Texture)) as Texture;
        texture.AddRef(name, ResType.eTexture);
        if (makePixelPerfect)
        {
            texture.MakePixelPerfect();
        }
    }

    // an instance of the model bundle, under parent
    private static Transform LoadModel(string name, Component owner, Transform parent)
    {
        // Every call makes a new instance named after the bundle. The reference is counted against
        // owner, not against the instance.
        GameObject prefab = Load(name, ResType.eModel, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            return null;
        }
        GameObject model = Object.Instantiate(prefab) as GameObject;
        model.name = name;
        owner.AddRef(name, ResType.eModel);
        // Without a parent, the instance stays at the scene root in the prefab's own placement.
        if (parent != null)
        {
            model.transform.parent = parent;
            model.transform.localPosition = Vector3.zero;
            model.transform.localRotation = Quaternion.identity;
        }
        return model.transform;
    }

    private static string ModelBundle(int modelID)
    {
        // Model 0 is the team base, which has no ModelData row. Every other id must have one.
        if (modelID == 0)
        {
            return BaseModel;
        }
        return DataManager.Instance.ModelData[modelID].BundleName;
    }

    public static void LoadModel(string name, Transform parent)
    {
        // The parent is also the owner of the bundle reference.
        LoadModel(name, parent, parent);
    }

    // a model shown in the menus (card info, lobby)
    public static void LoadModelInMain(int modelID, ModelUI holder)
    {
        Transform model = LoadModel(ModelBundle(modelID), holder, null);
        if (model != null)
        {
            // the model's animation group, as its art carries it (the blank model has none)
            if (DataManager.Instance.ModelData.ContainsKey(modelID) && model.FindChild(DataManager.Instance.ModelData[modelID].PublicGroup) == null)
            {
                // An empty child named after the group is added when the art lacks one, so the
                // model always carries that child before InitModel. Model 0 is skipped by the
                // ContainsKey check.
                new GameObject(DataManager.Instance.ModelData[modelID].PublicGroup).transform.parent = model;
            }
            holder.InitModel(model);
        }
    }

    /// <summary>
    /// Loads a level scene (the 3D art of a UI scene); additive keeps the UI scene that asked for it.
    /// </summary>
    public static IEnumerator LoadLevel(string name, bool additive)
    {
        if (additive)
        {
            Application.LoadLevelAdditive(name);
        }
        else
        {
            Application.LoadLevel(name);
        }
        // the engine builds the level at the end of this frame
        yield return null;
    }

    /// <summary>
    /// Makes one hidden instance of every effect prefab in use, so the first real play does not stall the battle.
    /// </summary>
    public static IEnumerator WarmUpFX()
    {
        // One prefab per frame spreads the instancing cost. Each copy is inactive and goes when
        // Destroy takes effect after the frame.
        foreach (Transform prefab in VFXManager.Instance.Prefabs())
        {
            Transform fx = Object.Instantiate(prefab) as Transform;
            fx.gameObject.SetActive(false);
            Object.Destroy(fx.gameObject);
            yield return null;
        }
    }
}
