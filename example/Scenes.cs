/*
 * Builds each scene's objects in code so that Engine.Load gives the scripts what a scene would
 * hold. Register gives Engine a builder for each scene name. When a scene loads, its builder runs
 * after the previous objects are destroyed: it creates a tagged main camera, the scene's script
 * components and the objects those scripts look up, then fills the scripts' public fields and
 * lists with them. Make, Item, Tap and Hidden are the shared builders. Item adds a tag and a
 * square BoxCollider for Engine's drags and trigger checks, Tap gives a Button whose onClick calls
 * one script method, and In makes a child follow its parent's active state. Categories builds the
 * button-and-panel shape shared by Scene3 and Scene4.
 */
using System;
using System.Collections.Generic;
using brilarix;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What Unity would load from each scene file, and no more: the objects that the scene's scripts
/// find by name, hold in a field or compare by tag, with the components those scripts read and
/// buttons wired as the inspector would. Sprites and clips are blank placeholders.
/// </summary>
public static class Scenes
{
    public const string RateUrl = "https://play.google.com/store/apps/details?id=com.example.kidsgame";
    public const string MoreUrl = "https://play.google.com/store/apps/details?id=com.example.developer";
    // Scene3 fills these by slot; Scene4 shows the same slots.
    static readonly string[] makeup = { "blushL", "blushR", "eyeL", "eyeR", "earrings", "lips", "necklace" };

    public static void Register()
    {
        // Engine keeps one builder per name, and a later Register with the same name replaces it.
        // A name with no builder makes Engine.Load log an error and leave the current scene as it
        // is.
        Engine.Register("HomeScene", Home);
        // LoadingScene's Start asks for "Scene" plus the static SceneNumber. This scene therefore
        // lasts only until the end of the first frame after it loads, when Engine.Frame builds the
        // numbered scene.
        Engine.Register("LoadingScene", () =>
        {
            MainCamera(0, 0, false);
            Make("LoadingScene", 0, 0, typeof(LoadingScene));
        });
        Engine.Register("Scene1", Care);
        Engine.Register("Scene2", Bath);
        Engine.Register("Scene3", Makeup);
        Engine.Register("Scene4", DressUp);
    }

