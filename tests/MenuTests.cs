/*
 * Tests the main menu, loading screen, level select, saving and the two singletons, moving between
 * scenes with Application.LoadLevel and scenes registered in Player. The constructor registers a
 * menu scene built by Helpers.Menu and a loading scene holding a loadingScreen. Results are read
 * from MySinglentonManager.Instance, PlayerPrefs, Application.loadedLevelName and Player.quit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Helpers;

public class MenuTests
{
    public MenuTests()
    {
        Player.Reset();
        Player.AddScene("menu", () => Menu());
        Player.AddScene("loading", () => Add<loadingScreen>("Loading"));
    }

    /// <summary>
    /// Two frames pass after the load request before the menu is found by name, and the start-up
    /// test shows the menu's start-up has run by then.
    /// </summary>
    static menuScript StartMenu()
    {
        Application.LoadLevel("menu");
        Player.Frame();
        Player.Frame();
        return GameObject.Find("Menu").GetComponent<menuScript>();
    }

    [Fact]
    public void NewGameStartsLevelZeroInPlay()
    {
        menuScript menu = StartMenu();
        // Level 4 is set first so that the reset to 0 is visible.
        MySinglentonManager.Instance.level = 4;
        menu.PressNewGame();
        Player.Frame();
        Assert.Equal(0, MySinglentonManager.Instance.level);
        Assert.Equal(MySinglentonManager.GameState.Play, MySinglentonManager.Instance.currentState);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void ContinueTakesTheSavedLevelOrZero()
    {
        menuScript menu = StartMenu();
        MySinglentonManager.Instance.level = 4;
        menu.PressContinueGame();
        // With no saved currentLevel the level becomes 0 at once; once 2 is saved, Continue takes
        // 2 and loads the loading scene.
        Assert.Equal(0, MySinglentonManager.Instance.level);
        PlayerPrefs.SetInt("currentLevel", 2);
        menu.PressContinueGame();
        Player.Frame();
        Assert.Equal(2, MySinglentonManager.Instance.level);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void QuitDialogDisablesTheButtonsUntilNoAndYesQuits()
    {
        menuScript menu = StartMenu();
        menu.PressExit();
        Assert.True(menu.quitMenu.enabled);
        // Opening the quit dialog disables all three buttons, No re-enables them, and only Yes
        // sets Player.quit.
        Assert.False(menu.btnPlay.enabled || menu.btnContinue.enabled || menu.btnExit.enabled);
        menu.PressNo();
        Assert.False(menu.quitMenu.enabled);
        Assert.True(menu.btnPlay.enabled && menu.btnContinue.enabled && menu.btnExit.enabled);
        Assert.False(Player.quit);
        menu.PressYes();
        Assert.True(Player.quit);
    }

    [Fact]
    public void MenuStartShowsTheBannerRestoresTimeAndQuitsOnEscape()
    {
        // A timeScale left at 0, as by a paused level, must be restored to 1 by the menu.
        Time.timeScale = 0;
        string log = Logged(() => StartMenu());
        Assert.Contains("StartApp: init", log);
        Assert.Contains("StartApp: add a AUTOMATIC banner at the BOTTOM", log);
        Assert.Contains("StartApp: load an ad", log);
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameObject.Find("QuitMenu").GetComponent<Canvas>().enabled);
        Player.Frame();
        Assert.False(Player.quit);
        // The frame before shows nothing quits on its own; releasing Escape must quit.
        Player.keysUp.Add(KeyCode.Escape);
        Player.Frame();
        Assert.True(Player.quit);
    }

    [Fact]
    public void LoadingRemovesTheBannerAndLoadsTheLevelAfterOneSecond()
    {
        Player.AddScene("level_1", () => { });
        Manager().level = 1;
        Time.timeScale = 0;
        Application.LoadLevel("loading");
        Player.Frame();
        Player.Frame();
        Assert.Equal(1, Time.timeScale);
        // At 0.9 s the loading scene still shows, and by 1.1 s the banner is removed and level_1,
        // for manager level 1, is loaded.
        Player.Run(0.9f);
        Assert.Equal("loading", Application.loadedLevelName);
        string log = Logged(() => Player.Run(0.2f));
        Assert.Contains("StartApp: remove the banner", log);
        Assert.Equal("level_1", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectUnlocksUpToTheSavedMaxLevelAndLoadsTheChosenOne()
    {
        Player.AddScene("admin", () =>
        {
            // Button0 to Button20, all locked before Admin starts.
            for (int i = 0; i <= 20; i++) Add<Button>("Button" + i).interactable = false;
            Add<Admin>("Admin");
        });
        PlayerPrefs.SetInt("max_level", 2);
        StartMenu().loadadmin();
        Player.Frame();
        Player.Frame();
        Assert.Equal("admin", Application.loadedLevelName);
        // With max_level 2, Button0 to Button2 must be unlocked and Button3 still locked.
        for (int i = 0; i <= 3; i++)
            Assert.Equal(i <= 2, GameObject.Find("Button" + i).GetComponent<Button>().interactable);
        var admin = GameObject.Find("Admin").GetComponent<Admin>();
        admin.loadScene2();
        Assert.Equal(2, MySinglentonManager.Instance.level);
        // loadScene2 only set the level, loadmenu resets it to 0 and loads the menu, and
        // loadScene20 goes through the loading scene.
        admin.loadmenu();
        Player.Frame();
        Assert.Equal(0, MySinglentonManager.Instance.level);
        Assert.Equal("menu", Application.loadedLevelName);
        admin.loadScene20();
        Player.Frame();
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void SaveKeepsTheCurrentLevelAndOnlyRaisesMaxLevel()
    {
        var manager = Manager();
        Player.Frame();
        SaveLoad.GetMaxLevel();
        Assert.Equal(0, manager.max_level);
        manager.level = 3;
        SaveLoad.Save();
        manager.level = 1;
        // Saving 3 and then 1 leaves currentLevel at 1 but max_level at 3, the highest saved.
        SaveLoad.Save();
        SaveLoad.GetMaxLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal(3, manager.max_level);
    }

    [Fact]
    public void OneManagerOutlivesSceneLoadsAndOneThingsEachScene()
    {
        MySinglentonManager latest = null;
        SinglentonThings second = null;
        Player.AddScene("menu", () => latest = Manager());
        Player.AddScene("level_0", () => { Add<SinglentonThings>("Things"); second = Add<SinglentonThings>("Things"); });
        Application.LoadLevel("menu");
        Player.Run(0.04f);
        MySinglentonManager first = latest;
        Assert.Same(first, MySinglentonManager.Instance);
        // The reload builds a second manager, which is destroyed while the first stays as
        // Instance.
        Application.LoadLevel("menu");
        Player.Run(0.04f);
        Assert.False(latest.gameObject);
        Assert.True(first.gameObject);
        Assert.Same(first, MySinglentonManager.Instance);
        // level_0 builds two Things and the second is destroyed; unlike the manager, a reload
        // gives a new live Instance.
        Application.LoadLevel("level_0");
        Player.Run(0.04f);
        SinglentonThings things = SinglentonThings.Instance;
        Assert.False(second.gameObject);
        Application.LoadLevel("level_0");
        Player.Run(0.04f);
        Assert.NotSame(things, SinglentonThings.Instance);
        Assert.True(SinglentonThings.Instance);
    }
}
