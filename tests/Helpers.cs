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
        hero.tag = "Hero";
        hero.gameObject.AddComponent<Animator>();
        hero.gameObject.AddComponent<BoxCollider2D>();
        hero.transform.position = new Vector3(x, y);
        return hero;
    }

    // What the game and the stand-ins write to the console while the action runs.
    public static string Console(Action action)
    {
        TextWriter original = System.Console.Out;
        var written = new StringWriter();
        System.Console.SetOut(written);
        try { action(); }
        finally { System.Console.SetOut(original); }
        return written.ToString();
    }
}
