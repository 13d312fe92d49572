/*
 * Registers a ManagerVars asset under a resource path and the builder for the scene at build index
 * 0, which Host runs at the start of the frame after a LoadScene. Assets fills ManagerVars with
 * placeholder sprites and clips and four story entries. Build lays out the Canvas panels as
 * RectTransform objects through the UI, NewButton, NewImage and NewText helpers, attaches the
 * game's scripts and sets their fields. It then adds the audio, background and GameManager
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What Unity's scene and assets would hold: the ManagerVars asset with blank placeholder art and
/// sounds, and the game's scene at build index 0.
/// </summary>
public static class GameScene
{
    public static void Register()
    {
        Host.AddResource("Manager VarsContainer", Assets());
        Host.AddScene(0, Build);
    }

    static ManagerVars Assets()
    {
        var vars = new ManagerVars();
        vars.musicOn = new Sprite { name = "musicOn" };
        vars.musicOff = new Sprite { name = "musicOff" };
        vars.buttonClip = new AudioClip { name = "buttonClip" };
        vars.main = new AudioClip { name = "main" };
        vars.story = new AudioClip { name = "story" };
        vars.game = new AudioClip { name = "game" };
        // Each pass builds one story index i: a background sprite, a price of i * 100 (0, 100,
        // 200, 300), a shop item with a cover and a full picture.
        for (int i = 0; i < 4; i++)
        {
            vars.bgThemeSpriteList.Add(new Sprite { name = "bgTheme" + i });
            vars.storyPriceList.Add(i * 100);
            // Prefab takes the item out of the scene's roots, so it is not rendered, found by path
            // or awakened. The children added under it afterwards stay out of the scene with it.
            GameObject item = Host.Prefab(UI("StoryItem" + i, null));
            NewImage(NewImage(item.transform, "Image").transform, "Cover").sprite = new Sprite { name = "cover" + i };
            vars.storyItemPreList.Add(item);
            GameObject picture = Host.Prefab(UI("StoryPicture" + i, null));
            picture.AddComponent<Image>().sprite = new Sprite { name = "story" + i };
            vars.storyList.Add(picture);
        }
        return vars;
    }

    static void Build()
    {
        Transform canvas = UI("Canvas", null).transform;

        Transform main = UI("MainPanel", canvas).transform;
        NewButton(main, "ButtonStart");
        Transform buttons = UI("Buttons", main).transform;
        NewButton(buttons, "ButtonStory");
        NewImage(NewButton(buttons, "ButtonSource").transform, "Icon");
        NewImage(UI("Title", main).transform, "Title");
        NewImage(main, "Light").color = new Color(1, 1, 1, 0);
        // Fields assigned right after AddComponent are in place before Awake, because Host.Load
        // awakens the scene only after Build returns.
        MainPanel mainPanel = main.gameObject.AddComponent<MainPanel>();
        mainPanel.reset = NewButton(main, "ButtonReset");
        mainPanel.explain = NewButton(main, "ButtonExplain");

        Transform game = UI("GamePanel", canvas).transform;
        NewButton(game, "ButtonPause");
        NewButton(game, "ButtonPlay");
        GamePanel gamePanel = game.gameObject.AddComponent<GamePanel>();
        gamePanel.gameCount = NewText(game, "GameCount");
        gamePanel.diamondCount = NewText(game, "DiamondCount");

        Transform shop = UI("StoryPanel", canvas).transform;
        // Scroll/Parent is the content that Program.Drag moves.
        UI("Parent", UI("Scroll", shop).transform);
        NewButton(shop, "ButtonBack");
        NewText(NewButton(shop, "ButtonBuy").transform, "Text");
        NewButton(shop, "ButtonUse");
        NewText(UI("DiamondCount", shop).transform, "Text");
        shop.gameObject.AddComponent<StoryPanel>();

        Transform story = UI("Story", canvas).transform;
        UI("Story", story);
        NewButton(story, "ButtonBack");
        story.gameObject.AddComponent<Story>();

        Transform rank = UI("RankPanel", canvas).transform;
        RankPanel rankPanel = rank.gameObject.AddComponent<RankPanel>();
        rankPanel.text_pingPong = NewText(rank, "Text");
        rankPanel.buttonBg = NewButton(rank, "ButtonBg");

        GameObject bgm = new GameObject("BGM_m");
        bgm.AddComponent<AudioSource>();
        bgm.AddComponent<BgmControl>();
        GameObject click = new GameObject("ClickAudio");
        click.AddComponent<AudioSource>();
        click.AddComponent<ClickAudio>();
        GameObject background = new GameObject("Background");
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<BgTheme>();
        // GameManager is the last root, so its Awake, which sets Instance, runs after the other
        // scripts' Awake.
        new GameObject("GameManager").AddComponent<GameManager>();
    }

    static GameObject UI(string name, Transform parent)
    {
        var go = new GameObject(name, typeof(RectTransform));
        // The parent setter moves the object from the scene's roots into the parent's children. A
        // null parent leaves it at the root.
        go.transform.parent = parent;
        return go;
    }

    static Button NewButton(Transform parent, string name)
    {
        return UI(name, parent).AddComponent<Button>();
    }

    static Image NewImage(Transform parent, string name)
    {
        return UI(name, parent).AddComponent<Image>();
    }

    static Text NewText(Transform parent, string name)
    {
        return UI(name, parent).AddComponent<Text>();
    }
}
