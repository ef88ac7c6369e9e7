/*
 * Tests the level's world scripts: the enemy sight cone, light switch, plugs and sockets, electric
 * trap, box and spawn point. The constructor resets Player and creates the manager and the Things
 * singleton, whose angryEneies, batteryOn, ElectricityOn and TvOn flags the scripts set and the
 * tests read. Objects are placed with the Helpers builders at chosen coordinates so that contacts,
 * rays and clamps happen where the asserts expect them.
 */
using UnityEngine;
using Xunit;
using static Helpers;

public class WorldTests
{
    readonly SinglentonThings things;

    public WorldTests()
    {
        Player.Reset();
        Manager();
        things = Add<SinglentonThings>("Things");
    }

    [Fact]
    public void SeenHeroTurnsTheEnemyAngryAndTheConeRedThenOff()
    {
        // With the hero 3 units below the enemy, the cone must see him on the first frame.
        Hero(0, -3);
        LookZoneContr cone = Cone(Enemy(0, 0));
        Player.Frame();
        Mesh first = cone.GetComponent<MeshFilter>().mesh;
        Vector3[] vertices = first.vertices;
        // The mesh has 6 vertices: vertex 1 is the cone's own local zero, and vertex 4 lies 2.5
        // units below it.
        Assert.Equal(6, vertices.Length);
        Assert.Equal(Vector3.zero, vertices[1]);
        Assert.Equal(new Vector3(0, -2.5f), vertices[4]);
        Assert.True(things.angryEneies);
        Assert.Same(cone.red, cone.GetComponent<MeshRenderer>().material);
        Assert.Equal(LookZoneContr.LookZoneState.find, cone.currState);
        // The first frame's mesh is destroyed by 0.3 s while the cone stays active, and by 0.5 s
        // the cone turns itself off.
        Player.Run(0.3f);
        Assert.True(cone.gameObject.activeSelf);
        Assert.False(first);
        Player.Run(0.2f);
        Assert.False(cone.gameObject.activeSelf);
        // SetMaterialGreen reactivates the cone as well as colouring it, while HideMesh only turns
        // off its renderer.
        cone.SetMaterialGreen();
        Assert.True(cone.gameObject.activeSelf);
        Assert.Same(cone.green, cone.GetComponent<MeshRenderer>().material);
        cone.HideMesh();
        Assert.False(cone.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void ConeMissesAHeroOutOfItsAngleOrBehindAWall()
    {
        Hero(3, 0);
        LookZoneContr cone = Cone(Enemy(0, 0));
        Player.Frame();
        Assert.False(things.angryEneies);
        // Layer 9 is in the cone's mask_visible, so this wall between enemy and hero must keep him
        // unseen after LookLeft.
        var wall = new GameObject("Wall") { layer = 9 };
        wall.AddComponent<BoxCollider2D>();
        wall.transform.position = new Vector3(1.5f, 0);
        cone.SendMessage("LookLeft");
        Player.Frame();
        Assert.False(things.angryEneies);
        // Destroying the wall lets the next frame see the hero and anger the enemies.
        Object.Destroy(wall);
        Player.Frame();
        Assert.True(things.angryEneies);
    }

    [Fact]
    public void DoubleTapNearTheSwitchTogglesTheLight()
    {
        var switcher = Trigger<Switcher>("Switch", 5, 0);
        switcher.lanter = new GameObject("Lantern");
        Animator lantern = switcher.lanter.AddComponent<Animator>();
        FloatingPlayer2dController hero = Hero(0, 0);
        // A double tap with the hero 5 units from the switch does nothing.
        Player.touches.Add(new Touch { phase = TouchPhase.Began, tapCount = 2 });
        Player.Frame();
        Assert.False(switcher.switch_on);
        hero.transform.position = new Vector3(4.5f, 0);
        // The frame at x 4.5 comes first, so the hero touches the switch before the next tap.
        Player.Frame();
        Player.touches.Add(new Touch { phase = TouchPhase.Began, tapCount = 2 });
        Player.Frame();
        Assert.True(switcher.switch_on && things.ElectricityOn);
        Assert.True(switcher.GetComponent<Animator>().GetBool("switchOn") && lantern.GetBool("switchOn"));
        Player.touches.Add(new Touch { phase = TouchPhase.Began, tapCount = 2 });
        Player.Frame();
        Assert.False(switcher.switch_on || things.ElectricityOn || lantern.GetBool("switchOn"));
    }

    /// <summary>
    /// A TV body with a playing sound, a fork trigger child at x with xPos 0.2 to its right, a
    /// block parked at y 10 with its collider off, and a tagged socket at the fork's spot.
    /// </summary>
    static eforkScript Fork(float x, eforkScript.typeSocket socket, string socketTag)
    {
        var tv = new GameObject("Tv");
        tv.AddComponent<Animator>();
        tv.AddComponent<Rigidbody2D>();
        tv.AddComponent<AudioSource>().Play();
        var fork = Trigger<eforkScript>("Fork", x, 0);
        fork.transform.SetParent(tv.transform);
        fork.currentSocket = socket;
        fork.xPos = x + 0.2f;
        fork.block = new GameObject("Block");
        fork.block.AddComponent<BoxCollider2D>().enabled = false;
        fork.block.transform.position = new Vector3(x, 10);
        var socketObject = new GameObject("Socket") { tag = socketTag };
        socketObject.AddComponent<BoxCollider2D>();
        socketObject.transform.position = new Vector3(x, 0);
        return fork;
    }

    [Fact]
    public void PluggedTvFollowsTheSwitchAndBatteryPowersTheLevel()
    {
        eforkScript tv = Fork(0, eforkScript.typeSocket.electricitySocket, "Socket");
        tv.switcher = Trigger<Switcher>("Switch", 20, 0);
        tv.switcher.lanter = new GameObject("Lantern");
        things.batteryOn = false;
        eforkScript battery = Fork(10, eforkScript.typeSocket.baterrySocket, "SocketBattery");
        Player.Run(0.04f);
        Animator anim = tv.GetComponentInParent<Animator>();
        AudioSource noise = tv.GetComponentInParent<AudioSource>();
        // Plugging in shows TvInSocket and TvOn, but with the switch off there is no Electricity
        // and the noise stops; the body snaps to xPos 0.2, freezes, and the block is enabled.
        Assert.True(anim.GetBool("TvInSocket") && things.TvOn);
        Assert.False(anim.GetBool("Electricity") || noise.isPlaying);
        Assert.Equal(new Vector3(0.2f, 0), tv.transform.parent.position);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, tv.GetComponentInParent<Rigidbody2D>().constraints);
        Assert.True(tv.blocked && tv.block.GetComponent<BoxCollider2D>().enabled);
        tv.switcher.switch_on = true;
        Player.Frame();
        Assert.True(anim.GetBool("Electricity") && noise.isPlaying);
        // The battery fork has set batteryOn and is blocked, silent and frozen.
        Assert.True(things.batteryOn && battery.blocked);
        Assert.False(battery.GetComponentInParent<AudioSource>().isPlaying);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, battery.GetComponentInParent<Rigidbody2D>().constraints);
    }

