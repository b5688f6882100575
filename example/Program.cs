/*
 * Wires up by hand what a Unity scene would hold (camera and background, a SoundManager with named
 * clips, an Objetos prefab, a GameManager), then calls Engine.Frame at 0.02 s until Engine.scene
 * is empty. Each frame, objects holding Objetos are sent OnMouseDown, like player clicks, until
 * the count from args[0] runs out. JogoTeste parses the console output.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: builds the scene and runs it, touching the first N objects (N: args[0]).
public static class Program
{
    public static void Main(string[] args)
    {
        // This is read before any Frame, so it shows only what FullScreenBackGround did in Awake,
        // because Start waits for the first frame.
        Console.WriteLine($"scale {Fundo(16 / 9f).transform.localScale.x:F2}");
        SoundManager som = new GameObject("Som").AddComponent<SoundManager>();
        som.theme = som.gameObject.AddComponent<AudioSource>();
        som.efeitos = som.gameObject.AddComponent<AudioSource>();
        som.temas = Clips("tema", 2);
        som.vozes = Clips("voz", 8);
        som.defesa = new AudioClip { name = "defesa" };
        som.loser = new AudioClip { name = "loser" };
        GameObject prefab = new("Objeto");
        prefab.AddComponent<Objetos>();
        // Once out of the scene, the prefab is neither updated nor clicked, while clones made by
        // Instantiate do join the scene.
        Engine.scene.Remove(prefab);
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.player = new("Jogador");
        gm.anim = gm.player.AddComponent<Animator>();
        gm.pontuacao = gm.gameObject.AddComponent<Text>();
        gm.imageGameOver = gm.gameObject.AddComponent<Image>();
        gm.Prefabs = new[] { prefab };
        gm.Points = new Vector3[] { new(-8, 0, 0), new(8, 0, 0) };
        gm.Velocitys = new[] { 4f, 6f };
        int n = int.Parse(args[0]);
        // The loop ends only when Engine.scene is empty, and in these stubs SceneManager.LoadScene
        // clears it whole.
        while (Engine.scene.Count > 0)
        {
            Engine.Frame(0.02f);
            foreach (GameObject o in Engine.scene.ToArray())
            {
                // Because of &&, n-- runs only for objects holding Objetos, so with n = 3 the
                // first three found are clicked; after that n goes negative and no more clicks are
                // sent.
                if (o.GetComponent(typeof(Objetos)) != null && n-- > 0) o.SendMessage("OnMouseDown");
            }
        }
        Console.WriteLine($"score {PlayerPrefs.GetInt("score", 0)} best {PlayerPrefs.GetInt("best", 0)}");
    }

    /// <summary>
    /// The camera sees 10 units high and 10 × aspect wide against a 10 by 5 sprite, and the tests
    /// expect scale 1.78 at 16/9 and 2 at 9/16.
    /// </summary>
    public static GameObject Fundo(float aspect)
    {
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        camera.orthographicSize = 5;
        camera.aspect = aspect;
        GameObject fundo = new("Fundo");
        fundo.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = new(new(10, 5, 0)) };
        fundo.AddComponent<FullScreenBackGround>();
        return fundo;
    }

    static AudioClip[] Clips(string nome, int n) => Enumerable.Range(0, n).Select(i => new AudioClip { name = nome + i }).ToArray();
}
