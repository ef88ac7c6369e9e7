/*
 * Menu level selection: each loadSceneN stores N in MySinglentonManager.Instance.level and then
 * loads the scene named "loading". Whatever runs after the scene change reads the chosen level
 * from that shared singleton, not from a parameter. loadmenu sets the level back to 0 and loads
 * "menu" directly. On Awake, loadLevels unlocks level buttons up to the saved maximum.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


public class Admin : MonoBehaviour
{
    void Awake()
    {
        // Awake runs before any Start and before the first frame, so the buttons are unlocked
        // before the player can click anything.
        loadLevels();
    }

    public void loadScene0()
    {
        // The level is written before the scene is switched, and the value stays on
        // MySinglentonManager.Instance for the next scene. loadScene1 through loadScene20 repeat
        // this two-step pattern, each with its own index.
        MySinglentonManager.Instance.level = 0;
        Application.LoadLevel("loading");
    }

    public void loadScene1()
    {
        MySinglentonManager.Instance.level = 1;
        Application.LoadLevel("loading");
    }

    public void loadScene2()
    {
        MySinglentonManager.Instance.level = 2;
        Application.LoadLevel("loading");
    }

    public void loadScene3()
    {
        MySinglentonManager.Instance.level = 3;
        Application.LoadLevel("loading");
    }

    public void loadScene4()
    {
        MySinglentonManager.Instance.level = 4;
        Application.LoadLevel("loading");
    }

    public void loadScene5()
    {
        MySinglentonManager.Instance.level = 5;
        Application.LoadLevel("loading");
    }

    public void loadScene6()
    {
        MySinglentonManager.Instance.level = 6;
        Application.LoadLevel("loading");
    }

    public void loadScene7()
    {
        MySinglentonManager.Instance.level = 7;
        Application.LoadLevel("loading");
    }

    public void loadScene8()
    {
        MySinglentonManager.Instance.level = 8;
        Application.LoadLevel("loading");
    }

    public void loadScene9()
    {
        MySinglentonManager.Instance.level = 9;
        Application.LoadLevel("loading");
    }
    public void loadScene10()
    {
        MySinglentonManager.Instance.level = 10;
        Application.LoadLevel("loading");
    }
    public void loadScene11()
    {
        MySinglentonManager.Instance.level = 11;
        Application.LoadLevel("loading");
    }
    public void loadScene12()
    {
        MySinglentonManager.Instance.level = 12;
        Application.LoadLevel("loading");
    }
    public void loadScene13()
    {
        MySinglentonManager.Instance.level = 13;
        Application.LoadLevel("loading");
    }

    public void loadScene14()
    {
        MySinglentonManager.Instance.level = 14;
        Application.LoadLevel("loading");
    }

    public void loadScene15()
    {
        MySinglentonManager.Instance.level = 15;
        Application.LoadLevel("loading");
    }
    public void loadScene16()
    {
        MySinglentonManager.Instance.level = 16;
        Application.LoadLevel("loading");
    }
    public void loadScene17()
    {
        MySinglentonManager.Instance.level = 17;
        Application.LoadLevel("loading");
    }
    public void loadScene18()
    {
        MySinglentonManager.Instance.level = 18;
        Application.LoadLevel("loading");
    }
    public void loadScene19()
    {
        MySinglentonManager.Instance.level = 19;
        Application.LoadLevel("loading");
    }
    public void loadScene20()
    {
        MySinglentonManager.Instance.level = 20;
        Application.LoadLevel("loading");
    }
    public void loadmenu()
    {
        // Sets the level back to 0 so a stale choice is not carried around. The menu scene is
        // loaded directly rather than through the loading scene.
        MySinglentonManager.Instance.level = 0;
        Application.LoadLevel("menu");
    }


    public void loadLevels()
    {
        // The return value is discarded, and the loop reads max_level from the singleton instead.
        // Anything this call stores there has to be in place before the loop runs.
        SaveLoad.GetMaxLevel();
        // The bound is inclusive: with max_level 3, Button0 through Button3 become interactable.
        // Buttons are found by name, so each must be named "Button" plus its index. Buttons above
        // max_level keep the interactable state the scene gave them.
        for (int i = 0; i <= MySinglentonManager.Instance.max_level; i++)
            GameObject.Find("Button" + i).GetComponent<Button>().interactable = true;
    }
}