    [Fact]
    public void ElectricTrapShocksEnemiesHeroAndBoxesOnlyWhileOn()
    {
        var trap = Add<mainElectroCntr>("Trap");
        new GameObject("Spark").AddComponent<Animator>().transform.SetParent(trap.transform);
        trap.swich_onTime = 1;
        trap.swich_offTime = 1;
        trap.blinkingTime = 0.5f;
        trap.point1 = Trigger<electroContr>("Point1", 0, 0);
        trap.point2 = Trigger<electroContr>("Point2", 10, 0);
        trap.point1.GetComponent<BoxCollider2D>().enabled = trap.point2.GetComponent<BoxCollider2D>().enabled = false;
        // Enemy and hero are each 0.6 from point 1 at x 0, and the box is 0.3 from point 2 at x
        // 10.
        EnemyController enemy = Enemy(0.6f, 0);
        Hero(-0.6f, 0);
        var box = new GameObject("Box") { tag = "Box" };
        box.AddComponent<BoxCollider2D>();
        box.transform.position = new Vector3(10.3f, 0);
        // At 1.3 s the trap blinks and harms no one, and the manager is still in MainMenu.
        Player.Run(1.3f);
        Assert.Equal(mainElectroCntr.electroState.blinking, trap.currState);
        Assert.True(enemy.gameObject);
        Assert.Equal(MySinglentonManager.GameState.MainMenu, MySinglentonManager.Instance.currentState);
        // At 1.6 s it is on: the enemy is destroyed, the game is over, the box is pushed from 10.3
        // to 11.3 and point 2 sounds.
        Player.Run(0.3f);
        Assert.Equal(mainElectroCntr.electroState.switch_on, trap.currState);
        Assert.False(enemy.gameObject);
        Assert.Equal(MySinglentonManager.GameState.GameOver, MySinglentonManager.Instance.currentState);
        Assert.Equal(11.3f, box.transform.position.x, 3);
        Assert.True(trap.point2.GetComponent<AudioSource>().isPlaying);
        // A second later it is off again, with point 1's collider disabled.
        Player.Run(1);
        Assert.Equal(mainElectroCntr.electroState.switch_off, trap.currState);
        Assert.False(trap.point1.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void BoxStaysInItsBoundsAndDragSoundsWhileTheMovingHeroPushes()
    {
        var box = Add<boxController>("Box");
        box.gameObject.AddComponent<BoxCollider2D>();
        AudioSource sound = box.gameObject.AddComponent<AudioSource>();
        box.clampMinValue_x = box.clampMinValue_y = -1;
        box.clampMaxValue_x = box.clampMaxValue_y = 1;
        box.transform.position = new Vector3(5, -3);
        FloatingPlayer2dController hero = Hero(2, 1);
        Player.Run(0.1f);
        // After 0.1 s both axes are clamped, taking (5, -3) to (1, -1).
        Assert.Equal(new Vector3(1, -1), box.transform.position);
        hero.transform.position = new Vector3(1.8f, -1);
        Player.Run(0.1f);
        Assert.False(sound.isPlaying);
        // The drag sound needs the hero both touching the box and moving, and stepping away to x 4
        // stops it.
        hero.heroIsMoving = true;
        Player.Frame();
        Assert.True(sound.isPlaying);
        hero.transform.position = new Vector3(4, -1);
        Player.Frame();
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void SpawnPointHidesOnlyCalmEnemies()
    {
        // A calm enemy half a unit from the spawn point is hidden, while one added once the level
        // is angry stays active.
        Trigger<spawnPointCntr>("Spawn", 0, 0);
        EnemyController calm = Enemy(0.5f, 0);
        Player.Frame();
        Assert.False(calm.gameObject.activeSelf);
        things.angryEneies = true;
        EnemyController angry = Enemy(-0.5f, 0);
        Player.Frame();
        Assert.True(angry.gameObject.activeSelf);
    }
}
