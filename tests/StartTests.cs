/*
 * Checks the menu, intro, tutorial, game-over and ending screens across scene loads, where build
 * index 0 is the menu, 1 the intro, 2 the game and 3 the ending. Each test boots afresh through
 * Host.Boot or ToGame and presses buttons by name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class StartTests
{
    [Fact]
    public void MenuStartLoadsTheIntroAndQuitMarksTheEnd()
    {
        Host.Boot(Scenes.Build);
        Do("click BtnStart");
        Assert.Equal(1, Scene);
        // Booting again returns to the menu, because the previous click left it.
        Host.Boot(Scenes.Build);
        Do("click BtnQuit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void MusicSurvivesTheSceneLoadsAndStaysOne()
    {
        ToGame();
        Assert.True(Get<AudioSource>("Music").isPlaying);
        // Zero life brings up the game-over buttons on the next frame. After going back to the
        // menu only one Music object exists, and it keeps playing.
        Get<Life>("Player").currentLife = 0;
        Do("wait 0.02", "click BtnMenu", "wait 0.02");
        Assert.Equal(1, Count("Music"));
        Assert.True(Get<AudioSource>("Music").isPlaying);
    }

    [Fact]
    public void IntroContinueLoadsTheGame()
    {
        ToGame();
        Assert.Equal(2, Scene);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void TutorialFreezesTimeTurnsThreePagesAndWraps()
    {
        Host.Boot(Scenes.Build);
        Do("click BtnStart", "click BtnContinuer", "click OpenTuto");
        Assert.NotNull(GameObject.Find("PanelTuto"));
        var text = Get<Text>("TxtTuto");
        Assert.StartsWith("<b>Deplacement", text.text);
        Do("click BtnNextTuto");
        Assert.StartsWith("<b>Evolution", text.text);
        Do("click BtnNextTuto");
        Assert.StartsWith("<b>Les mines", text.text);
        // The third click wraps to the first page. Holding right while the panel is open leaves x
        // at exactly 0.
        Do("click BtnNextTuto", "hold right 1");
        Assert.StartsWith("<b>Deplacement", text.text);
        Assert.Equal(0, Player.position.x);
        Do("click CloseTuto", "hold right 1");
        Assert.Null(GameObject.Find("PanelTuto"));
        // Once the panel is closed, the same hold moves the player past x 4.
        Assert.True(Player.position.x > 4);
    }

    [Fact]
    public void GameOverRetryReloadsAFreshGameAndMenuLoadsTheMenu()
    {
        ToGame();
        // While the player is alive no retry button is shown, and Do reports this in its output
        // instead of throwing.
        Assert.Contains("no BtnRetry button on screen", Do("click BtnRetry"));
        var life = Get<Life>("Player");
        life.currentLife = 0;
        Do("wait 0.02", "click BtnRetry", "wait 0.02");
        // Retry reloads the game, so the Life component is a new one at full life.
        Assert.NotSame(life, Get<Life>("Player"));
        Assert.Equal(1, Get<Life>("Player").currentLife);
        Get<Life>("Player").currentLife = 0;
        Do("wait 0.02", "click BtnMenu");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void EndingCameraOrbitsFacingItsTargetAndMenuLoadsTheMenu()
    {
        Host.Boot(Scenes.Build);
        // The ending scene is loaded directly. After a second the orbiting camera's position and
        // angles are checked to the stated decimals.
        UnityEngine.SceneManagement.SceneManager.LoadScene(3);
        Do("wait 1");
        var camera = GameObject.Find("Main Camera").transform;
        Assert.Equal(-4.9f, camera.position.x, 1);
        Assert.Equal(-8.72f, camera.position.z, 1);
        Assert.Equal(29.4f, camera.eulerAngles.y, 0);
        Assert.Equal(11.31f, camera.eulerAngles.x, 1);
        Do("click BtnMenu");
        Assert.Equal(0, Scene);
    }
}
