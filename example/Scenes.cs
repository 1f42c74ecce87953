/*
 * Builds the four scenes the game's scripts load by name and registers each builder with Engine,
 * which runs it whenever that scene is loaded. Each builder makes the scene's objects and sets the
 * scripts' public fields by hand, through the Canvas, Child and Box helpers. Fields of one known
 * type are also filled by reflection, with one child or prefab per field, named after that field.
 * Register has to run before the first Engine.Load, because loading a name that has no builder
 * throws. Play makes its vehicles and walkers as prefabs through Prefab, which picks each one's
 * script, tag and collider from the field's name.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part as host: the four scenes the scripts load by name, built and wired as the scene
/// files would, with what the scripts find or are wired to and no more.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Engine keeps one builder per name, so registering the same name again replaces the earlier
    /// builder.
    /// </summary>
    public static void Register()
    {
        Engine.Register("splash", Splash);
        Engine.Register("mode", Mode);
        Engine.Register("loading", Loading);
        Engine.Register("play", Play);
    }

    static void Splash()
    {
        // Made first, so that the ads are requested before anything shows the banner.
        new GameObject("forAdd", typeof(GoogleMobileAdsDemoScript));
        // Every public AudioSource field of BGSound gets its own child object named after the
        // field. A field added to BGSound is therefore wired with no change here.
        BGSound sound = new GameObject("forSound").AddComponent<BGSound>();
        foreach (FieldInfo field in typeof(BGSound).GetFields())
            if (field.FieldType == typeof(AudioSource))
                field.SetValue(sound, Child<AudioSource>(sound.gameObject, field.Name));

        Canvas main = Canvas("main"), option = Canvas("option");
        // BGScale only gets the canvas's RectTransform to size itself against. BTScale gets that
        // too, plus its fixed real size of 1032 by 600.
        Child<RawImage>(main.gameObject, "background", typeof(BGScale)).GetComponent<BGScale>().parentsize = (RectTransform)main.transform;
        BTScale button = Child<Button>(main.gameObject, "button", typeof(BTScale)).GetComponent<BTScale>();
        button.parentsize = (RectTransform)main.transform;
        button.realwidth = 1032;
        button.realheight = 600;

        splas menu = new GameObject("menu").AddComponent<splas>();
        menu.main = main;
        menu.option = option;
        // The textures are named so that Program's screen listing prints on or off for each option
        // image.
        menu.on = new Texture { name = "on" };
        menu.off = new Texture { name = "off" };
        menu.M_on_img = Child<RawImage>(option.gameObject, "M_on_img");
        menu.S_on_img = Child<RawImage>(option.gameObject, "S_on_img");
        menu.m_on = Child<RawImage>(option.gameObject, "m_on");
        menu.s_on = Child<RawImage>(option.gameObject, "s_on");
        // m_on and s_on start showing on. M_on_img and S_on_img have no texture, so while enabled
        // they print as shown.
        menu.m_on.texture = menu.s_on.texture = menu.on;
    }

    static void Mode()
    {
        Canvas canvas = Canvas("levels");
        chooselevel levels = new GameObject("chooselevel").AddComponent<chooselevel>();
        levels.coin = Child<Text>(canvas.gameObject, "coin");
        // lock1 holds the images named lock2 to lock4 in that order, so index 0 is lock2.
        levels.lock1 = new[] { Child<RawImage>(canvas.gameObject, "lock2"), Child<RawImage>(canvas.gameObject, "lock3"), Child<RawImage>(canvas.gameObject, "lock4") };
    }

    static void Loading()
    {
        Canvas canvas = Canvas("loading");
        new GameObject("loadings").AddComponent<loadings>().scr = Child<Scrollbar>(canvas.gameObject, "scrollbar");
    }

    static void Play()
    {
        // The first camera looks straight down on every lane of mode 1; the second is at the mode 2
        // view.
        var first = new GameObject("Main Camera", typeof(Camera), typeof(drive), typeof(timer), typeof(cam)) { tag = "MainCamera" };
        first.transform.position = new Vector3(28, 67.8f, 168);
        first.transform.rotation = Quaternion.Euler(90, 0, 0);
        var second = new GameObject("Camera2", typeof(Camera)) { tag = "MainCamera" };
        second.transform.position = new Vector3(-8.93f, 52.24f, 148.41f);
        second.transform.rotation = Quaternion.Euler(40, 270, 0);
        // cam holds both cameras; cam1 is the one on its own object.
        first.GetComponent<cam>().cam1 = first.GetComponent<Camera>();
        first.GetComponent<cam>().cam2 = second.GetComponent<Camera>();

        drive round = first.GetComponent<drive>();
        // Each canvas is a separate root object. Each Text and Button field is made as a child of
        // the canvas it appears on, so the screen listing shows it under that canvas.
        round.main = Canvas("main");
        round.pause = Canvas("pause");
        round.Gameover = Canvas("Gameover");
        round.killman = Canvas("killman");
        round.aaa = Child<Text>(round.main.gameObject, "aaa");
        // timer sits on the same object as drive and takes its time text from drive's main canvas.
        first.GetComponent<timer>().time = Child<Text>(round.main.gameObject, "time");
        round.yourscore = Child<Text>(round.Gameover.gameObject, "yourscore");
        round.highscore = Child<Text>(round.Gameover.gameObject, "highscore");
        round.ads = Child<Button>(round.Gameover.gameObject, "ads");
        round.manyourscore = Child<Text>(round.killman.gameObject, "manyourscore");
        round.manhighscore = Child<Text>(round.killman.gameObject, "manhighscore");
        round.ads2 = Child<Button>(round.killman.gameObject, "ads2");

        // The crossings of modes 1 to 4, and the barrier cubes, open and away from the lanes.
        Box(new GameObject("box2") { tag = "box2" }, new Vector3(33.5f, 47.8f, 172.6f), new Vector3(5, 3, 5)).isTrigger = true;
        Box(new GameObject("box1") { tag = "box1" }, new Vector3(-14.35f, 47.8f, 148.6f), new Vector3(5, 3, 5)).isTrigger = true;
        Box(new GameObject("box3") { tag = "box3" }, new Vector3(9.6f, 47.8f, 163), new Vector3(5, 3, 5)).isTrigger = true;
        Box(new GameObject("box4") { tag = "box4" }, new Vector3(-14.4f, 47.8f, 163), new Vector3(5, 3, 5)).isTrigger = true;
        Box(new GameObject("Cube"), new Vector3(0, 30, 0), new Vector3(1, 1, 1)).isTrigger = true;
        Box(new GameObject("Cube6"), new Vector3(0, 30, 10), new Vector3(1, 1, 1)).isTrigger = true;
        new GameObject("wheel", typeof(WheelHandle));
        new GameObject("wheel180", typeof(WheelHandle180));

        // One prefab for each GameObject field of drive: vehicles are named after their script.
        foreach (FieldInfo field in typeof(drive).GetFields())
            if (field.FieldType == typeof(GameObject))
                field.SetValue(round, Prefab(field.Name));
    }

    // The script, the tag it looks for, a body and a box small enough that spawn points 1.5 apart
    // in one lane don't overlap, and its smoke; walkers also walk, with their clip playing.
    static GameObject Prefab(string field)
    {
        // Walker fields are matched by name. Any other field is taken as a vehicle: its class has
        // the field's name in the game's assembly, and its tag comes from VehicleTag. For example,
        // mode3_90 gives class mode3_90 and tag m3car90.
        var (script, walk, tag) = field switch
        {
            "mode1_man" => (typeof(mode1man), typeof(WanderMale1), "mode1man"),
            "mode1_girl" => (typeof(mode1girl), typeof(Wandergirl1), "mode1girl"),
            "man" => (typeof(malegenerate), typeof(WanderMale), "man"),
            "mode4_man" => (typeof(mode4man), typeof(WanderMale_90), "mode4man"),
            "mode4_girl" => (typeof(mode4girl), typeof(Wandergirl2), "mode4girl"),
            _ => (Type.GetType(field + ", Assembly-CSharp"), null, VehicleTag(field))
        };
        // The object is made through Engine.Prefab, so the template itself never takes part in the
        // scene; only clones of it do.
        GameObject prefab = Engine.Prefab(field, typeof(Rigidbody), typeof(BoxCollider), typeof(ParticleSystem), script);
        prefab.tag = tag;
        // Vehicles get a 0.8 by 0.8 by 1.2 box and walkers a 0.5 by 1 by 0.5 box. Both are under
        // the 1.5 spacing of spawn points.
        prefab.GetComponent<BoxCollider>().size = walk == null ? new Vector3(0.8f, 0.8f, 1.2f) : new Vector3(0.5f, 1, 0.5f);
        if (walk != null)
        {
            // Engine.Clone copies every component except the Transform, so each spawned walker
            // gets its own Animation and walk script.
            prefab.AddComponent<Animation>().Play("Take 001");
            prefab.AddComponent(walk);
        }
        // The fields are read from the script type but set on the first MonoBehaviour found on the
        // prefab. The script is added in Engine.Prefab, before the Animation and walk script added
        // above.
        MonoBehaviour behaviour = prefab.GetComponent<MonoBehaviour>();
        // Each public Rigidbody or ParticleSystem field of the script points at the prefab's own
        // component. Engine.Clone later repoints such fields at the matching component of each
        // clone.
        foreach (FieldInfo part in script.GetFields())
            if (part.FieldType == typeof(Rigidbody))
                part.SetValue(behaviour, prefab.GetComponent<Rigidbody>());
            else if (part.FieldType == typeof(ParticleSystem))
                part.SetValue(behaviour, prefab.GetComponent<ParticleSystem>());
        return prefab;
    }

    /// <summary>
    /// Maps each vehicle field to its tag. Any name not listed, including a misspelt one, falls
    /// through to m4car2180.
    /// </summary>
    static string VehicleTag(string vehicle)
    {
        switch (vehicle)
        {
            case "mode1_0": return "Enemy1";
            case "mode1_01": return "Enemy2";
            case "mode1_180": return "forward1";
            case "mode1_90": return "left1";
            case "mode1_90minus": return "right1";
            case "mode2_0": return "toontruck0";
            case "mode2_01": return "toontruck20";
            case "mode2_180": return "toontruck180";
            case "mode2_90": return "toontruck90";
            case "mode2_90minus": return "cartoon-90";
            case "mode3_0": return "m3bus";
            case "mode3_90": return "m3car90";
            case "mode3_90minus": return "m3car-90";
            case "mode3_180": return "m3car180";
            case "mode3_180_01": return "m3car2180";
            case "mode4_0": return "m4car0";
            case "mode4_90": return "m4car90";
            case "mode4_90minus": return "m4bus";
            case "mode4_180": return "m4car180";
            default: return "m4car2180";
        }
    }

    /// <summary>
    /// Makes a root canvas whose size is the screen width and height given by Camera.
    /// </summary>
    static Canvas Canvas(string name)
    {
        var canvas = new GameObject(name, typeof(RectTransform), typeof(Canvas));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Camera.ScreenWidth, Camera.ScreenHeight);
        return canvas.GetComponent<Canvas>();
    }

    /// <summary>
    /// Every UI part gets a RectTransform besides T and any extra components, and is then parented.
    /// Because these calls run inside a scene builder, all of them wake together once the builder
    /// returns.
    /// </summary>
    static T Child<T>(GameObject parent, string name, params Type[] more) where T : Component
    {
        var go = new GameObject(name, typeof(RectTransform), typeof(T));
        foreach (Type t in more)
            go.AddComponent(t);
        go.transform.SetParent(parent.transform);
        return go.GetComponent<T>();
    }

    /// <summary>
    /// Returns the collider rather than the object, so callers can set isTrigger in the same
    /// statement.
    /// </summary>
    static BoxCollider Box(GameObject go, Vector3 position, Vector3 size)
    {
        go.transform.position = position;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        return box;
    }
}
