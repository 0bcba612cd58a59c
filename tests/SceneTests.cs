/*
 * Checks scene flow between the logo, menu, arena, credits and game over screens. Space on the
 * logo or credits opens the menu, and the menu buttons either switch scene on the next frame or
 * raise Application.quitting. Game over plays its loop once before Space returns to the logo.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class SceneTests
{
    [Theory]
    [InlineData("logo")]
    [InlineData("Credits")]
    public void SpaceOnTheLogoOrTheCreditsOpensTheMenu(string scene)
    {
        Load(scene);
        Run(1, KeyCode.Space);
        Assert.Equal("menu", Engine.sceneName);
    }

    [Fact]
    public void MenuButtonsOpenTheArenaAndCreditsAndQuit()
    {
        Load("menu");
        Find("Play").GetComponent<Button>().onClick.Invoke();
        Run(1);
        Assert.Equal("GGJ17", Engine.sceneName);

        Load("menu");
        Find("Credits").GetComponent<Button>().onClick.Invoke();
        Run(1);
        Assert.Equal("Credits", Engine.sceneName);

        Load("menu");
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Find("Quit").GetComponent<Button>().onClick.Invoke();
        // The handler is removed before the assertion so it does not stay attached for later
        // tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void GameOverPlaysLoopOnceAndSpaceOpensTheLogo()
    {
        Load("GameOver");
        Run(59);
        Assert.Equal(new[] { "loop" }, AudioSource.played);
        Run(1, KeyCode.Space);
        Assert.Equal("logo", Engine.sceneName);
    }
}
