/*
 * Runs the in-level clock, the debug readout and the pause menu. Update turns key presses into
 * toggles on the shared Global instance (pause, GenerateFin, FinishGen) and on the local debug
 * flag, then advances an hours, minutes, seconds clock that finish reads to show the result. OnGUI
 * draws the clock on each GUI pass, the debug panel when enabled and, while paused and before the
 * finish is reached, the one menu page chosen by window: 0 main, 1 settings, 3 video, 4 audio.
 * Global.Update is what freezes time and frees the cursor from the pause flag set here.
 */
using UnityEngine;

public class userGUI : MonoBehaviour {
    /// <summary>
    /// Инициализация переменных
    /// </summary>
    /// 
    bool pause;
    public Global glob;
    public float gameTime;
    public int timeMin, timeHour;
    public GUIStyle timer;
    float _FloatVolume = 0.5f;
    int IntVolume;
    float _FloatResolution = 2.0f;
    int IntResolution;
    /// <summary>
    /// Starts at 17, which matches no page, so no menu page draws until Escape sets it to 0.
    /// </summary>
    int window = 17;
    int width = 1440, height = 900;
    string StringWidth;
    string StringHeight;
    bool FullScreen = true;
    public bool debug;

    void Update()
    {
        /// При вводе клавиши "Esc" действует пауза
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            glob.pause = !glob.pause;
            // Each Escape press returns to the main page, so a new pause never reopens on a
            // settings page.
            window = 0;
        }

        /// При вводе клавиши "F3" создается вид инфы для дебагинга
        if (Input.GetKeyDown(KeyCode.F3))
        {
            debug = !debug;
        }

        /// При вводе клавиши "O", меняется задание в глобал классе переменной, задающейся для разрешения генерации в конце
        if (Input.GetKeyDown(KeyCode.O))
        {
            // Global.Update sets GenerateFin back to true every frame once Generations exceeds
            // genInt, so switching it off only holds before that point.
            glob.GenerateFin = !glob.GenerateFin;
        }
        /// При вводе клавиши "L", меняется задание в глобал классе переменной, задающейся для разрешения генерации финиша
        if (Input.GetKeyDown(KeyCode.L))
        {
            // While true, generation places a free block instead of a finish on a roll of 8;
            // switching it back to false lets another finish be placed.
            glob.FinishGen = !glob.FinishGen;
        }

        // Time.deltaTime is zero while Global holds timeScale at 0 during pause, so the clock
        // stops while the game is paused.
        gameTime += Time.deltaTime;
        // Example: at 59.02 seconds the minute count rises by one and gameTime restarts at 0,
        // dropping the 0.02.
        if (gameTime > 59)
        {
            timeMin++;
            gameTime = 0;
        }
        if (timeMin > 59)
        {
            timeHour++;
            timeMin = 0;
        }
    }

    void OnGUI()
    {
        Rect rectTimer = new Rect(50, 50, 100, 40);
        // Seconds are cast to int and no part is zero-padded, so 0 hours, 5 minutes, 3.8 seconds
        // shows as 0:5:3.
        GUI.Box(rectTimer, "Time: " + timeHour + ":" + timeMin + ":" + (int)gameTime, timer);
        if (debug)
        {
            /// В случае, если debug = true
            /// Создается "окно инфы для дебагинга"
            /// И там присутствуют 4 надписи 
            GUI.BeginGroup(new Rect(20, 100, 300, 500));
            GUI.Label(new Rect(0, 10, 290, 20), "Требуется генераций: " + glob.genInt);
            GUI.Label(new Rect(0, 30, 290, 20), "Генераций: " + glob.Generations);
            GUI.Label(new Rect(0, 50, 290, 20), "Генерировать финиш: " + glob.GenerateFin.ToString() + " (Изменить: O)");
            GUI.Label(new Rect(0, 70, 290, 20), "Финиш сгенерирован: " + glob.FinishGen.ToString() + " (Изменить: L)");
            GUI.EndGroup();
        }

        // Once glob.fin is set, this menu stays hidden even though finish keeps pause on, leaving
        // the finish window as the only one.
        if (glob.pause && glob.fin != true)
        {
            if (window == 0)
            {
                GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 200, 300, 400), "Пауза");
                if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 170, 200, 40), "Продолжить"))
                {
                    // Global.Update sees the cleared flag on its next frame and restores
                    // timeScale, locks the cursor and re-enables both MouseLook components.
                    glob.pause = false;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 120, 200, 40), "Настройки"))
                {
                    window = 1;
                } if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 140, 200, 40), "Выход"))
                {
                    Application.LoadLevel("mainmenu");
                }
            }
            if (window == 1)
            {
                GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
                GUI.Box(new Rect(0, 0, 400, 400), "");
                if (GUI.Button(new Rect(100, 50, 200, 40), "Видео"))
                {
                    window = 3;
                }
                if (GUI.Button(new Rect(100, 100, 200, 40), "Аудио"))
                {
                    window = 4;
                }
                if (GUI.Button(new Rect(100, 350, 200, 40), "Назад"))
                {
                    window = 0;
                }
                GUI.EndGroup();

            }
            if (window == 3)
            {
                GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
                GUI.Box(new Rect(0, 0, 400, 400), "");
                GUI.Label(new Rect(25, 20, 200, 40), "Разрешение:");
                _FloatResolution = GUI.HorizontalSlider(new Rect(130, 26, 250, 40), _FloatResolution, 0.0f, 4.0f);
                // The cast truncates, so a slider at 2.7 gives 2 and 1280x800; 4 is reached only
                // at the right end of the slider.
                IntResolution = (int)_FloatResolution;
                if (IntResolution == 0)
                {
                    width = 800;
                    height = 600;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }
                if (IntResolution == 1)
                {
                    width = 1024;
                    height = 768;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }
                if (IntResolution == 2)
                {
                    width = 1280;
                    height = 800;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }
                if (IntResolution == 3)
                {
                    width = 1440;
                    height = 900;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }
                if (IntResolution == 4)
                {
                    width = 1600;
                    height = 900;
                    StringWidth = width.ToString();
                    StringHeight = height.ToString();
                }
                GUI.Label(new Rect(200, 50, 200, 40), StringWidth + "x" + StringHeight);
                FullScreen = GUI.Toggle(new Rect(25, 70, 180, 40), FullScreen, "На весь экран?");
                if (GUI.Button(new Rect(100, 300, 200, 40), "Сохранить"))
                {
                    // Nothing changes on screen until Save is pressed; width and height keep the
                    // last slider choice in the meantime.
                    Screen.SetResolution(width, height, FullScreen);
                }
                if (GUI.Button(new Rect(100, 350, 200, 40), "Назад"))
                {
                    window = 1;
                }
                GUI.EndGroup();
            }
            if (window == 4)
            {
                GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
                GUI.Box(new Rect(0, 0, 400, 400), "");
                GUI.Label(new Rect(25, 20, 100, 140), "Громкость:");
                // The volume takes effect at once while dragging; 0.5 shows as 50%.
                AudioListener.volume = _FloatVolume = GUI.HorizontalSlider(new Rect(100, 26, 200, 20), _FloatVolume, 0.0f, 1.0f);
                IntVolume = (int)(_FloatVolume * 100);
                GUI.Label(new Rect(330, 20, 50, 40), IntVolume.ToString() + "%");
                if (GUI.Button(new Rect(100, 350, 200, 40), "Назад"))
                {
                    window = 1;
                }
                GUI.EndGroup();
            }
        }
    }
}
