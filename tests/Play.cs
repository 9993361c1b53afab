/*
 * Level rebuilds the scene through Engine.Reset, a Random seed of 1 and Program.Setup, so every
 * fact sees the same random draws. Run holds the given keys for a number of frames.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the example's level 0 afresh and runs its frames with keys held.</summary>
static class Play
{
    public static void Level()
    {
        Engine.Reset();
        Random.InitState(1);
        Program.Setup();
    }

    public static void Run(int frames, params KeyCode[] keys)
    {
        Engine.held.Clear();
        Engine.held.UnionWith(keys);
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    public static GameObject Player => AllMove._allMove.player;

    public static T[] All<T>() where T : Component => Object.FindObjectsOfType<T>();

    public static string Sprite(GameObject g)
    {
        Sprite s = g.GetComponent<SpriteRenderer>().sprite;
        return s == null ? null : s.name;
    }

    public static AudioSource Sound(int id) => soundFXManager._soundFXManager.audioDictionary[id];
}
