/*
 * Checks the game scripts end to end through the engine. Each test loads a scene and drives it
 * with key presses, axes, held buttons and clicks on drawn controls. It then runs frames and
 * asserts on screen settings, time scale, scene objects and the lines the GUI drew. Controls are
 * found by the text at the end of their drawn line and clicked just inside their top-left corner.
 * Level takes a seed so that the random generation repeats from run to run.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one class, so the tests run one at a time, each on a freshly loaded scene.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this resets static state an earlier test may
    /// have left: the quit flag, the left mouse button and the three axes used here. Time scale,
    /// screen settings and volume are not reset, so tests that depend on them set them first.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        Engine.Quit = false;
        Engine.Hold(0, false);
        foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X" })
            Engine.SetAxis(axis, 0);
    }

    static void Frames(int n)
    {
        for (; n > 0; n--)
            Engine.Frame();
    }

    static bool Shown(string text)
    {
        // Matches any drawn line whose text ends with these words after a space; the kind and
        // rectangle before them are ignored.
        return Engine.Drawn.Any(d => d.EndsWith(" " + text));
    }

    static float[] RectOf(string line)
    {
        // A drawn line reads "Kind x y width height text", so skipping the kind and taking four
        // words gives the rectangle in screen coordinates.
        return line.Split(' ').Skip(1).Take(4).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
    }

    // Clicks the control showing this text, then runs a frame more to show the new state.
    static void Click(string text)
    {
        // Labels are skipped so a label with the same text cannot take the click; the point 20
        // right and 1 down from the corner lies inside any control wider than 20 and taller than
        // 1.
        float[] r = RectOf(Engine.Drawn.First(d => !d.StartsWith("Label") && d.EndsWith(" " + text)));
        Engine.Click(r[0] + 20, r[1] + 1);
        // The first frame hands the click to OnGUI and loads any requested level at its end; the
        // second frame draws the resulting state.
        Frames(2);
    }

    static void Slide(float offset)
    {
        float[] r = RectOf(Engine.Drawn.First(d => d.StartsWith("Slider")));
        // The stub maps the click to leftValue + clamp((offset - 5) / (width - 10), 0, 1) times
        // the range, so the offset from the left edge picks the value.
        Engine.Click(r[0] + offset, r[1] + 1);
        Frames(2);
    }

    static void Key(KeyCode key)
    {
        Engine.Press(key);
        Engine.Frame();
    }

    static void Menu()
    {
        Engine.Load("mainmenu");
        Engine.Frame();
    }

    static Global Level(int seed)
    {
        Random.seed = seed;
        Engine.Load("level");
        Engine.Frame();
        // Global is fetched after the first frame, so its Start has already run.
        return GameObject.FindGameObjectWithTag("Global").GetComponent<Global>();
    }

    static Transform Player
    {
        get { return GameObject.FindGameObjectWithTag("Player").transform; }
    }

    static GameObject[] Blocks<T>() where T : Component
    {
        // Prefab blocks were taken out of the scene, so only placed blocks are counted.
        return Engine.Scene.Where(g => g.GetComponent<T>() != null).ToArray();
    }

    [Fact]
    public void PlayLoadsTheLevel()
    {
        Menu();
        Click("Играть");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Global"));
    }

    [Fact]
    public void VideoPicksSizeAndFullScreenAndSaves()
    {
        Menu();
        Click("Опции");
        Click("Видео");
        foreach ((float offset, string size) in new[] { (10f, "800x600"), (70f, "1024x768"), (130f, "1280x800"), (190f, "1440x900"), (249f, "1600x900") })
        {
            Slide(offset);
            Assert.True(Shown(size), size);
        }
        Click("На весь экран?");
        Assert.True(Shown("off На весь экран?"));
        Click("Сохранить");
        // Screen settings are static and outlive this test.
        Assert.Equal((1600, 900, false), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void AudioSetsTheVolume()
    {
        Menu();
        Click("Опции");
        Click("Аудио");
        // For a 200-wide slider from 0 to 1, (52.5 - 5) / 190 = 0.25, the volume asserted below.
        Slide(52.5f);
        Assert.Equal(0.25f, AudioListener.volume);
        Assert.True(Shown("25%"));
    }

    [Fact]
    public void AboutShowsTheAuthorBox()
    {
        Menu();
        Click("Об авторе");
        Assert.Contains(Engine.Drawn, d => d.StartsWith("Box") && d.Contains("Автор: Иван Иванов") && d.Contains("Версия сборки:"));
    }

    [Fact]
    public void ExitQuits()
    {
        Menu();
        Click("Выход");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void EachBackGoesToTheWindowItCameFrom()
    {
        Menu();
        Click("Об авторе");
        Click("Назад");
        Assert.True(Shown("Играть"));
        Click("Опции");
        BackFromVideoAndAudio();
        Assert.True(Shown("Играть"));
        // Escape in a level opens the pause menu, whose settings window must lead back to it,
        // shown by "Продолжить".
        Level(1);
        Key(KeyCode.Escape);
        Click("Настройки");
        BackFromVideoAndAudio();
        Assert.True(Shown("Продолжить"));
    }

    // From the options window: each of Video and Audio comes back to it, and its own "Назад" leaves it.
    static void BackFromVideoAndAudio()
    {
        foreach (string open in new[] { "Видео", "Аудио" })
        {
            Click(open);
            Click("Назад");
            // Both buttons being drawn means the options window is back.
            Assert.True(Shown("Видео") && Shown("Аудио"), open);
        }
        Click("Назад");
    }

    [Fact]
    public void PauseSettingsSetVideoAndAudio()
    {
        Level(1);
        Key(KeyCode.Escape);
        Click("Настройки");
        Click("Видео");
        Slide(10);
        Click("На весь экран?");
        Click("Сохранить");
        Assert.Equal((800, 600, false), (Screen.width, Screen.height, Screen.fullScreen));
        Click("Назад");
        Click("Аудио");
        Slide(199);
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Shown("100%"));
    }

    [Fact]
    public void LevelStartDrawsRequiredGenerationsAndRunsTime()
    {
        // Set to the opposite of what starting a level should leave, so the asserts prove that the
        // level's start sets them.
        Time.timeScale = 0;
        Screen.showCursor = true;
        Global glob = Level(1);
        Assert.InRange(glob.genInt, 100, 149);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Screen.showCursor);
        Assert.True(Screen.lockCursor);
        Assert.True(glob.m1.enabled && glob.m2.enabled);
    }

    [Fact]
    public void WalkingMovesTheWayThePlayerFaces()
    {
        Level(1);
        // 50 frames of 0.02 s are one second of game time, so 6 along z means a walking speed of
        // about 6 per second.
        Engine.SetAxis("Vertical", 1);
        Frames(50);
        Assert.Equal(6, Player.position.z, 0.2);
        Engine.SetAxis("Vertical", 0);
        // One frame of Mouse X 6 at the stub MouseLook's sensitivity 15 turns the player 90
        // degrees, and TransformDirection then maps forward (0, 0, 1) to (1, 0, 0).
        Engine.SetAxis("Mouse X", 6);
        Engine.Frame();
        Engine.SetAxis("Mouse X", 0);
        Engine.SetAxis("Vertical", 1);
        Frames(50);
        Assert.Equal(6, Player.position.x, 0.2);
        Assert.Equal(6, Player.position.z, 0.2);
        // CharacterController.Move stops the fall at y = 0.
        Assert.Equal(0, Player.position.y);
    }

    [Fact]
    public void EnteringABlockGeneratesItsFreeNeighboursOnce()
    {
        Global glob = Level(1);
        Engine.Frame();
        // Only the start block's trigger holds generation at load, since the other blocks were
        // taken out as prefabs; the other four are copies placed around it.
        Assert.Equal(5, Blocks<generation>().Length);
        Assert.Equal(4, glob.Generations);
        // Instantiate names each copy "<name>(Clone)", so this asserts that the scripts rename the
        // blocks they place.
        Assert.DoesNotContain(Engine.Scene, g => g.name.Contains("(Clone)"));
        // Forward, back and forward again, 100 frames each, re-enter blocks already visited; the
        // totals expect only three more generations.
        foreach (float v in new[] { 1f, -1f, 1f })
        {
            Engine.SetAxis("Vertical", v);
            Frames(100);
        }
        Assert.Equal(7, glob.Generations);
        Assert.Equal(8, Blocks<generation>().Select(g => (g.transform.position.x, g.transform.position.z)).Distinct().Count());
    }

    [Fact]
    public void FinishOnlyWhenAllowed()
    {
        Global glob = Level(16);
        Assert.Empty(Blocks<finish>());
        Assert.Equal(5, Blocks<generation>().Length);
        // Reaching genInt generations is not enough; only one more turns on GenerateFin.
        glob.Generations = glob.genInt;
        Engine.Frame();
        Assert.False(glob.GenerateFin);
        glob.Generations++;
        Engine.Frame();
        Assert.True(glob.GenerateFin);
    }

    [Fact]
    public void FlashlightShinesWhileTheButtonIsHeld()
    {
        Level(1);
        // The level scene puts its only Light on the camera.
        Light l = Engine.Scene.Select(g => g.GetComponent<Light>()).First(c => c != null);
        Engine.Hold(0, true);
        Engine.Frame();
        Assert.Equal(11, l.range);
        Engine.Hold(0, false);
        Engine.Frame();
        Assert.Equal(0, l.range);
    }

    [Fact]
    public void TimerCountsGameTime()
    {
        Level(1);
        // With the frame run by Level, 76 frames of 0.02 s make about 1.5 s, shown as whole
        // seconds.
        Frames(75);
        Assert.True(Shown("Time: 0:0:1"));
    }

    [Fact]
    public void TimerRollsIntoMinutesAndHoursAndStopsWhilePaused()
    {
        Level(1);
        userGUI gui = Player.gameObject.GetComponent<userGUI>();
        // With seconds just under a minute and minutes at 58, one frame must show minute 59 with
        // seconds back at 0; the same from minute 59 must roll into an hour.
        gui.gameTime = 59.5f;
        gui.timeMin = 58;
        Engine.Frame();
        Assert.True(Shown("Time: 0:59:0"));
        gui.gameTime = 59.5f;
        Engine.Frame();
        Assert.True(Shown("Time: 1:0:0"));
        Key(KeyCode.Escape);
        // Pause sets timeScale to 0, which makes deltaTime 0, so gameTime must not move over these
        // frames.
        float t = gui.gameTime;
        Frames(50);
        Assert.Equal(t, gui.gameTime);
    }

    [Fact]
    public void DebugPanelShowsAndTogglesTheFinishFlags()
    {
        Global glob = Level(1);
        // F3 shows the debug panel and a second F3 hides it; O and L set the two finish flags it
        // displays.
        Key(KeyCode.F3);
        Assert.True(Shown("Требуется генераций: " + glob.genInt));
        Assert.True(Shown("Генераций: 4"));
        Key(KeyCode.O);
        Key(KeyCode.L);
        Assert.True(Shown("Генерировать финиш: True (Изменить: O)"));
        Assert.True(Shown("Финиш сгенерирован: True (Изменить: L)"));
        Key(KeyCode.F3);
        Assert.DoesNotContain(Engine.Drawn, d => d.Contains("Генераций"));
    }

    [Fact]
    public void PauseStopsTheGameAndEscOrContinueResumes()
    {
        Global glob = Level(1);
        // The null entry resumes with Escape instead of the button, so both ways of resuming pass
        // the same asserts.
        foreach (string resume in new[] { "Продолжить", null })
        {
            Key(KeyCode.Escape);
            Assert.Equal(0, Time.timeScale);
            Assert.True(Screen.showCursor && !Screen.lockCursor && !glob.m1.enabled);
            if (resume != null)
                Click(resume);
            else
                Key(KeyCode.Escape);
            Assert.Equal(1, Time.timeScale);
            Assert.False(glob.pause);
        }
        Key(KeyCode.Escape);
        Click("Выход");
        Assert.NotEmpty(Blocks<mainmenu>());
    }

    [Fact]
    public void ReachingTheFinishShowsTheTime()
    {
        Random.seed = 16;
        Engine.Load("level");
        // Unlike Level, no frame runs before the O key, so the flag is already set in the first
        // frame; seed 16 otherwise yields no finish, so the single finish comes from the flag.
        Key(KeyCode.O);
        Vector3 f = Assert.Single(Blocks<finish>()).transform.position;
        Frames(100);
        // Axes proportional to the finish's x and z steer the player straight toward it, and 60
        // frames give time to enter its trigger.
        Engine.SetAxis("Horizontal", f.x / 10);
        Engine.SetAxis("Vertical", f.z / 10);
        Frames(60);
        Assert.True(Shown("FIN!"));
        Assert.True(Shown("Ваше время: 0:0:2"));
        Assert.Equal(0, Time.timeScale);
        Click("Выход");
        Assert.NotEmpty(Blocks<mainmenu>());
    }
}
