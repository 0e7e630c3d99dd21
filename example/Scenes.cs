// The example's scenes, built in code with only the objects that the scripts look up by name or
// hold in public fields. There is no art: an Image gets a blank placeholder sprite.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    private const int NumberOfPanels = 20;

    public static void MainMenu()
    {
        Player.sceneName = "MainMenu";
        // First, so that its Start hands the music source over before the menu's Start uses it.
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicController>();
        Label("MusicText");
        Label("SoundText");

        MainMenuManager menu = new GameObject("MainMenu").AddComponent<MainMenuManager>();
        menu.coinsLabel = Label("CoinsLabel");
        menu.background = Picture("background", null);
        menu.particleEffect = new GameObject("ParticleEffect");
        menu.particleEffect.AddComponent<ParticleSystem>();
    }

    public static void LevelSelect()
    {
        Player.sceneName = "LevelSelect";
        LevelSelectManager manager = new GameObject("LevelSelect").AddComponent<LevelSelectManager>();
        manager.coinsLabel = Label("CoinsLabel");
        manager.background = Picture("background", null);
        manager.levelLabel = Label("LevelLabel");
        manager.levelStatusLabel = Label("LevelStatusLabel");
        manager.playButtonLabel = Label("PlayButtonLabel");

        // Child 0 is the frame, child 1 holds the level's picture, child 2 is the lock overlay.
        manager.panels = new GameObject[NumberOfPanels];
        for (int panelNo = 0; panelNo < NumberOfPanels; ++panelNo)
        {
            GameObject panel = new GameObject("Panel" + panelNo);
            Child("Frame", panel.transform);
            Picture("PanelBackground", Child("Mask", panel.transform).transform);
            Child("Lock", panel.transform);
            manager.panels[panelNo] = panel;
        }
    }

    public static void Level(int number)
    {
        Player.sceneName = "level" + number;
        JMFUtils.gm = new GameManager();
        PlayAreaManager playArea = new GameObject("PlayArea").AddComponent<PlayAreaManager>();
        playArea.background = new GameObject("background");
        playArea.background.AddComponent<SpriteRenderer>();
        playArea.coinsLabel = Label("CoinsLabel");
        new GameObject("GameManagerPanel").AddComponent<AudioPlayer>();
        new GameObject("TopHUD");

        // Shown by the board at game over; its texts wait at zero scale for their pop-in.
        GameObject levelComplete = new GameObject("LevelComplete");
        levelComplete.SetActive(false);
        levelComplete.AddComponent<PopInScript>();
        Label("Text0", "Level Complete!", levelComplete.transform).transform.localScale = Vector3.zero;
        Label("Text1", "", levelComplete.transform).transform.localScale = Vector3.zero;
        Label("Text2", "", levelComplete.transform).transform.localScale = Vector3.zero;
        Child("RoundedMask 1", levelComplete.transform);
        Child("Particle", levelComplete.transform).AddComponent<ParticleSystem>();
    }

    private static GameObject Label(string name, string text = "", Transform parent = null)
    {
        GameObject label = Child(name, parent);
        label.AddComponent<Text>().text = text;
        return label;
    }

    private static GameObject Picture(string name, Transform parent)
    {
        GameObject picture = Child(name, parent);
        picture.AddComponent<Image>().sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        return picture;
    }

    private static GameObject Child(string name, Transform parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        return child;
    }
}
