/*
 * Each xUnit fact starts with Play.Level, so no scene state carries over from another fact. It
 * then drives frames with Play.Run while holding keys, and checks the physics values, sprite
 * names, sound sources and UI fills that the game's scripts produced. Run replaces the held keys
 * on every call, so a Run without keys releases everything, and several facts use that to check
 * that motion or charging stops. The singletons AllMove._allMove, PowerBar._pb, HP.health,
 * Score._score and soundFXManager._soundFXManager are read directly. Play.Sound indexes the sound
 * manager's audioDictionary: index 2 is checked while walking, 5 while charging and 6 after a
 * shot.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of ../shared/jobs.md, on the example's level 0.</summary>
public class JobTests
{
    [Fact]
    public void Walk()
    {
        Play.Level();
        Rigidbody2D body = Play.Player.GetComponent<Rigidbody2D>();
        Play.Run(10, KeyCode.RightArrow);
        Assert.True(Play.Player.transform.position.x > 0.5f);
        // Holding RightArrow is expected to set a horizontal velocity of exactly 5, with an x
        // scale of 1 while facing right.
        Assert.Equal(5, body.velocity.x);
        Assert.Equal(1, Play.Player.transform.localScale.x);
        Assert.StartsWith("playerWalk", Play.Sprite(Play.Player));
        // Sound 2 must play unmuted while walking, while JumpAndLand expects it muted in the air.
        Assert.True(Play.Sound(2).isPlaying && !Play.Sound(2).mute);
        float x = Play.Player.transform.position.x;
        Play.Run(10, KeyCode.LeftArrow);
        Assert.Equal(-1, Play.Player.transform.localScale.x);
        Assert.Equal(-5, body.velocity.x);
        Assert.True(Play.Player.transform.position.x < x);
        // A run with no keys clears the held set, so one frame is enough for the horizontal
        // velocity to drop to 0.
        Play.Run(1);
        Assert.Equal(0, body.velocity.x);

        GameObject scaled = new GameObject("Scaled");
        scaled.transform.localScale = new Vector3(2, 1, 1);
        // FlipMe on an object with an x scale of 2 must leave that scale at 2.
        AllMove._allMove.FlipMe(scaled);
        Assert.Equal(2, scaled.transform.localScale.x);
    }

    [Fact]
    public void JumpAndLand()
    {
        Play.Level();
        Rigidbody2D body = Play.Player.GetComponent<Rigidbody2D>();
        Play.Run(3);
        Play.Run(1, KeyCode.UpArrow);
        // A single frame of UpArrow is expected to give a jump velocity of 8 and start sound 1.
        Assert.Equal(8, body.velocity.y);
        Assert.True(Play.Sound(1).isPlaying);
        Play.Run(10, KeyCode.RightArrow);
        Assert.StartsWith("playerJump", Play.Sprite(Play.Player));
        Assert.True(Play.Sound(2).mute);
        float climb = body.velocity.y;
        // UpArrow in the air must not restart the jump: the vertical velocity keeps falling below
        // the value read a frame earlier.
        Play.Run(1, KeyCode.UpArrow);
        Assert.True(body.velocity.y < climb);

        List<string> shown = new List<string>();
        // Within these 80 frames the landing sprite playerLand_0 must show at least once. Landing
        // also plays sound 3 and unmutes the walk sound, and 20 idle frames later the idle sprite
        // shows.
        for (int i = 0; i < 80; i++)
        {
            Play.Run(1, KeyCode.RightArrow);
            shown.Add(Play.Sprite(Play.Player));
        }
        Assert.Contains("playerLand_0", shown);
        Assert.True(Play.Sound(3).isPlaying);
        Assert.False(Play.Sound(2).mute);
        Play.Run(20);
        Assert.StartsWith("playerIdol", Play.Sprite(Play.Player));
    }

    [Fact]
    public void Ladder()
    {
        Play.Level();
        Play.Run(3);
        Movement movement = Play.Player.GetComponent<Movement>();
        Rigidbody2D body = Play.Player.GetComponent<Rigidbody2D>();
        // ladderToggle sets the gravity scale to 0, and the second call at the end restores it to
        // 1.
        movement.ladderToggle();
        Assert.Equal(0, body.gravityScale);
        Play.Run(10, KeyCode.UpArrow);
        Assert.Equal(5, body.velocity.y);
        Play.Run(1);
        float y = Play.Player.transform.position.y;
        Assert.True(y > 1);
        // With gravity off and no keys held, the height must not change over five frames.
        Play.Run(5);
        Assert.Equal(y, Play.Player.transform.position.y);
        Play.Run(5, KeyCode.DownArrow);
        Assert.Equal(-5, body.velocity.y);
        Assert.True(Play.Player.transform.position.y < y);
        // Holding and then releasing LeftControl on the ladder must neither leave charge sound 5
        // playing nor spawn a seed.
        Play.Run(5, KeyCode.LeftControl);
        Play.Run(1);
        Assert.False(Play.Sound(5).isPlaying);
        Assert.Empty(Play.All<FireSpeed>());
        movement.ladderToggle();
        Assert.Equal(1, body.gravityScale);
    }

    [Fact]
    public void ChargedShot()
    {
        Play.Level();
        Image power = PowerBar._pb.GetComponent<Image>();
        // 26 frames of LeftControl are expected to fill the power bar to half, and the bar's red
        // channel is expected to match the fill at 0.5.
        Play.Run(26, KeyCode.LeftControl);
        Assert.Equal(0.5f, power.fillAmount, 3);
        Assert.Equal(0.5f, power.color.r, 3);
        Assert.True(Play.Sound(5).isPlaying);
        Play.Run(1);
        // Releasing the key fires one seed. Equal x and y velocities of 6.08 mean a 45-degree
        // launch at about 8.6 units per second (6.08 × √2), and the bar drops back to 0.
        Rigidbody2D seed = Assert.Single(Play.All<FireSpeed>()).GetComponent<Rigidbody2D>();
        Assert.Equal(6.08f, seed.velocity.x, 3);
        Assert.Equal(6.08f, seed.velocity.y, 3);
        Assert.Equal(0, power.fillAmount);
        Assert.True(Play.Sound(6).isPlaying);
        List<string> shown = new List<string>();
        for (int i = 0; i < 8; i++)
        {
            Play.Run(1);
            shown.Add(Play.Sprite(Play.Player));
        }
        Assert.True(shown.Count(s => s == "playerShoot_0") >= 5);

        // One frame of LeftArrow turns the player. Ten one-frame taps of LeftControl must each
        // fire a seed, so even a one-frame charge shoots, and a seed fired facing left travels
        // left and up.
        Play.Run(1, KeyCode.LeftArrow);
        for (int i = 0; i < 10; i++)
        {
            Play.Run(1, KeyCode.LeftControl);
            Play.Run(1);
        }
        Assert.Equal(10, Play.All<FireSpeed>().Length);
        Rigidbody2D left = Play.All<FireSpeed>()[1].GetComponent<Rigidbody2D>();
        Assert.True(left.velocity.x < 0 && left.velocity.y > 0);
        // After 100 idle frames no seed is left, yet a later tap still fires a new one.
        Play.Run(100);
        Assert.Empty(Play.All<FireSpeed>());
        Play.Run(1, KeyCode.LeftControl);
        Play.Run(1);
        Assert.Single(Play.All<FireSpeed>());
    }

    [Fact]
    public void SeedKillsEnemyOnlyOnTheYawn()
    {
        Play.Level();
        GameObject enemy = Play.All<Enemy>()[0].gameObject;
        List<string> shown = new List<string>();
        Play.Run(1, KeyCode.LeftControl);
        Play.Run(1);
        GameObject seed = Play.All<FireSpeed>()[0].gameObject;
        // During the first 60 frames the seed is moved onto the enemy only while the enemy shows
        // Enemie01_Yawn_6.
        for (int i = 0; i < 60; i++)
        {
            if (Play.Sprite(enemy) == "Enemie01_Yawn_6")
            {
                seed.transform.position = enemy.transform.position;
            }
            Play.Run(1);
            shown.Add(Play.Sprite(enemy));
        }
        // The hit at Yawn_6 must not kill. With empty frames dropped and repeats collapsed, the
        // sprites before the first enemyIdol_0 must be exactly Enemie01_Yawn_0 to Enemie01_Yawn_9
        // in order, and the score stays 0.
        Assert.Equal(Enumerable.Range(0, 10).Select(i => "Enemie01_Yawn_" + i), shown.TakeWhile(s => s != "enemyIdol_0").Where(s => s != null).Distinct());
        Assert.Equal("-Score-\n0", global::Score._score.GetComponent<Text>().text);

        // The second seed is placed on the enemy at Yawn_7, the frame at which a hit is expected
        // to kill.
        while (Play.Sprite(enemy) != "Enemie01_Yawn_7")
        {
            Play.Run(1);
        }
        Play.Run(1, KeyCode.LeftControl);
        Play.Run(1);
        seed = Play.All<FireSpeed>().Last().gameObject;
        seed.transform.position = enemy.transform.position;
        Play.Run(1);
        // On the kill the seed is gone within one frame, the score reads 10 and enemy sound 0
        // plays. The death animation then rests on enemyDeath_3.
        Assert.True(seed == null);
        Assert.Equal("-Score-\n10", global::Score._score.GetComponent<Text>().text);
        Assert.True(enemy.GetComponent<EnemySounds>().EnemySound[0].isPlaying);
        Play.Run(100);
        Assert.Equal("enemyDeath_3", Play.Sprite(enemy));
    }

    [Fact]
    public void EnemyWandersUntilItSeesThePlayer()
    {
        Play.Level();
        GameObject enemy = Play.All<Enemy>()[0].gameObject;
        AudioSource step = enemy.GetComponent<EnemySounds>().EnemySound[3];
        // While the player is on layer 0 the enemy is expected to ignore it and wander. It turns
        // to an x scale of -1, plays step sound 3 on the way and fires nothing.
        Play.Player.layer = 0;
        bool stepped = false;
        while (enemy.transform.localScale.x != -1)
        {
            Play.Run(1);
            stepped |= step.isPlaying;
        }
        Assert.True(stepped);
        Assert.Empty(Play.All<enemyProjectile>());

        StringWriter log = new StringWriter();
        // Standard output is captured so that the name the enemy prints when it spots the player
        // can be checked.
        System.Console.SetOut(log);
        // Back on layer 8 and four units to the right, the player must be spotted within one
        // frame. The enemy fires one projectile, plays enemy sound 1 and shows a yawn sprite ten
        // frames later.
        Play.Player.layer = 8;
        Play.Player.transform.position = new Vector3(enemy.transform.position.x + 4, 0.5f, 0);
        Play.Run(1);
        Assert.Equal("Player", log.ToString().Trim());
        Assert.Single(Play.All<enemyProjectile>());
        Assert.True(enemy.GetComponent<EnemySounds>().EnemySound[1].isPlaying);
        Play.Run(10);
        Assert.StartsWith("Enemie01_Yawn", Play.Sprite(enemy));

        // With the player four units to the left, 200 frames must leave health at 0.96, which is 4
        // of 100 points as in HealthAndDeath. The step sound must be stopped and the x scale still
        // -1.
        Play.Player.transform.position = new Vector3(enemy.transform.position.x - 4, 0.5f, 0);
        Image hp = HP.health.GetComponent<Image>();
        Play.Run(200);
        Assert.Equal(0.96f, hp.fillAmount, 3);
        Assert.False(step.isPlaying);
        Assert.Equal(-1, enemy.transform.localScale.x);

        // A killed enemy must leave no projectile behind after 150 frames.
        enemy.GetComponent<Enemy>().kill();
        Play.Run(150);
        Assert.Empty(Play.All<enemyProjectile>());
    }

    [Fact]
    public void EnemyProjectile()
    {
        Play.Level();
        // After 51 frames the first shot must be within 0.1 of (3, 2) and tilted by a positive z
        // angle. Within 45 more frames it is destroyed, health drops to 0.96 and sound 0 plays.
        Play.Run(51);
        GameObject shot = Play.All<enemyProjectile>()[0].gameObject;
        Assert.Equal(3, shot.transform.position.x, 0.1f);
        Assert.Equal(2, shot.transform.position.y, 0.1f);
        Assert.True(shot.transform.rotation.eulerAngles.z > 0);
        Play.Run(45);
        Assert.True(shot == null);
        Assert.Equal(0.96f, HP.health.GetComponent<Image>().fillAmount, 3);
        Assert.True(Play.Sound(0).isPlaying);

        Play.Run(10);
        shot = Play.All<enemyProjectile>()[0].gameObject;
        // The next shot is dodged by moving the player to x = -10. It must still be destroyed
        // within 115 frames without lowering health further.
        Play.Player.transform.position = new Vector3(-10, 0.5f, 0);
        Play.Run(115);
        Assert.True(shot == null);
        Assert.Equal(0.96f, HP.health.GetComponent<Image>().fillAmount, 3);
    }

    [Fact]
    public void HealthAndDeath()
    {
        Play.Level();
        Play.Run(1);
        GameObject player = Play.Player;
        Image hp = HP.health.GetComponent<Image>();
        // 24 hits of 4 take 96 of the bar's 100 points, which gives a fill of 0.04, while the red
        // channel rises to 0.96.
        for (int i = 0; i < 24; i++)
        {
            player.GetComponent<Movement>().beenHit(4);
        }
        Assert.Equal(0.04f, hp.fillAmount, 3);
        Assert.Equal(0.96f, hp.color.r, 3);
        // The 25th hit reaches 100 points. Within two frames the player object is destroyed and
        // replaced by a new player with a full green bar, so the Image is fetched again.
        player.GetComponent<Movement>().beenHit(4);
        Play.Run(2);
        Assert.True(player == null);
        Assert.NotNull(Play.Player);
        hp = HP.health.GetComponent<Image>();
        Assert.Equal(1, hp.fillAmount);
        Assert.Equal(new Color(0, 230 / 255f, 17 / 255f), hp.color);
    }

    [Fact]
    public void KillZone()
    {
        Play.Level();
        Play.Run(1);
        GameObject enemy = Play.All<Enemy>()[0].gameObject;
        // Position (30, -9) is expected to lie in the kill zone. The enemy is destroyed within a
        // frame, and the player is destroyed and replaced by one at height 0.5.
        enemy.transform.position = new Vector3(30, -9, 0);
        Play.Run(1);
        Assert.True(enemy == null);
        GameObject player = Play.Player;
        player.transform.position = new Vector3(30, -9, 0);
        Play.Run(1);
        Assert.True(player == null);
        Assert.Equal(0.5f, Play.Player.transform.position.y);
    }

    [Fact]
    public void EnemySpawner()
    {
        Play.Level();
        // No enemy is spawned during the first 500 frames. The 501st frame adds one with x in [-8,
        // 8] and y in [2.9, 3], and the last enemy after 500 more frames is in the same height
        // band.
        Play.Run(500);
        Assert.Single(Play.All<Enemy>());
        Play.Run(1);
        Transform spawned = Play.All<Enemy>()[1].transform;
        Assert.InRange(spawned.position.x, -8, 8);
        Assert.InRange(spawned.position.y, 2.9f, 3);
        Play.Run(500);
        Assert.InRange(Play.All<Enemy>().Last().transform.position.y, 2.9f, 3);
    }

    [Fact]
    public void Score()
    {
        Play.Level();
        Text score = global::Score._score.GetComponent<Text>();
        Assert.Equal("-Score-\n0", score.text);
        // Each addScore adds to the total, and the text reads -Score-, a newline and the number.
        global::Score._score.addScore(10);
        global::Score._score.addScore(10);
        Assert.Equal("-Score-\n20", score.text);
    }

    [Fact]
    public void Music()
    {
        Play.Level();
        Play.Run(1);
        MusicSelector music = MusicSelector._musicSelector;
        AudioSource source = music.GetComponent<AudioSource>();
        Assert.Equal("music0", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Equal("Normal", music.MasterMusicMixer.snapshot.name);
        // applyMusic switches the mixer to the Fadeout snapshot. After afterMusicLoad and 11
        // frames, clip music2 plays under the Normal snapshot.
        music.applyMusic(2);
        Assert.Equal("Fadeout", music.MasterMusicMixer.snapshot.name);
        music.afterMusicLoad();
        Play.Run(11);
        Assert.Equal("music2", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Equal("Normal", music.MasterMusicMixer.snapshot.name);

        // After stopClip, a new applyMusic returns the snapshot to Normal without restarting
        // playback. reset followed by afterMusicLoad starts it again, and StartClip restarts a
        // stopped clip at once.
        music.stopClip();
        music.applyMusic(2);
        music.afterMusicLoad();
        Play.Run(11);
        Assert.Equal("Normal", music.MasterMusicMixer.snapshot.name);
        Assert.False(source.isPlaying);
        music.reset();
        music.afterMusicLoad();
        Play.Run(11);
        Assert.True(source.isPlaying);
        music.stopClip();
        music.StartClip();
        Assert.True(source.isPlaying);

        // Pausing sets the lowpass cutoff to 271 and unpausing sets it to 5000, and the sound
        // manager does the same on lowpassFX.
        music.pauseMusic();
        music.MasterMusicMixer.GetFloat("lowpass", out float cutoff);
        Assert.Equal(271, cutoff);
        music.unpauseMusic();
        music.MasterMusicMixer.GetFloat("lowpass", out cutoff);
        Assert.Equal(5000, cutoff);
    }

    [Fact]
    public void SoundEffects()
    {
        Play.Level();
        Play.Run(1);
        soundFXManager fx = soundFXManager._soundFXManager;
        // A plain playSound(4) ends within 55 frames. With true it keeps playing past 60 frames,
        // and after stopSound it still plays one more frame but ends within 45.
        fx.playSound(4);
        Assert.True(Play.Sound(4).isPlaying);
        Play.Run(55);
        Assert.False(Play.Sound(4).isPlaying);
        fx.playSound(4, true);
        Play.Run(60);
        fx.stopSound(4);
        Play.Run(1);
        Assert.True(Play.Sound(4).isPlaying);
        Play.Run(45);
        Assert.False(Play.Sound(4).isPlaying);

        // WalkDisable and WalkEnable only toggle mute on sound 2. Death stops the music selector's
        // source, and quitApp stops mainMusic.
        fx.WalkDisable();
        Assert.True(Play.Sound(2).mute);
        fx.WalkEnable();
        Assert.False(Play.Sound(2).mute);
        fx.pauseMusic();
        fx.soundfx.GetFloat("lowpassFX", out float cutoff);
        Assert.Equal(271, cutoff);
        fx.unpauseMusic();
        fx.soundfx.GetFloat("lowpassFX", out cutoff);
        Assert.Equal(5000, cutoff);
        fx.Death();
        Assert.False(MusicSelector._musicSelector.GetComponent<AudioSource>().isPlaying);
        fx.mainMusic.Play();
        fx.quitApp();
        Assert.False(fx.mainMusic.isPlaying);
    }

    [Fact]
    public void SoundOutlivesALevel()
    {
        Play.Level();
        Play.Run(1);
        soundFXManager fx = soundFXManager._soundFXManager;
        GameObject player = Play.Player;
        // Loading level 0 destroys the player within two frames. The sound manager keeps its
        // object and singleton, and exactly one soundBud exists, on that object.
        Application.LoadLevel(0);
        Play.Run(2);
        Assert.True(player == null);
        Assert.True(fx.gameObject != null);
        Assert.Same(fx, soundFXManager._soundFXManager);
        Assert.Same(fx.gameObject, Assert.Single(Play.All<soundBud>()).gameObject);
    }

    [Fact]
    public void SoundByDistance()
    {
        Play.Level();
        Play.Run(1);
        AudioSource hum = Play.All<volumeAj>()[0].GetComponent<AudioSource>();
        Assert.Equal(1, hum.volume);
        // The hum's volume is 1 at the start and 0 once the player stands at (1, 0.5).
        Play.Player.transform.position = new Vector3(1, 0.5f, 0);
        Play.Run(1);
        Assert.Equal(0, hum.volume);
    }

    [Fact]
    public void Flower()
    {
        Play.Level();
        // After 100 frames every left leaf must be at 90 degrees about z and every right leaf at
        // -90.
        Play.Run(100);
        FlowerControl flower = Play.All<FlowerControl>()[0];
        Assert.All(flower.LeftSide, leaf => Assert.Equal(90, leaf.transform.rotation.eulerAngles.z));
        Assert.All(flower.RightSide, leaf => Assert.Equal(-90, leaf.transform.rotation.eulerAngles.z));
    }

    [Fact]
    public void LevelCamera()
    {
        Play.Level();
        Play.Run(1);
        Transform camera = Play.All<Camstablize>()[0].transform;
        // A 30-degree roll of the camera must be undone within one frame.
        camera.Rotate(0, 0, 30);
        Play.Run(1);
        Assert.Equal(0, camera.rotation.eulerAngles.z);
    }

    [Fact]
    public void FixedSprite()
    {
        Play.Level();
        Play.Run(1);
        SpriteRenderer ground = Play.All<replicateSprite>()[0].GetComponent<SpriteRenderer>();
        // A replaced sprite must be set back to the one named ground within one frame.
        ground.sprite = new Sprite { name = "other" };
        Play.Run(1);
        Assert.Equal("ground", ground.sprite.name);
    }

    [Fact]
    public void Quit()
    {
        Play.Level();
        Play.Run(1);
        Assert.False(Engine.quit);
        // Engine.quit starts false, and one frame of Escape sets it.
        Play.Run(1, KeyCode.Escape);
        Assert.True(Engine.quit);
    }
}
