// Does Unity's part: builds the game's scenes from its own classes, as the scene files and the
// inspector would, then plays from the menu through level_0 to the girlfriend on level_1.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The new GameObject registers itself in Player.objects, so it belongs to whichever scene is being
// built; the component comes back so the caller can wire its fields.
static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new()
{
    var component = new GameObject(name).AddComponent<T>();
    component.transform.position = new Vector3(x, y);
    return component;
}

// The trigger box is 1 by 1, like the hero's, so at unit scale Physics2D.Step reports contact once
// their centres are under 1 apart: a trigger at x = 8 is met when the hero passes x = 7.
static T Trigger<T>(string name, float x) where T : Component, new()
{
    T component = Add<T>(name, x);
    component.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
    component.gameObject.AddComponent<AudioSource>();
    component.gameObject.AddComponent<Animator>();
    return component;
}

// The hero, the button that walks him right, and the camera that follows him.
static FloatingPlayer2dController Hero()
{
    var hero = Add<FloatingPlayer2dController>("Hero");
    hero.tag = "Hero";
    hero.gameObject.AddComponent<Animator>();
    hero.gameObject.AddComponent<BoxCollider2D>();
    Add<RepeatButton>("MoveRight").function = "MoveRight";
    var camera = Add<Camera>("Main Camera");
    // Camera.main finds only an enabled camera on an active object tagged MainCamera, and
    // TouchInput raycasts through it.
    camera.tag = "MainCamera";
    camera.gameObject.AddComponent<CameraMove>().playerObject = hero.gameObject;
    return hero;
}

Player.AddScene("menu", () =>
{
    Add<MySinglentonManager>("Manager");
    var menu = Add<menuScript>("Menu");
    menu.quitMenu = Add<Canvas>("QuitMenu");
    menu.btnPlay = Add<Button>("NewGame");
    menu.btnContinue = Add<Button>("Continue");
    menu.btnExit = Add<Button>("Exit");
    Add<StartAppBackPlugin>("BackPlugin");
});
Player.AddScene("loading", () => Add<loadingScreen>("Loading"));
Player.AddScene("admin", () =>
{
    for (int i = 0; i <= 20; i++) Add<Button>("Button" + i).interactable = false;
    Add<Admin>("Admin");
});
Player.AddScene("level_0", () =>
{
    Add<SinglentonThings>("Things");
    FloatingPlayer2dController hero = Hero();
    Add<TouchInput>("TouchInput");
    // A solid box gives TouchInput's raycast something to hit; it meets the hero's box only past x
    // = 3, and the walk to the key stops past x = 2.
    var key = Add<KeyButton>("Key", 4);
    key.gameObject.AddComponent<BoxCollider2D>();
    key.gameObject.AddComponent<AudioSource>();
    key.hero = hero.gameObject;
    key.slot1 = new GameObject("Slot1").transform;
    var door = Trigger<DoorDialogController>("Door", 8);
    door.heroCotroller = hero;
    Add<Text>("DoorClosedText");
    door.UITextComment = Add<Text>("CommentText");
    door.pointPrefab = new GameObject("Point");
    door.pointPrefab.AddComponent<PointController>();
    // Removed from Player.objects along with its children, the point is never updated, found or
    // hit, and only serves as a template.
    Player.Prefab(door.pointPrefab);
    door.wherePoint = door.transform;
    var pause = Add<PopUpMenuScript>("PauseMenu");
    pause.popUpMenu = Add<Canvas>("PopUpMenu");
    pause.btn_replay = Add<Button>("Replay");
    pause.btn_contiue = Add<Button>("Continue");
    pause.btn_exit = Add<Button>("Exit");
    Add<GameStateControl>("GameState").gameOverCanvas = Add<Canvas>("GameOverCanvas");
});
Player.AddScene("level_1", () =>
{
    Hero();
    var girlfriend = Trigger<GirlfriendCntr>("Girlfriend", 6);
    girlfriend.winCanvas = Add<Canvas>("WinCanvas");
    girlfriend.winCanvas.enabled = false;
});

// GameObject.Find gives null when no active object has the name, so a missing object ends the run
// with a NullReferenceException.
static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

// Runs frames until done says so; a step that never comes ends the run.
static void Frames(Func<bool> done, string step)
{
    // done is checked before each frame, so a step already met runs no frame; the cap of 1000
    // frames at 0.02 s each is 20 s of game time at time scale 1.
    for (int frame = 0; !done(); frame++)
    {
        if (frame == 1000) throw new InvalidOperationException("never came: " + step);
        Player.Frame();
    }
}

// Holds the move button, as the EventSystem sends a press and a release, until done says so.
static void Walk(Func<bool> done)
{
    var button = Find<RepeatButton>("MoveRight");
    button.OnPointerEnter(new PointerEventData());
    button.OnPointerDown(new PointerEventData());
    Frames(done, "the end of the walk");
    // Released only after Frames returns, so the button stays held for every frame of the walk.
    button.OnPointerUp(new PointerEventData());
    button.OnPointerExit(new PointerEventData());
    Console.WriteLine($"> the hero stops at {Find<Transform>("Hero").position}");
}

static void RunUntil(string level)
{
    Frames(() => Application.loadedLevelName == level, "scene " + level);
    // The level name changes at the end of the Frame that builds the scene; this extra Frame gives
    // the new objects their Awake and Start before the caller uses them.
    Player.Frame();
    Console.WriteLine($"> scene {level}");
}

// Only marks the level as pending; the first Frame in RunUntil builds the menu.
Application.LoadLevel("menu");
RunUntil("menu");
Console.WriteLine("> New Game");
Find<menuScript>("Menu").PressNewGame();
RunUntil("loading");
RunUntil("level_0");

Transform key = Find<Transform>("Key");
Console.WriteLine("> walk to the key");
Walk(() => key.position.x - Find<Transform>("Hero").position.x < 2);
Camera camera = Camera.main;
// Reverses ScreenToWorldPoint: pixels per unit are 720 / 2 / 5 = 72, so a key 1 unit right of the
// camera lands at x = 640 + 72 = 712.
Vector3 seen = (key.position - camera.transform.position) * (Screen.height / 2f / camera.orthographicSize);
Console.WriteLine("> touch the key");
// Frame clears touches at its end, so this touch lasts exactly one frame.
Player.touches.Add(new Touch { phase = TouchPhase.Began, tapCount = 1, position = new Vector2(Screen.width / 2f + seen.x, Screen.height / 2f + seen.y) });
Player.Frame();
Console.WriteLine($"> the hero has the key: {Find<FloatingPlayer2dController>("Hero").hasKey}");
Console.WriteLine("> walk into the door");
Walk(() => MySinglentonManager.Instance.level == 1);
Console.WriteLine($"> the door opens: next level {MySinglentonManager.Instance.level}");
RunUntil("loading");
Console.WriteLine($"> saved level {PlayerPrefs.GetInt("currentLevel")}");
RunUntil("level_1");

Console.WriteLine("> walk to the girlfriend");
// Find sees the canvas even though it is disabled, because only the GameObject's active state
// counts.
Canvas win = Find<Canvas>("WinCanvas");
Walk(() => win.enabled);
Console.WriteLine($"> the win canvas shows: {win.enabled}, time scale {Time.timeScale}");
