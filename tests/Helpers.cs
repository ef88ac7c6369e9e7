/*
 * Builds the objects the tests need with the components their scripts use, and captures console
 * output. Add is the base of every builder: each call makes a new named GameObject, so two calls
 * give two objects, and those names are what tests pass to GameObject.Find. Logged swaps
 * Console.Out for a StringWriter while one action runs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's static world, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Helpers
{
    public static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static MySinglentonManager Manager() => Add<MySinglentonManager>("Manager");

    // The menu scene as the inspector joins it.
    public static menuScript Menu()
    {
        Manager();
        var menu = Add<menuScript>("Menu");
        menu.gameObject.AddComponent<StartAppBackPlugin>();
        menu.quitMenu = Add<Canvas>("QuitMenu");
        menu.btnPlay = Add<Button>("Play");
        menu.btnContinue = Add<Button>("Continue");
        menu.btnExit = Add<Button>("Exit");
        return menu;
    }

    public static FloatingPlayer2dController Hero(float x, float y)
    {
        var hero = Add<FloatingPlayer2dController>("Hero");
        // Tagged Hero and given a non-trigger box collider, so he can touch the triggers that
        // Trigger builds.
        hero.tag = "Hero";
        hero.gameObject.AddComponent<Animator>();
        hero.gameObject.AddComponent<BoxCollider2D>();
        hero.transform.position = new Vector3(x, y);
        return hero;
    }

    public static T Trigger<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        var script = Add<T>(name);
        // Only this collider is a trigger; the AudioSource and Animator are what the tests read
        // for sound and open or closed state.
        script.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        script.gameObject.AddComponent<AudioSource>();
        script.gameObject.AddComponent<Animator>();
        script.transform.position = new Vector3(x, y);
        return script;
    }

    public static EnemyController Enemy(float x, float y)
    {
        var enemy = Add<EnemyController>("Enemy");
        enemy.tag = "DinamicObjects";
        enemy.gameObject.layer = 8;
        enemy.gameObject.AddComponent<BoxCollider2D>();
        enemy.transform.position = new Vector3(x, y);
        return enemy;
    }

    // The enemy's sight cone, whose rays pass through the enemies' layer 8.
    public static LookZoneContr Cone(EnemyController enemy)
    {
        var cone = Add<LookZoneContr>("Cone");
        cone.gameObject.AddComponent<MeshFilter>();
        cone.gameObject.AddComponent<MeshRenderer>();
        cone.transform.SetParent(enemy.transform);
        // SetParent keeps the world position, so the cone is moved onto the enemy explicitly,
        // which leaves it at local zero.
        cone.transform.position = enemy.transform.position;
        cone.host = enemy.transform;
        // ~(1 << 8) keeps every layer but 8; 1 | 1 << 9 is 1 | 512 = 513, layers 0 and 9, because
        // << binds tighter than |, and WorldTests puts its wall on layer 9.
        cone.mask = ~(1 << 8);
        cone.mask_visible = 1 | 1 << 9;
        cone.red = new Material();
        cone.green = new Material();
        return cone;
    }

    // What the game and the stand-ins write to the console while the action runs.
    public static string Logged(Action action)
    {
        TextWriter original = System.Console.Out;
        var written = new StringWriter();
        System.Console.SetOut(written);
        // finally restores the console even when the action throws, so later tests still write to
        // the real output.
        try { action(); }
        finally { System.Console.SetOut(original); }
        return written.ToString();
    }
}
