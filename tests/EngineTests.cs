using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in static state, as Unity does: tests that run frames must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
    static void Frames(int n, float dt)
    {
        for (int i = 0; i < n; i++) Engine.Step(dt);
    }

    [Fact]
    public void DontDestroyKeepsItsObjectAcrossASceneLoad()
    {
        Application.LoadLevel("Start");
        Assert.Equal("Start", Application.loadedLevelName);
        GameObject managers = PrefabManager.Instance.gameObject;                        // Awake ran when the scene was built
        Assert.Equal("PrefabManager", managers.name);
        Assert.NotNull(managers.GetComponent<DontDestroy>());
        Assert.Equal("CardItem", PrefabManager.Instance.CardPrefab.name);              // serialized fields wired from the scene table
        GameObject plain = new GameObject("plain");
        GameObject kept = new GameObject("kept");
        kept.AddComponent<DontDestroy>();

        Application.LoadLevel("Menu_Login");
        Engine.Step(0.25f);

        Assert.True(plain == null);
        Assert.True(kept);
        Assert.True(managers);
        Assert.Same(managers, PrefabManager.Instance.gameObject);
        Assert.Equal("Menu_Login", Application.loadedLevelName);
        Object.Destroy(kept);
        Engine.Step(0.25f);
        Assert.True(kept == null);
    }

    [Fact]
    public void AutoRotateTurnsItsTransformOverFrames()
    {
        GameObject go = new GameObject("spinner");
        AutoRotate rotate = go.AddComponent<AutoRotate>();
        typeof(AutoRotate).GetField("m_RotateSpeed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(rotate, new Vector3(0f, 90f, 0f));

        Frames(4, 0.25f);   // Start (which caches the transform) runs before the first Update

        Vector3 facing = go.transform.rotation * Vector3.forward;
        Assert.Equal(1f, facing.x, 3);
        Assert.Equal(0f, facing.z, 3);
        Assert.Equal(90f, go.transform.rotation.eulerAngles.y, 2);
        Object.Destroy(go);
        Engine.Step(0f);
    }

    [Fact]
    public void FindTransformFindsANestedChild()
    {
        Transform root = new GameObject("Root").transform;
        Transform a = new GameObject("A").transform;
        Transform b = new GameObject("B").transform;
        Transform deep = new GameObject("Deep").transform;
        a.parent = root;
        b.parent = root;
        deep.parent = b;

        Assert.Same(deep, root.FindTransformByName("Deep"));
        Assert.Same(deep, root.FindInChild("B/Deep"));
        Assert.Null(root.FindInChild("A/Deep"));
        Assert.Equal("/Root/B/Deep", deep.GetFullName());
        Object.Destroy(root.gameObject);
        Engine.Step(0f);
    }

    [Fact]
    public void ConstantHFOVCameraAwakesWhenItsObjectIsActivatedAndDisablesItself()
    {
        GameObject go = new GameObject("camera");
        go.SetActive(false);
        Camera cam = go.AddComponent<Camera>();
        ConstantHFOVCamera hfov = go.AddComponent<ConstantHFOVCamera>();
        Assert.Equal(60f, cam.fieldOfView);          // no Awake while the object is inactive

        go.SetActive(true);                          // Awake finds the camera, sets its field of view, turns itself off

        Assert.Equal(20f / Screen.width * Screen.height, cam.fieldOfView, 3);
        Assert.False(hfov.enabled);
        Object.Destroy(go);
        Engine.Step(0f);
    }

    [Fact]
    public void TunnelMessagesOpenTheDoorInACoroutineAndSwitchObjects()
    {
        // CS_MainGameUnity broadcasts OnNewWaveStart/OnNewWaveEnd to the tunnel's scripts.
        GameObject tunnel = new GameObject("Tunnel");
        GameObject doorObj = new GameObject("Door");
        doorObj.transform.parent = tunnel.transform;
        SO_Door door = doorObj.AddComponent<SO_Door>();
        door.speed = new Vector3(0f, 45f, 0f);
        door.duration = 0.9f;
        SO_DisableObj switcher = tunnel.AddComponent<SO_DisableObj>();
        switcher.obj = new GameObject("Gate");
        switcher.startState = false;
        switcher.endState = true;

        Engine.Step(0.25f);
        tunnel.BroadcastMessage("OnNewWaveStart", SendMessageOptions.DontRequireReceiver);
        Assert.False(switcher.obj.activeSelf);
        Frames(8, 0.25f);   // the coroutine turns the door by 45 * 0.25 a frame while its 0.9 s last (4 turns), then ends

        Assert.Equal(45f, doorObj.transform.localRotation.eulerAngles.y, 1);
        tunnel.BroadcastMessage("OnNewWaveEnd", SendMessageOptions.DontRequireReceiver);
        Assert.True(switcher.obj.activeSelf);
        Object.Destroy(tunnel);
        Object.Destroy(switcher.obj);
        Engine.Step(0f);
    }

    [Fact]
    public void BulletCloneFliesHitsSpawnsItsImpactAndIsDestroyedAtTheEndOfTheFrame()
    {
        GameObject prefab = new GameObject("Bullet");
        Bullet original = prefab.AddComponent<Bullet>();
        Transform impact = new GameObject("Impact").transform;
        impact.parent = prefab.transform;
        FieldInfo vfx = typeof(Bullet).GetField("m_ImpactVFX", BindingFlags.NonPublic | BindingFlags.Instance);
        vfx.SetValue(original, impact);

        GameObject clone = (GameObject)Object.Instantiate(prefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
        Bullet bullet = clone.GetComponent<Bullet>();
        Transform cloneImpact = (Transform)vfx.GetValue(bullet);
        Assert.Equal("Bullet(Clone)", clone.name);
        Assert.NotSame(impact, cloneImpact);
        Assert.Same(clone.transform, cloneImpact.parent);   // the reference inside the tree points at the copy

        bullet.FlyTo(new Vector3(10f, 0f, 0f), 1f);
        Frames(2, 0.25f);
        Assert.Equal(5f, clone.transform.position.x, 3);
        Frames(3, 0.25f);                                    // hits: impact copied at the target, bullet destroyed after the frame

        Assert.True(clone == null);
        Assert.True(prefab);
        GameObject spawned = GameObject.Find("Impact(Clone)");
        Assert.Equal(10f, spawned.transform.position.x, 3);
        Object.Destroy(prefab);
        Object.Destroy(spawned);
        Engine.Step(0f);
    }
}
