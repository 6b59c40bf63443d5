/*
 * Tests the main menu's scene behaviour through a shared base class that resets saved prefs, time
 * scale and the loaded scene before every test, since xUnit builds a new test-class instance per
 * test. Each test loads MainMenu through Load, which also runs one half-second frame so the
 * scene's startup code executes. The tests then call menu handlers or press keys and check which
 * objects are visible as a string of 1s and 0s.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

// The stand-in engine is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with no saved prefs and normal time, the host's scenes registered.
/// </summary>
public abstract class Fresh
{
    /// <summary>
    /// Static constructor: scene registration happens once per process, before the first test.
    /// </summary>
    static Fresh() { Register(); }

    protected Fresh()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        SceneManager.LoadScene("Empty");
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // Without this frame, the loaded scene's startup logic would not have run before the
        // assertions.
        Engine.RunFrame(0.5f);
    }

    protected static AudioSource Click() => GameObject.Find("buttonclick").GetComponent<AudioSource>();

    // Which of the objects are shown, "1" or "0" each.
    protected static string Shown(params GameObject[] objects) => string.Concat(System.Array.ConvertAll(objects, o => o.activeSelf ? "1" : "0"));
}

public class MenuTests : Fresh
{
    [Fact]
    public void MainMenuStart()
    {
        Time.timeScale = 0;
        Advertisement.isInitialized = false;
        Load("MainMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Advertisement.isInitialized);
        Assert.Equal("100", Shown(MenuButtons, RateUsDialog, ExitDialog));
        // Prefs persist across loads within one test, so the rate dialog stays hidden on the first
        // two loads. It appears on the third, replacing the menu buttons rather than overlaying
        // them.
        Load("MainMenu");
        Assert.Equal("100", Shown(MenuButtons, RateUsDialog, ExitDialog));
        Load("MainMenu");
        Assert.Equal("010", Shown(MenuButtons, RateUsDialog, ExitDialog));
    }

    [Fact]
    public void RateDialogNeverShowsOnceRated()
    {
        // Even with this counter pref preset, the rated flag alone keeps the dialog hidden.
        PlayerPrefs.SetInt("ShowRateDialog", 3);
        PlayerPrefs.SetInt("AlreadyRated", 1);
        Load("MainMenu");
        Assert.Equal("10", Shown(MenuButtons, RateUsDialog));
    }

    [Fact]
    public void Play()
    {
        Load("MainMenu");
        var click = Click();
        Menu.PlayButtonClicked();
        Assert.True(click.isPlaying);
        // No frame is run here, so both the click sound and the scene switch happen inside the
        // handler call itself.
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RateUsDialog_LikeAndLater()
    {
        Load("MainMenu");
        Menu.ShowRateDialog();
        Menu.LaterButtonClicked();
        Assert.Equal("10", Shown(MenuButtons, RateUsDialog));
        // Later only hides the dialog; the rated flag stays unset.
        Assert.Equal(0, PlayerPrefs.GetInt("AlreadyRated"));
        Menu.ShowRateDialog();
        Menu.LikeButtonClicked();
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
        Assert.Equal("market://details?id=com.example.taxigame", Application.openedURL);
        Assert.Equal("10", Shown(MenuButtons, RateUsDialog));
    }

    [Fact]
    public void ExitDialog_EscapeOrQuit()
    {
        Load("MainMenu");
        Input.PressKey(KeyCode.Escape);
        Engine.RunFrame(0.5f);
        Assert.True(Click().isPlaying);
        Assert.Equal("01", Shown(MenuButtons, ExitDialog));
        Menu.NoButtonClicked();
        Assert.Equal("10", Shown(MenuButtons, ExitDialog));
        // Cleared first so the later assertion shows that Yes set the flag.
        Application.quitRequested = false;
        Menu.QuitButtonClicked();
        // The quit button reopens the exit dialog instead of quitting.
        Assert.True(ExitDialog.activeSelf);
        Menu.YesButtonClicked();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MoreApps()
    {
        Load("MainMenu");
        Menu.MoreAppsButtonClicked();
        Assert.Equal("market://search?q=pub:Example Games", Application.openedURL);
    }
}
