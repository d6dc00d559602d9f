/*
 * Main sets the platform and a fresh temporary data folder, and Build wires the canvas, background
 * and loading widgets into GameRoot. Main then pumps frames and prints each change of the loading
 * text. At the end it prints the recorded robot-link calls and the final background size and UI
 * reference resolution.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part of the start and no more: builds the objects that GameRoot's scene holds,
/// adds GameRoot, activates it, sends the first focus and runs frames until start-up is over.
/// </summary>
public static class ExampleScene
{
    /// <summary>
    /// GameRoot with its scene; Awake has run.
    /// </summary>
    public static GameRoot Build()
    {
        GameObject canvas = new GameObject("Canvas");
        RectTransform canvasRT = (RectTransform)canvas.transform;
        canvasRT.sizeDelta = new Vector2(Screen.width, Screen.height);

        GameObject root = new GameObject("GameRoot");
        // Kept inactive until every field below is assigned. Awake runs on activation, so it never
        // sees those fields null.
        root.SetActive(false);
        GameRoot game = root.AddComponent<GameRoot>();
        game.canvasRT = canvasRT;
        game.UICanvas = new List<CanvasScaler> { canvas.AddComponent<CanvasScaler>() };

        game.img = Child(canvas, "Background").AddComponent<Image>();
        // A blank 1280x720 texture, with a rect covering all of it and a centred pivot, gives the
        // background a sprite of known size.
        game.img.sprite = Sprite.Create(new Texture2D(1280, 720), new Rect(0, 0, 1280, 720), Vector2.one * 0.5f);
        game.imgRT = game.img.rectTransform;

        game.loadGameObject = Child(canvas, "Loading");
        game.Img_ProcessBg = Child(game.loadGameObject, "ProcessBg");
        game.loadingImage = Child(game.Img_ProcessBg, "Process").AddComponent<Image>();
        game.loadingText = Child(game.loadGameObject, "LoadingText").AddComponent<Text>();

        root.SetActive(true);
        return game;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    public static void Main()
    {
        // Set before Build, because GameRoot's Awake runs inside Build, at SetActive(true).
        Application.platform = RuntimePlatform.Android;
        Application.persistentDataPath = Directory.CreateTempSubdirectory("robot-app-").FullName;
        GameRoot game = Build();
        Frames.Focus(true);

        string shown = null;
        // Runs at most 500 frames and stops early once the loading text reads LuaInitComplete.
        // Because shown starts null, the first frame's text is printed unless that text is also
        // null.
        for (int frame = 0; frame < 500 && shown != "LuaInitComplete"; frame++)
        {
            Frames.Update();
            if (game.loadingText.text != shown)
            {
                shown = game.loadingText.text;
                Console.WriteLine("screen: " + shown);
            }
        }
        foreach (string call in com.example.demotest.RobotManager.calls)
        {
            Console.WriteLine("robot link: " + call);
        }
        Console.WriteLine("background " + game.imgRT.sizeDelta + ", UI reference " + game.UICanvas[0].referenceResolution);
    }
}
