/*
 * Tests the in-level scripts other than doors: pause menu, game over, move button, camera, draw
 * order, status lantern, countdown, letter and shock sound. Each test builds its objects with
 * Helpers, steps Player by frames or seconds, and asserts on component state, Time.timeScale, the
 * manager's state and PlayerPrefs. The constructor only resets Player, so tests that need the
 * manager or Things create them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Helpers;

public class LevelTests
{
    public LevelTests() => Player.Reset();

    /// <summary>
    /// Also serves as the content of the level_2 scene, so every load of that level builds a fresh
    /// pause menu.
    /// </summary>
    static PopUpMenuScript PauseMenu()
    {
        var pause = Add<PopUpMenuScript>("PauseMenu");
        pause.popUpMenu = Add<Canvas>("PopUp");
        pause.btn_replay = Add<Button>("Replay");
        pause.btn_contiue = Add<Button>("Continue");
        pause.btn_exit = Add<Button>("Exit");
        return pause;
    }

    [Fact]
    public void PauseFreezesTimeAndContinueResumes()
    {
        PopUpMenuScript pause = PauseMenu();
        Player.Frame();
        // After the first frame both the pop-up and the script itself are disabled until setPause.
        Assert.False(pause.popUpMenu.enabled);
        Assert.False(pause.enabled);
        pause.setPause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.popUpMenu.enabled && pause.enabled);
        pause.setContinue();
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.popUpMenu.enabled);
    }

    [Fact]
    public void PauseReplayReloadsTheLevelInPlayAndQuitSavesForTheMenu()
    {
        Player.AddScene("level_2", () => PauseMenu());
        Player.AddScene("menu", () => { });
        Manager().level = 2;
        Application.LoadLevel("level_2");
        // The 0.04 s run lets the load finish before the pause menu is found by name.
        Player.Run(0.04f);
        var pause = GameObject.Find("PauseMenu").GetComponent<PopUpMenuScript>();
        pause.setPause();
        // Replay must restore timeScale 1, set the state to Play and reload, which destroys this
        // pause object; a destroyed object tests false.
        pause.replay();
        Player.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(MySinglentonManager.GameState.Play, MySinglentonManager.Instance.currentState);
        Assert.False(pause.gameObject);
        pause = GameObject.Find("PauseMenu").GetComponent<PopUpMenuScript>();
        Player.Frame();
        pause.setPause();
        // Quitting saves level 2 as currentLevel and loads the menu with time running.
        pause.quitMainMenu();
        Player.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void ShockedHeroEndsTheGame()
    {
        Manager();
        var state = Add<GameStateControl>("GameState");
        state.gameOverCanvas = Add<Canvas>("GameOver");
        // The hero sits at x 5 and the point at the origin, so the first frame has no contact and
        // no game over.
        Hero(5, 0);
        var point = Add<electroContr>("Point");
        point.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        Player.Frame();
        Assert.False(state.gameOverCanvas.enabled);
        point.transform.position = new Vector3(5, 0);
        Player.Frame();
        Assert.Equal(MySinglentonManager.GameState.GameOver, MySinglentonManager.Instance.currentState);
        Assert.True(state.gameOverCanvas.enabled);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void HoldingAMoveButtonWalksTheHeroUntilReleased()
    {
        FloatingPlayer2dController hero = Hero(0, 0);
        var button = Add<RepeatButton>("Right");
        button.function = "MoveRight";
        Player.Frame();
        // The pointer hooks are called directly, as the EventSystem would call them.
        button.OnPointerEnter(new PointerEventData());
        Assert.True(hero.heroIsMoving);
        Assert.True(hero.GetComponent<Animator>().GetBool("walk"));
        // Holding for 1 s moves the hero from 0 to 2, so he walks 2 units a second; precision 3
        // absorbs float error.
        Player.Run(1);
        Assert.Equal(2, hero.transform.position.x, 3);
        button.OnPointerUp(new PointerEventData());
        Player.Run(1);
        Assert.False(hero.heroIsMoving);
        Assert.False(hero.GetComponent<Animator>().GetBool("walk"));
        Assert.Equal(2, hero.transform.position.x, 3);
        // Entering and then leaving without a release also stops the walk.
        button.OnPointerEnter(new PointerEventData());
        button.OnPointerExit(new PointerEventData());
        Assert.False(hero.heroIsMoving);
        Assert.False(hero.GetComponent<Animator>().GetBool("walk"));
    }

    [Fact]
    public void CameraFollowsTheMovingHeroOnXOnly()
    {
        FloatingPlayer2dController hero = Hero(0, 0);
        var camera = Add<CameraMove>("Camera");
        camera.playerObject = hero.gameObject;
        camera.transform.position = new Vector3(0, 3, -10);
        Player.Frame();
        // The first frame puts the camera 1.5 ahead of the hero on x while keeping y 3 and z -10.
        Assert.Equal(new Vector3(1.5f, 3, -10), camera.transform.position);
        hero.transform.position = new Vector3(4, 2);
        // While heroIsMoving is false, the camera ignores the jump to x 4 for a whole second.
        Player.Run(1);
        Assert.Equal(1.5f, camera.transform.position.x);
        hero.heroIsMoving = true;
        Player.Run(1);
        // Once he moves, the camera reaches 4 + 1.5 = 5.5 within a second, and the hero's y of 2
        // is not followed.
        Assert.Equal(5.5f, camera.transform.position.x, 3);
        Assert.Equal(3, camera.transform.position.y);
        Assert.Equal(-10, camera.transform.position.z);
    }

    [Fact]
    public void LowerObjectsAreDrawnInFrontAndLevelBoxesKeepTheirOrder()
    {
        var order = Add<OrderPresentControl>("Order");
        SpriteRenderer Sprite(string tag, float y)
        {
            var sprite = Add<SpriteRenderer>(tag);
            sprite.tag = tag;
            sprite.sortingOrder = 9;
            sprite.transform.position = new Vector3(0, y);
            order.gameObjects.Add(sprite.gameObject);
            return sprite;
        }
        SpriteRenderer low = Sprite("Hero", -3), box1 = Sprite("Box", 1), high = Sprite("Enemy", 2), box2 = Sprite("Box", 1);
        Player.Frame();
        // The highest sprite, the Enemy at y 2, gets 2 and the lowest, the Hero at y -3, gets 5;
        // the two boxes at equal height end with 3 and 9, compared sorted because either box may
        // get either value.
        Assert.Equal(2, high.sortingOrder);
        Assert.Equal(5, low.sortingOrder);
        Assert.Equal(new[] { 3, 9 }, new[] { box1.sortingOrder, box2.sortingOrder }.OrderBy(o => o));
    }

    [Fact]
    public void StatusLanternShowsCalmAngryOffAndComesBackWithTheBattery()
    {
        var things = Add<SinglentonThings>("Things");
        var lantern = Add<smallLanternContr>("Lantern");
        lantern.gameObject.AddComponent<SpriteRenderer>();
        lantern.green = new Sprite();
        lantern.red = new Sprite();
        lantern.gray = new Sprite();
        SpriteRenderer sprite = lantern.GetComponent<SpriteRenderer>();
        Player.Frame();
        Assert.Same(lantern.green, sprite.sprite);
        // Calm gives green and angry gives red; with battery and switch off it shows gray, and
        // when the battery returns red comes back even though switch_on stays false.
        things.angryEneies = true;
        Player.Frame();
        Assert.Same(lantern.red, sprite.sprite);
        things.batteryOn = false;
        lantern.switch_on = false;
        Player.Frame();
        Assert.Same(lantern.gray, sprite.sprite);
        things.batteryOn = true;
        Player.Run(0.04f);
        Assert.Same(lantern.red, sprite.sprite);
    }

    [Fact]
    public void CountdownShowsTwoDigitsFromTenToZeroAndStartsAgain()
    {
        var timer = Add<Timer>("Timer");
        var label = Add<Text>("Label");
        label.transform.SetParent(timer.transform);
        // After the first frame the label is hidden and reads 10; the digits are two wide, so 0.5
        // s gives 09, 9.6 s gives 00, and by 10.4 s the count has wrapped back to 10.
        Player.Frame();
        Assert.False(label.enabled);
        Assert.Equal("10", label.text);
        Player.Run(0.5f);
        Assert.Equal("09", label.text);
        Player.Run(9.1f);
        Assert.Equal("00", label.text);
        Player.Run(0.8f);
        Assert.Equal("10", label.text);
    }

    [Fact]
    public void LetterHidesAfterFiveSeconds()
    {
        var canvas = Add<Canvas>("Letter");
        canvas.gameObject.AddComponent<letter>();
        // The canvas must still show at 4.9 s and be hidden by 5.1 s.
        Player.Run(4.9f);
        Assert.True(canvas.enabled);
        Player.Run(0.2f);
        Assert.False(canvas.enabled);
    }

    [Fact]
    public void ShockSoundPlays()
    {
        var test = Add<AudioSource>("Test");
        test.gameObject.AddComponent<test>();
        var track = Add<AudioSource>("SoundTrack");
        // PlayShock runs before the first frame, and after it both the test object's AudioSource
        // and the track's must play.
        track.gameObject.AddComponent<SoundTrackScript>().PlayShock();
        Player.Frame();
        Assert.True(test.isPlaying);
        Assert.True(track.isPlaying);
    }
}
