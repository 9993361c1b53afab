using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the engine's part: loads level 0, then reads lines of "KEYS FRAMES", holds those keys for
/// that many frames and prints what the screen and the speakers would show.
/// </summary>
public static class Program
{
    static readonly Dictionary<string, KeyCode> keyNames = new Dictionary<string, KeyCode>
    {
        ["left"] = KeyCode.LeftArrow,
        ["right"] = KeyCode.RightArrow,
        ["up"] = KeyCode.UpArrow,
        ["down"] = KeyCode.DownArrow,
        ["fire"] = KeyCode.LeftControl,
        ["esc"] = KeyCode.Escape
    };

    public static void Setup()
    {
        Engine.AddLayer("Player", 8);
        Engine.AddLevel(0, Level0.Build);
        Engine.Load(0);
    }

    static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Setup();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string[] keys = words.Length == 2 && words[0] != "none" ? words[0].Split('+') : new string[0];
            if (words.Length != 2 || !int.TryParse(words[1], out int frames) || frames < 0 || keys.Any(k => !keyNames.ContainsKey(k)))
            {
                Console.WriteLine("unreadable: " + line);
                continue;
            }
            Engine.held.Clear();
            Engine.held.UnionWith(keys.Select(k => keyNames[k]));
            for (int i = 0; i < frames && !Engine.quit; i++)
            {
                Engine.Frame();
            }
            if (Engine.quit)
            {
                Console.WriteLine("quit");
                return;
            }
            Console.WriteLine(Show());
        }
    }

    static string Show()
    {
        Transform player = AllMove._allMove.player.transform;
        Image hp = HP.health.GetComponent<Image>();
        AudioSource music = MusicSelector._musicSelector.GetComponent<AudioSource>();
        AudioMixerSnapshot snapshot = MusicSelector._musicSelector.MasterMusicMixer.snapshot;
        IEnumerable<string> enemies = Object.FindObjectsOfType<Enemy>().Select(e => At(e.transform) + " " + Shown(e.gameObject));
        IEnumerable<string> audible = Object.FindObjectsOfType<AudioSource>()
            .Where(s => s.isPlaying && !s.mute && s.volume > 0).Select(s => s.clip.name);
        return string.Format("t={0:0.00} player {1} {2} {3} | hp {4:0.00} ({5:0.00},{6:0.00},{7:0.00}) | power {8:0.00} | {9} | enemies {10} | seeds {11} shots {12} | audible {13} | music {14} {15}",
            Time.time, At(player), player.localScale.x < 0 ? "left" : "right", Shown(player.gameObject),
            hp.fillAmount, hp.color.r, hp.color.g, hp.color.b, PowerBar._pb.GetComponent<Image>().fillAmount,
            Score._score.GetComponent<Text>().text.Replace("\n", " "), string.Join(", ", enemies),
            Object.FindObjectsOfType<FireSpeed>().Length, Object.FindObjectsOfType<enemyProjectile>().Length,
            string.Join(" ", audible), music.clip.name, snapshot == null ? "-" : snapshot.name);
    }

    static string At(Transform t)
    {
        return string.Format("({0:0.00}, {1:0.00})", t.position.x, t.position.y);
    }

    static string Shown(GameObject g)
    {
        Sprite sprite = g.GetComponent<SpriteRenderer>().sprite;
        return sprite == null ? "-" : sprite.name;
    }
}
