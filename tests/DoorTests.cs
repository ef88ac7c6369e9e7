/*
 * Exercises the door, girlfriend and key scripts by building each object by hand and stepping
 * Player one frame at a time or for a span of seconds. The constructor resets Player's shared
 * world, registers an empty "loading" scene for level changes to land in, sets the manager's level
 * to 1, and creates the Things singleton and a hero at the origin; every test reads that state.
 * Walk teleports the hero and runs a frame, so contact with a trigger at x 5 is seen before the
 * asserts. Effects that come later are checked after Player.Run of 1.1 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Helpers;

public class DoorTests
{
    readonly FloatingPlayer2dController hero;
    readonly SinglentonThings things;

    public DoorTests()
    {
        Player.Reset();
        Player.AddScene("loading", () => { });
        // Level 1 is the baseline: a door that opens must raise it to 2, and one that stays shut
        // must leave it at 1.
        Manager().level = 1;
        things = Add<SinglentonThings>("Things");
        hero = Hero(0, 0);
    }

    /// <summary>
    /// Setting the position teleports the hero, and the frame after the move is when the asserts
    /// expect trigger contacts to have taken effect.
    /// </summary>
    void Walk(float x)
    {
        hero.transform.position = new Vector3(x, 0);
        Player.Frame();
    }

    /// <summary>
    /// Builds a key door at x 5 that starts closed, with a point prefab it can spawn at the Where
    /// transform; the closing frame runs the door once before any test moves the hero.
    /// </summary>
    DoorDialogController KeyDoor()
    {
        var door = Trigger<DoorDialogController>("Door", 5, 0);
        door.heroCotroller = hero;
        door.GetComponent<Animator>().SetBool("close", true);
        // DoorClosedText is only added, not assigned; the test later finds it by name to read the
        // message the door wrote there.
        Add<Text>("DoorClosedText");
        door.UITextComment = Add<Text>("Comment");
        var point = Add<PointController>("Point");
        Player.Prefab(point.gameObject);
        door.pointPrefab = point.gameObject;
        door.wherePoint = new GameObject("Where").transform;
        Player.Frame();
        return door;
    }

    [Fact]
    public void HeroReachingHerShowsTheWinCanvas()
    {
        var girlfriend = Trigger<GirlfriendCntr>("Girlfriend", 5, 0);
        girlfriend.winCanvas = Add<Canvas>("Win");
        girlfriend.winCanvas.enabled = false;
        Player.Frame();
        Assert.True(girlfriend.GetComponent<AudioSource>().loop);
        // At x 4.5 the hero reaches her trigger, so the win canvas must show and timeScale drop to
        // 0.
        Walk(4.5f);
        Assert.True(girlfriend.winCanvas.enabled);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void KeyDoorOpensWithTheKeySavesAndLoadsTheNextLevel()
    {
        DoorDialogController door = KeyDoor();
        hero.hasKey = true;
        Walk(4.5f);
        Assert.False(door.GetComponent<Animator>().GetBool("close"));
        // The level rises at once, on the frame of the contact.
        Assert.Equal(2, MySinglentonManager.Instance.level);
        // The save and scene change come later: after 1.1 s max_level must hold 2 and the loading
        // scene must be loaded.
        Player.Run(1.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("max_level"));
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void KeyDoorStaysShutWithoutTheKeyOrWithAngryEnemies()
    {
        DoorDialogController door = KeyDoor();
        // Without the key the closed text is filled, the door's sound plays and a Point object
        // exists, which must be gone 1.1 s later.
        Walk(4.5f);
        Assert.Equal("Закрыто! Нужен ключ.", GameObject.Find("DoorClosedText").GetComponent<Text>().text);
        Assert.True(door.GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("Point"));
        Player.Run(1.1f);
        Assert.False(GameObject.Find("Point"));
        Walk(0);
        Assert.Equal(string.Empty, GameObject.Find("DoorClosedText").GetComponent<Text>().text);
        // With the key but angry enemies, the door refuses through UITextComment and the level
        // stays 1; walking away to x 0 disables that comment.
        things.angryEneies = true;
        hero.hasKey = true;
        Walk(4.5f);
        Assert.Equal("Не получится! Не успею открыть!", door.UITextComment.text);
        Assert.True(door.UITextComment.enabled);
        Assert.Equal(1, MySinglentonManager.Instance.level);
        Walk(0);
        Assert.False(door.UITextComment.enabled);
    }

    [Fact]
    public void PoweredDoorOpensWithTheBatteryAndCalmEnemies()
    {
        // This door takes no key, so opening on the first walk relies on the constructor's Things
        // being calm and powered by default.
        var door = Trigger<DoorDialogController_simply>("Door", 5, 0);
        door.GetComponent<Animator>().SetBool("close", true);
        // CommentText is looked up by name, not assigned.
        Add<Text>("CommentText");
        Player.Frame();
        Walk(4.5f);
        Assert.False(door.GetComponent<Animator>().GetBool("close"));
        Player.Run(1.1f);
        // Level 1 is saved as currentLevel 2.
        Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void PoweredDoorTellsWhyItStaysShut()
    {
        var door = Trigger<DoorDialogController_simply>("Door", 5, 0);
        Text comment = Add<Text>("CommentText");
        Player.Frame();
        // Each refusal has its own message: angry enemies give the blocked-door one, and a missing
        // battery gives the power one.
        things.angryEneies = true;
        Walk(4.5f);
        Assert.Equal("Не получиться! Дерь заблокирована!", comment.text);
        Walk(0);
        Assert.False(comment.enabled);
        things.angryEneies = false;
        things.batteryOn = false;
        Walk(4.5f);
        Assert.Equal("Нет питания! Нужно подключить аккумулятор!", comment.text);
        Assert.True(comment.enabled);
        // A refused door changes nothing later: after 1.1 s the level is still 1 and no scene has
        // been loaded, so loadedLevelName stays null.
        Player.Run(1.1f);
        Assert.Equal(1, MySinglentonManager.Instance.level);
        Assert.Null(Application.loadedLevelName);
    }

    [Fact]
    public void SurpriseDoorOpensOnceAndWakesItsEnemies()
    {
        var door = Trigger<DoorSurpriseContr>("Door", 5, 0);
        // The enemy at x 8 carries its sight cone as a child and starts inactive; the door holds
        // it in its enemy array.
        EnemyController enemy = Enemy(8, 0);
        LookZoneContr cone = Cone(enemy);
        enemy.gameObject.SetActive(false);
        door.enemy = new[] { enemy.gameObject };
        Player.Frame();
        AudioSource sound = door.GetComponent<AudioSource>();
        Assert.True(sound.isPlaying && sound.loop);
        Walk(4.5f);
        Assert.True(door.open && door.GetComponent<Animator>().GetBool("open"));
        // The enemies wake with a delay: still inactive 0.3 s after opening, active by 0.5 s, with
        // the level angry and the cone's renderer off.
        Player.Run(0.3f);
        Assert.False(enemy.gameObject.activeSelf);
        Player.Run(0.2f);
        Assert.True(enemy.gameObject.activeSelf);
        Assert.True(things.angryEneies);
        Assert.False(cone.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void TouchingTheKeyNearTheHeroGivesItToHim()
    {
        var camera = Add<Camera>("Camera");
        camera.tag = "MainCamera";
        // The touch positions below are screen pixels, mapped through this main camera at the
        // origin and z -10.
        camera.transform.position = new Vector3(0, 0, -10);
        Add<TouchInput>("Input");
        var key = Add<KeyButton>("Key");
        key.gameObject.AddComponent<BoxCollider2D>();
        key.gameObject.AddComponent<AudioSource>();
        key.transform.position = new Vector3(3, 0);
        key.hero = hero.gameObject;
        key.slot1 = new GameObject("Slot").transform;
        key.slot1.position = new Vector3(-6, 4);
        // From x -5 the hero is 8 units from the key and the touch must be ignored; from x 2, 1
        // unit away, the same touch gives him the key, moves it to the slot at (-6, 4) and plays
        // its sound.
        Walk(-5);
        // 72 pixels a world unit: the key's centre is at (856, 360).
        Player.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(856, 360) });
        Player.Frame();
        Assert.False(hero.hasKey);
        Assert.Equal(new Vector3(3, 0), key.transform.position);
        Walk(2);
        Player.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(856, 360) });
        Player.Frame();
        Assert.True(hero.hasKey);
        Assert.Equal(new Vector3(-6, 4), key.transform.position);
        Assert.True(key.GetComponent<AudioSource>().isPlaying);
    }
}
