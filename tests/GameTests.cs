/*
 * Plays the main level through Play's helpers: ToGame boots into scene 2, Do runs typed commands
 * such as hold, wait, click and show, and Put drops the player at a point and runs a frame so
 * contact with things there takes effect. Each test then reads transforms, Life fields, UI images
 * and texts, and audio sources to check swimming, pickups, cages, the mine, the parabol's hybrid
 * form, the Fin trigger and the scenery. Every test starts with ToGame, so none depends on the
 * state another left behind.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameTests
{
    [Fact]
    public void SwimmingMovesTurnsAndTiltsWithItsSound()
    {
        ToGame();
        var sfxMove = Get<AudioSource>("SfxMove");
        // Holding right for half a second is expected to carry the player from x 0 to 2.4 with the
        // move sound playing.
        Do("hold right 0.5");
        Assert.Equal(2.4f, Player.position.x, 3);
        Assert.True(sfxMove.isPlaying);
        Do("wait 0.1", "hold left 0.3");
        // Turning round shows as a yaw of 180, and the short wait plus 0.3 s to the left bring x
        // back from 2.4 to 1.1.
        Assert.Equal(180, Player.eulerAngles.y, 3);
        Assert.Equal(1.1f, Player.position.x, 3);
        Do("hold up 1", "hold left 0.5", "wait 0.1");
        // Up then left leaves a tilt of 45 on z, and after 0.1 s with no key held the move sound
        // has stopped.
        Assert.Equal(45, Player.eulerAngles.z, 3);
        Assert.Equal(1.77f, Player.position.y, 2);
        Assert.False(sfxMove.isPlaying);
        Do("hold down 2");
        // Holding down tilts the other way: 315 is -45, because Unity reports Euler angles between
        // 0 and 360.
        Assert.Equal(315, Player.eulerAngles.z, 3);
    }

    // The limits bring the player back at every physics step, so it never gets further than one step past them.
    [Fact]
    public void SwimmingStaysInsideTheLevel()
    {
        ToGame();
        Put(-8, 0);
        Do("hold left 1");
        Assert.InRange(Player.position.x, -9.11f, -9);
        Put(165, 0);
        Do("hold right 1");
        Assert.InRange(Player.position.x, 166, 166.11f);
        Put(0, 5);
        Do("hold up 0.5", "hold right 1");
        Assert.InRange(Player.position.y, 6, 6.08f);
    }

    [Fact]
    public void CameraKeepsItsLeadOnThePlayer()
    {
        ToGame();
        Do("hold right 1");
        // The camera keeps 5 units ahead of the player on x; after the parabol this lead is
        // expected to flip to -5.
        Assert.Equal(Player.position.x + 5, GameObject.Find("Main Camera").transform.position.x, 3);
    }

    [Fact]
    public void GoodPlanktonHealsAndTheSeventhTurnsTheTadpoleIntoAFish()
    {
        ToGame();
        var life = Get<Life>("Player");
        var sfx = Get<AudioSource>("SfxGetLife");
        // Life starts below full so the heal can be seen: 0.5 plus 0.3 gives 0.8, evolution rises
        // by 0.15, and both bars show the same values.
        life.currentLife = 0.5f;
        Put(4, 0);
        Assert.Equal(0.8f, life.currentLife, 3);
        Assert.Equal(0.15f, life.currentEvo, 3);
        Assert.Equal(0.8f, Get<Image>("ImgLife").fillAmount, 3);
        Assert.Equal(0.15f, Get<Image>("ImgEvo").fillAmount, 3);
        Assert.True(sfx.isPlaying);
        // A pitch of 1.5 marks a good pickup; bad plankton plays the same source at 0.5.
        Assert.Equal(1.5f, sfx.pitch);
        Assert.Null(GameObject.Find("PlanctonGood0"));
        Do("wait 1.1");
        Assert.False(sfx.isPlaying);
        // The other six lie every 2 units from x 6 to 16. Seven gains of 0.15 reach 1.05, so idEvo
        // becomes 1, evolution restarts at 0, life is held at 1, and the child model is the fish
        // clone.
        for (int i = 1; i < 7; i++)
        {
            Put(4 + 2 * i, 0);
        }
        Assert.Equal(1, life.currentLife);
        Assert.Equal(1, life.idEvo);
        Assert.Equal(0, life.currentEvo);
        Assert.Equal("Poisson(Clone)", Player.GetChild(0).name);
    }

    [Fact]
    public void BadPlanktonHurtsAndKills()
    {
        ToGame();
        var life = Get<Life>("Player");
        // Bad plankton at y -3 takes 0.15 each: 1 becomes 0.85, and seven hits (1.05) leave life
        // at 0 and put up the death text.
        Put(4, -3);
        Assert.Equal(0.85f, life.currentLife, 3);
        Assert.Equal(0.5f, Get<AudioSource>("SfxGetLife").pitch);
        for (int i = 1; i < 7; i++)
        {
            Put(4 + 2 * i, -3);
        }
        Assert.Equal(0, life.currentLife);
        Assert.Equal("Tu es mort !", Get<Text>("TxtExplain").text);
    }

    [Fact]
    public void MineBobsTurnsSendsWavesAndSoundsHalfTheTime()
    {
        ToGame();
        // Frames are stepped one at a time so the bobbing, the wave spawns and the sound can be
        // sampled at exact frames.
        var mine = GameObject.Find("Mine").transform;
        var sound = Get<AudioSource>("SfxMine");
        // Both extremes start at 4, so they only widen once the mine moves past that height.
        float low = 4, high = 4;
        for (int frame = 1; frame <= 310; frame++)
        {
            Host.Frame();
            low = System.Math.Min(low, mine.position.y);
            high = System.Math.Max(high, mine.position.y);
            if (frame == 60 || frame == 110)
            {
                // Integer division gives 1 wave at frame 60 and 2 at frame 110.
                Assert.Equal(frame / 50, Count("Ondes(Clone)"));
            }
            if (frame % 100 == 0 || frame == 310)
            {
                // The sound is expected at frames 100, 300 and 310 but not at 200.
                Assert.Equal(frame != 200, sound.isPlaying);
            }
        }
        Assert.InRange(low, 2.97f, 3);
        Assert.InRange(high, 5, 5.03f);
        Assert.NotEqual(0, mine.eulerAngles.z);
    }

    [Fact]
    public void AWaveCagesThePlayerThenTheGameIsOver()
    {
        ToGame();
        // Waiting at (30, -2) lets a wave reach the player. The cage then sits 2 units ahead on x,
        // the explosion sound plays, and the player has dropped below y -3.
        Put(30, -2);
        Do("wait 2.5");
        var life = Get<Life>("Player");
        Assert.True(life.cCage != null);
        Assert.True(Get<AudioSource>("SfxExplosion").isPlaying);
        Assert.Equal(Player.position.x + 2, life.cCage.transform.position.x, 3);
        Assert.True(Player.position.y < -3);
        // Two more seconds bring the capture text, and retrying reloads a level with no cage.
        Do("wait 2");
        Assert.Equal("Tu as ete capture !", Get<Text>("TxtExplain").text);
        Do("click BtnRetry", "wait 0.02");
        Assert.True(Get<Life>("Player").cCage == null);
    }

    [Fact]
    public void TheMineCagesToo()
    {
        ToGame();
        Put(30, 4);
        // Touching the mine cages at once, and a second contact at its height adds no second cage
        // clone.
        Assert.True(Get<Life>("Player").cCage != null);
        Put(30, GameObject.Find("Mine").transform.position.y);
        Assert.Equal(1, Count("Cage(Clone)"));
    }

    [Fact]
    public void TouchingTheCageFreesTheBonus()
    {
        ToGame();
        var cage = GameObject.Find("Cage");
        // The cage is built from four child rigidbodies. The bonus is read now because the cage is
        // destroyed on contact.
        var pieces = Enumerable.Range(0, 4).Select(i => cage.transform.GetChild(i).GetComponent<Rigidbody>()).ToArray();
        var bonus = cage.GetComponent<Cage>().objBonus;
        Put(20.8f, 0);
        Assert.True(Get<AudioSource>("SfxCage").isPlaying);
        Assert.All(pieces, p => Assert.True(p.useGravity && Vector3.SqrMagnitude(p.velocity) > 1));
        // Unity's overloaded == reports a destroyed object as null, while Assert.Null would not
        // see it that way.
        Assert.True(cage == null);
        // The bonus is unparented, so it outlives the cage and can still be found by name.
        Assert.Null(bonus.transform.parent);
        Assert.Same(bonus, GameObject.Find("PlanctonGoodBonus"));
    }

    [Fact]
    public void TheParabolMakesTheHybridAndOpensTheWayBack()
    {
        ToGame();
        Do("wait 1.1");
        var life = Get<Life>("Player");
        // Life is lowered first so that the refill to 1 at the parabol can be seen.
        life.currentLife = 0.5f;
        var bloc = GameObject.Find("BlocDebutJeu");
        Put(50, 0);
        Assert.Equal(2, life.idEvo);
        Assert.Equal("Poisson_hybride(Clone)", Player.GetChild(0).name);
        Assert.True(life.parabolHybrid.activeSelf);
        Assert.Equal(1, life.currentLife);
        // The camera lead flips to the left, and removing BlocDebutJeu opens the way back toward
        // Fin.
        Assert.Equal(-5, Get<CamFollow>("Main Camera").distance.x);
        Assert.NotNull(GameObject.Find("Fin"));
        Assert.NotNull(GameObject.Find("IndicFin"));
        Assert.True(bloc == null);
        Assert.Null(GameObject.Find("Parabol"));
        // Once in hybrid form, standing on a wave does not cage the player.
        var wave = GameObject.Find("Ondes(Clone)").transform.position;
        Put(wave.x, wave.y);
        Assert.True(life.cCage == null);
    }

    [Fact]
    public void TheHybridsMissileDestroysTheMine()
    {
        ToGame();
        // The player becomes the hybrid first. At x 25 a missile then spawns at y 1, and within a
        // second both it and the mine are gone.
        Put(50, 0);
        Put(25, 0);
        var missile = GameObject.Find("Missile(Clone)");
        Assert.Equal(1, missile.transform.position.y, 3);
        Do("wait 1");
        Assert.True(missile == null);
        Assert.Null(GameObject.Find("Mine"));
    }

    [Fact]
    public void FinLoadsTheEndingOnlyAfterTheParabol()
    {
        ToGame();
        // Fin leaves the game in scene 2 before the parabol and loads scene 3 after it.
        Put(-7, 0);
        Assert.Equal(2, Scene);
        Put(50, 0);
        Put(-7, 0);
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void PlanktonColourEasesBetweenItsTwoColours()
    {
        // PlanctonGood3 eases from green toward blue and back over about a second each way, and
        // the emission colour that show prints matches currentColo.
        ToGame();
        var plancton = Get<Plancton>("PlanctonGood3");
        Do("wait 0.9");
        Assert.True(plancton.currentColo.g > 0.8f && plancton.currentColo.b < 0.1f);
        Do("wait 1");
        Assert.True(plancton.currentColo.b > 0.6f);
        Do("wait 1");
        Assert.True(plancton.currentColo.b < 0.2f);
        Assert.Contains("_EmisColor=" + plancton.currentColo, Do("show PlanctonGood3"));
    }

    [Fact]
    public void LandscapeScattersItsRocksUnderTheFolder()
    {
        ToGame();
        // Twenty rocks sit under Rocks, each inside the level's x limits, on the floor at y -5,
        // between z 2 and 6, and scaled 1 to 3 on every axis.
        var rocks = GameObject.Find("Rocks").transform;
        Assert.Equal(20, rocks.childCount);
        for (int i = 0; i < 20; i++)
        {
            var rock = rocks.GetChild(i);
            Assert.InRange(rock.position.x, -9, 166);
            Assert.Equal(-5, rock.position.y, 3);
            Assert.InRange(rock.position.z, 2, 6);
            Assert.All(new[] { rock.localScale.x, rock.localScale.y, rock.localScale.z }, s => Assert.InRange(s, 1, 3));
        }
    }

    [Fact]
    public void SandOffsetGrowsWithTime()
    {
        ToGame();
        // The sand's detail map offset grows by 0.1 on x per second: 0.10 after one second and
        // 0.20 after two.
        Assert.Contains("_DetailAlbedoMap=(0.10, 0.00)", Do("wait 1", "show Sable"));
        Assert.Contains("_DetailAlbedoMap=(0.20, 0.00)", Do("wait 1", "show Sable"));
    }
}
