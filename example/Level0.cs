using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Level 0 as the engine would load it: the objects of ../shared/scene.md, with blank sprites and
/// clips.
/// </summary>
public static class Level0
{
    public static void Build()
    {
        GameObject seed = Make("Seed", 0, 0, 0.3f);
        Rigidbody2D seedBody = seed.AddComponent<Rigidbody2D>();
        seedBody.mass = 0.5f;
        seedBody.isKinematic = true;
        seed.AddComponent<FireSpeed>();
        seed.SetActive(false);

        GameObject projectile = Make("EnemyProjectile", 0, 0, 0.4f);
        projectile.AddComponent<Rigidbody2D>().gravityScale = 0;
        projectile.AddComponent<enemyProjectile>();
        projectile.SetActive(false);

        GameObject enemy = Make("Enemy", 0, 0, 1, "enemy");
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<SpriteRenderer>();
        Enemy ai = enemy.AddComponent<Enemy>();
        ai.weaponry = projectile;
        ai.gunarm = enemy.transform;
        EnemyAnimation enemyAnimation = enemy.AddComponent<EnemyAnimation>();
        enemyAnimation.fps = 12;
        enemyAnimation.enemyIdol = Sprites("enemyIdol", 4);
        enemyAnimation.enemyAttack = Sprites("Enemie01_Yawn", 10);
        enemyAnimation.enemyDeath = Sprites("enemyDeath", 4);
        enemy.AddComponent<EnemySounds>().EnemySound = Sources(enemy, "enemyDeath", "enemyAttack", "enemyShout", "enemyStep");
        enemy.SetActive(false);

        AllMove allMove = new GameObject("Game").AddComponent<AllMove>();

        GameObject ground = Make("Ground", 0, -0.5f, 1, "GroundConnect");
        ground.GetComponent<Collider2D>().size = new Vector2(40, 1);
        ground.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "ground" };
        ground.AddComponent<replicateSprite>();

        GameObject zone = Make("Zone", 0, -10);
        zone.GetComponent<Collider2D>().size = new Vector2(200, 1);
        zone.AddComponent<Zone>();

        GameObject player = Make("Player", 0, 0.5f, 1, "Player");
        allMove.player = player;
        player.layer = 8;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        Movement movement = player.AddComponent<Movement>();
        movement.maxVelocity = 5;
        movement.maxJump = 8;
        movement.powerAmp = 10;
        PlayerAnimation playerAnimation = player.AddComponent<PlayerAnimation>();
        playerAnimation.fps = 24;
        playerAnimation.playerIdol = Sprites("playerIdol", 4);
        playerAnimation.playerWalk = Sprites("playerWalk", 6);
        playerAnimation.playerShoot = Sprites("playerShoot", 3);
        playerAnimation.playerJump = Sprites("playerJump", 4);
        playerAnimation.playerLand = Sprites("playerLand", 3);
        playerAnimation.playerDeath = Sprites("playerDeath", 4);
        AmmoManager ammo = player.AddComponent<AmmoManager>();
        ammo.Seed = seed;
        ammo.gunend = player.transform;

        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<Camstablize>();

        new GameObject("HP").AddComponent<Image>().gameObject.AddComponent<HP>();
        new GameObject("Power").AddComponent<Image>().gameObject.AddComponent<PowerBar>();
        new GameObject("Score").AddComponent<Text>().gameObject.AddComponent<Score>();

        GameObject sound = new GameObject("Sound");
        sound.AddComponent<soundBud>();
        soundFXManager effects = sound.AddComponent<soundFXManager>();
        effects.audioDictionary = Sources(sound, "hit", "jump", "walk", "land", "spare", "charge", "shoot");
        effects.audioDictionary[2].loop = true;
        effects.mainMusic = Sources(sound, "theme")[0];
        effects.soundfx = new AudioMixer { name = "SoundFX" };

        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        MusicSelector selector = music.AddComponent<MusicSelector>();
        selector.music = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "music" + i, length = 120 }).ToArray();
        selector.MasterMusicMixer = new AudioMixer { name = "Music" };
        selector.normal = new AudioMixerSnapshot { name = "Normal", audioMixer = selector.MasterMusicMixer };
        selector.fadeout = new AudioMixerSnapshot { name = "Fadeout", audioMixer = selector.MasterMusicMixer };
        music.AddComponent<musicR>();

        GameObject flower = new GameObject("Flower");
        flower.transform.position = new Vector3(-5, 0.5f, 0);
        FlowerControl leaves = flower.AddComponent<FlowerControl>();
        leaves.LeftSide = new[] { new GameObject("LeftLeaf"), new GameObject("LeftLeaf") };
        leaves.RightSide = new[] { new GameObject("RightLeaf"), new GameObject("RightLeaf") };
        AudioSource hum = Sources(flower, "hum")[0];
        hum.loop = true;
        hum.Play();
        flower.AddComponent<volumeAj>();

        GameObject spawner = new GameObject("Spawner");
        spawner.transform.position = new Vector3(0, 3, 0);
        enemySpawn spawn = spawner.AddComponent<enemySpawn>();
        spawn.xmin = -8;
        spawn.xman = 8;
        spawn.EPS = 1;
        spawn.enemyPrefab = enemy;

        Object.Instantiate(enemy, new Vector3(6, 0.5f, 0), Quaternion.identity);
    }

    /// <summary>An object at (x, y) with a square box of the given side.</summary>
    static GameObject Make(string name, float x = 0, float y = 0, float side = 1, string tag = "Untagged")
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<Collider2D>().size = new Vector2(side, side);
        return g;
    }

    static Sprite[] Sprites(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + "_" + i }).ToArray();
    }

    static AudioSource[] Sources(GameObject g, params string[] clips)
    {
        return clips.Select(clip =>
        {
            AudioSource source = g.AddComponent<AudioSource>();
            source.clip = new AudioClip { name = clip, length = 1 };
            return source;
        }).ToArray();
    }
}