    /// <summary>
    /// The constructor adds the Transform first and these parts follow in the order given, so
    /// GetComponent&lt;T&gt; finds the first part of that type. Every object starts at z 0.
    /// </summary>
    static GameObject Make(string name, float x, float y, params Type[] parts)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        foreach (var part in parts)
            go.AddComponent(part);
        return go;
    }

    static GameObject In(this GameObject child, GameObject parent)
    {
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject Inactive(this GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static T Off<T>(this T part) where T : Behaviour
    {
        part.enabled = false;
        return part;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// Camera.main looks for the MainCamera tag, and Drag turns the pointer into world points
    /// through that camera. When back is set, a BackButton whose goToScene is HomeScene is added.
    /// </summary>
    static void MainCamera(float x, float y, bool back)
    {
        var camera = Make("Main Camera", x, y, typeof(Camera));
        camera.tag = "MainCamera";
        if (back)
            camera.AddComponent<BackButton>().goToScene = "HomeScene";
    }

    static void All(Type part, params string[] names)
    {
        foreach (var name in names)
            Make(name, 0, 0, part);
    }

    /// <summary>
    /// Disables the renderer instead of the object, so the object stays active and GameObject.Find,
    /// which skips inactive objects, still finds it.
    /// </summary>
    static GameObject Hidden(string name) => Make(name, 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().Off().gameObject;

    // A UI button wired to the one script method it calls.
    static GameObject Tap(string name, UnityAction onClick, bool enabled = true)
    {
        var go = Make(name, 0, 0, typeof(Image));
        go.GetComponent<Image>().sprite = Art(name);
        var button = go.AddComponent<Button>();
        // A disabled button makes Engine.Click return false and call nothing until a script
        // enables it. The sprite takes the object's name, so show reports which button it is.
        button.enabled = enabled;
        button.onClick.AddListener(onClick);
        return go;
    }

    // A draggable item or a target spot: a sprite with a square box collider.
    static GameObject Item(string name, float x, float y, float size, string tag, params Type[] parts)
    {
        var go = Make(name, x, y, parts);
        go.tag = tag;
        go.AddComponent<SpriteRenderer>();
        // Engine.Triggers and Engine.Drag read this box. Two items touch when their centres are
        // closer than the sum of their half sizes on both x and y, so two 0.2 spots must be under
        // 0.2 apart on each axis.
        go.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
        return go;
    }

    static void Home()
    {
        MainCamera(0, 0, false);
        Make("b.g16 (1)", 0, 0, typeof(SpriteRenderer));
        All(typeof(ParticleSystem), "playbtnpart", "rateUspart", "funpart");
        var home = Make("HomeScene", 0, 0, typeof(HomeScene)).GetComponent<HomeScene>();
        var play = Tap("plybtn", home.plybtn);
        play.AddComponent<Animator>();
        home.btn = play.GetComponent<Button>();
        var exit = Make("Canvas", 0, 0, typeof(AudioSource), typeof(ExitPopUp)).GetComponent<ExitPopUp>();
        exit.playOfMainPage = play;
        exit.rateOfMainPage = Tap("rateUs", home.rateUs);
        exit.moreFunOfMainPage = Tap("moreFun", home.moreFun);
        exit.ExitPopBg = Make("ExitPopBg", 0, 0, typeof(Image));
        Tap("yesbtn", exit.YesButton).In(exit.ExitPopBg);
        Tap("nobtn", exit.NoButton).In(exit.ExitPopBg);
        Tap("ratebtn", exit.rateButton).In(exit.ExitPopBg);
        Tap("morebtn", exit.moreFunButton).In(exit.ExitPopBg);
        exit.buttonAudioSource = exit.GetComponent<AudioSource>();
        exit.buttonClickSound = new AudioClip { name = "click" };
        exit.RateUs_Android = exit.RateUs_iOS = RateUrl;
        exit.MoreFun_Android = exit.MoreFun_iOS = MoreUrl;
        exit.arrayOfColors = new[] { new Color(1, .6f, .6f, 1), new Color(1, .8f, .5f, 1), new Color(1, 1, .6f, 1),
            new Color(.6f, 1, .6f, 1), new Color(.6f, .9f, 1, 1), new Color(.7f, .7f, 1, 1), new Color(1, .7f, 1, 1) };
    }

    static void Care()
    {
        MainCamera(3, 1, true);
        // boy3 holds Scene1 and a 2 by 2 box at the origin. An item with a 0.6 box touches it once
        // within 1.3 on both axes (1 plus 0.3).
        var boy = Item("boy3", 0, 0, 2, "Untagged", typeof(Scene1));
        var scene = boy.GetComponent<Scene1>();
        scene.girlobj1 = Make("girlobj1", 0, 0, typeof(SpriteRenderer));
        scene.girlobj2 = Make("girlobj2", 0, 0, typeof(SpriteRenderer)).Inactive();
        Hidden("cut1");
        Hidden("cut2").AddComponent<Animator>().Off();
        Hidden("hand");
        Make("Scroll View", 0, -3, typeof(Image));
        Make("nxtbtn", 500, 0, typeof(Image));
        Make("cap", 0, 0, typeof(Animator)).GetComponent<Animator>().Off();
        All(typeof(ParticleSystem), "part0", "part1", "part2", "bandpart", "iodinepart");
        All(typeof(AudioSource), "callout", "sparksound");
        for (int i = 0; i < 3; i++)
        {
            // Each pass makes its own copy, so btn0 to btn2 call btn_obj(0) to btn_obj(2).
            // Capturing i would make every button call btn_obj(3). Only btn0 starts enabled.
            int n = i;
            scene.listofbtn.Add(Tap("btn" + i, () => scene.btn_obj(n), i == 0));
        }
        // listofthing keeps the order band0, band1, band2. band0 can be dragged at once. band1 is
        // a disabled button wired to iodine_btn. band2's box is off, so Engine.Drag refuses it
        // until a script turns the box on.
        scene.listofthing.Add(Item("band0", 5, -2, .6f, "band", typeof(Drag)));
        var band1 = Tap("band1", scene.iodine_btn, false);
        band1.transform.position = new Vector3(6, -2, 0);
        scene.listofthing.Add(band1);
        var band2 = Item("band2", 7, -2, .6f, "band", typeof(Drag));
        band2.GetComponent<BoxCollider>().enabled = false;
        scene.listofthing.Add(band2);
        foreach (var item in scene.listofthing)
            item.AddComponent<Animator>().Off();
    }

    static void Bath()
    {
        MainCamera(0, 0, true);
        Make("dust", 0, 1.5f, typeof(SpriteRenderer));
        Make("hairband", 0, 3, typeof(SpriteRenderer));
        Make("hand1", 0, 0, typeof(SpriteRenderer));
        Hidden("hand2");
        Hidden("hand3");
        Make("nxtbtn", 500, 0, typeof(Image));
        All(typeof(ParticleSystem), "soapart", "brushpart", "makepart", "shampopart");
        All(typeof(AudioSource), "soapsound", "bubblesound", "brushsound", "shamposound");
        // 30 bubble spots in 5 rows at y 0.5 to 2.5, x -1 to 1.5; their sprites show once soaped.
        for (int i = 0; i < 30; i++)
            Item("bubble" + i, -1 + i % 6 * .5f, .5f + i / 6 * .5f, .2f, "bubbles").GetComponent<SpriteRenderer>().Off();
        // The soap is one of four objects carrying Scene2 (soap, shower, brush, shampoo), and each
        // one's fields are set only as below.
        var soap = Item("soap", -3, -2.5f, .2f, "Untagged", typeof(Scene2), typeof(Drag), typeof(Animator)).GetComponent<Scene2>();
        Tap("showerbtn", soap.shower_btn, false);
        // The shower's box sits off its pivot, as the script sets it again when it parks.
        var shower = Item("shower", -4.35f, -3.02f, 1, "Untagged", typeof(Scene2), typeof(Drag)).Inactive();
        // Engine puts the box's middle at position plus center times scale: (-4.35 + 1.91, -3.02 +
        // 1.61), about (-2.44, -1.41).
        shower.GetComponent<BoxCollider>().center = new Vector3(1.91206f, 1.612705f, 0);
        shower.GetComponent<BoxCollider>().size = new Vector3(1.725998f, 1.594611f, 1);
        soap.shower = shower;
        // scrubobj has only its Transform and starts inactive. Every child attached with In below
        // is inactive too, and takes no taps, drags or trigger contacts until scrubobj is shown.
        var scrub = Make("scrubobj", 0, 0).Inactive();
        Tap("maskimg2", soap.mask_fun).In(scrub);
        Make("maskbtn", 0, 0, typeof(Animator)).In(scrub).GetComponent<Animator>().Off();
        Make("brush2", 4, -1, typeof(SpriteRenderer)).In(scrub);
        for (int i = 1; i < 4; i++)
            Make("pimple" + i, i - 1, 1.5f, typeof(SpriteRenderer)).In(scrub);
        var brush = Item("brush", 3.5f, -1, .4f, "Untagged", typeof(Scene2), typeof(Drag)).Inactive();
        soap.brush = brush;
        // The scrub list belongs to the brush's Scene2, not the soap's. Element 0 is scrubobj
        // itself, followed by part1 to part4 at x -0.5, 0.5, 1.5 and 2.5, tagged scrub.
        var scrubbed = brush.GetComponent<Scene2>().listofscrumb;
        scrubbed.Add(scrub);
        for (int i = 1; i <= 4; i++)
        {
            var part = Item("part" + i, i - 1.5f, 1.5f, .4f, "scrub").In(scrub);
            part.AddComponent<Animator>().Off();
            scrubbed.Add(part);
        }
        var shampoo = Item("shampoo", 3.5f, -2, .2f, "Untagged", typeof(Scene2), typeof(Drag));
        shampoo.GetComponent<BoxCollider>().enabled = false;
        // 55 shampoo spots in 5 rows at y 0.5 to 2.5, x -1.5 to 2.
        var spots = Make("shampoobj", 0, 0).Inactive();
        // The spots are children of the inactive shampoobj, so none of the 55 boxes enters
        // Engine's trigger checks until shampoobj is made active.
        for (int i = 0; i < 55; i++)
            Item("shampo" + i, -1.5f + i % 11 * .35f, .5f + i / 11 * .5f, .2f, "shampo").In(spots).GetComponent<SpriteRenderer>().Off();
        // The shower's Scene2 gets the three objects it shows or hides. The brush's Scene2 gets
        // only the scrub list, and the shampoo's gets no field from here.
        var washer = shower.GetComponent<Scene2>();
        washer.shower = shower;
        washer.scrubobj = scrub;
        washer.shampoobj = spots;
    }

    // A category button for each list of items, each showing its panel of item buttons.
    static void Categories(string[] names, List<GameObject> buttons, List<GameObject> panels, List<GameObject>[] items,
        Action<int> category, Action<int> pick)
    {
        // For category c, the button <name>btn calls category(c). Its panel <name>panel starts
        // inactive and holds <name>0 to <name>2, which call pick with their own index only: eye1
        // and blush1 both call pick(1). buttons, panels and items[c] are filled in the same order,
        // so index c means the same category in all three.
        for (int c = 0; c < names.Length; c++)
        {
            int n = c;
            buttons.Add(Tap(names[c] + "btn", () => category(n)));
            var panel = Make(names[c] + "panel", 0, 0).Inactive();
            panels.Add(panel);
            for (int i = 0; i < 3; i++)
            {
                int k = i;
                items[c].Add(Tap(names[c] + i, () => pick(k)).In(panel));
            }
        }
    }

    static void Makeup()
    {
        MainCamera(0, 0, true);
        var scene = Make("GameManager", 0, 0, typeof(Scene3)).GetComponent<Scene3>();
        // The order blush, eye, ear, lip, neck fixes each category's index in listofbtn and
        // listofscrol, and decides which item list each category fills.
        Categories(new[] { "blush", "eye", "ear", "lip", "neck" }, scene.listofbtn, scene.listofscrol,
            new[] { scene.listofblush, scene.listofeyeshade, scene.listofearing, scene.listoflipstick, scene.listofneckless },
            scene.btn, scene.scrol_fun);
        All(typeof(ParticleSystem), "btnpart0", "btnpart1", "btnpart2", "brushpart", "eyepart", "earpart", "lipstickpart", "neckpart");
        All(typeof(AudioSource), "sparksound");
        Hidden("hand1");
        Hidden("hand2");
        Hidden("hand3");
        Hidden("brushcolor");
        Hidden("ebrushcolor");
        Make("nxtbtn", 500, 0, typeof(Image));
        for (int i = 0; i < 3; i++)
        {
            scene.spriteofearing.Add(Art("earring" + i));
            scene.spriteofbbrushcol.Add(Art("blushbrush" + i));
            scene.spriteofbbrushspL.Add(Art("blushL" + i));
            scene.spriteofbbrushspR.Add(Art("blushR" + i));
            scene.spriteofebrushcol.Add(Art("eyebrush" + i));
            scene.spriteofebrushspL.Add(Art("eyeL" + i));
            scene.spriteofebrushspR.Add(Art("eyeR" + i));
            scene.spriteoflips.Add(Art("lips" + i));
        }
        Item("bbrush1", 1.99f, -1.83f, .3f, "Untagged", typeof(triggerScene3));
        Item("ebrush2", -2.32f, -1.88f, .3f, "Untagged", typeof(triggerScene3));
        // The face: cheeks, eyelids and lips are brushed; earrings and necklace are only shown.
        float[] x = { -.8f, .8f, -.5f, .5f, 1.2f, 0, 0 }, y = { .5f, .5f, 1.5f, 1.5f, 1, 0, -.8f };
        string[] tags = { "blush", "blush", "eyeshade", "eyeshade", "Untagged", "lips", "Untagged" };
        for (int i = 0; i < makeup.Length; i++)
        {
            var material = Item(makeup[i], x[i], y[i], .3f, tags[i]);
            material.GetComponent<BoxCollider>().enabled = false;
            scene.listofmaterial.Add(material);
        }
        // listofthing follows the category order: blushbox, eyebox, the earrings slot, the
        // lipstick, then the necklace slot. Entries 2 and 4 are the same objects as listofmaterial
        // 4 and 6.
        scene.listofthing.Add(Make("blushbox", 3, 1, typeof(SpriteRenderer)));
        scene.listofthing.Add(Make("eyebox", 3, 2, typeof(SpriteRenderer)));
        scene.listofthing.Add(scene.listofmaterial[4]);
        scene.listofthing.Add(Item("lipstick", -1.13f, -1.56f, .3f, "Untagged", typeof(triggerScene3)));
        scene.listofthing.Add(scene.listofmaterial[6]);
    }

    static void DressUp()
    {
        MainCamera(0, 0, true);
        var scene = Make("GameManager", 0, 0, typeof(Scene4)).GetComponent<Scene4>();
        string[] clothes = { "hairband", "shirt", "skirt", "socks", "shoes" };
        Categories(clothes, scene.listofbtn, scene.listofscrol,
            new[] { scene.listofhairband, scene.listofshirt, scene.listofskirt, scene.listofsocks, scene.listofshoes },
            scene.btn_fun, scene.scrol_fun);
        foreach (var name in clothes)
            scene.listofthings.Add(Make(name, 0, 0, typeof(SpriteRenderer)));
        foreach (var name in makeup)
            scene.listofmaterial.Add(Make(name, 0, 0, typeof(SpriteRenderer)));
        All(typeof(ParticleSystem), "splash0", "splash1", "splash2", "splash10", "splash11", "splash12", "splash13", "splash14");
        Make("nxtbtn", 500, 0, typeof(Image));
        // One shirt is locked behind a rewarded video.
        var video = scene.listofshirt[2].AddComponent<ElneRex_Canvas>();
        // listofshirt[2] is shirt2 inside the inactive shirtpanel. Its ElneRex_Canvas gets a child
        // videoicon Image and a lock sprite.
        video.videoIcon = Make("videoicon", 0, 0, typeof(Image)).In(video.gameObject);
        video.videoIcon.GetComponent<Image>().sprite = Art("videoicon");
        video.lockIcon = Art("lock");
    }
}
