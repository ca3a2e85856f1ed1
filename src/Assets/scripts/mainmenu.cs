using UnityEngine;


/// <summary>
/// Main menu drawn with immediate-mode GUI. The window field selects the page: 0 main, 1 options, 2
/// author, 3 video, 4 audio.
/// </summary>
public class mainmenu : MonoBehaviour {

    /// <summary>
    /// Инициализация переменных для интерфейса Главного меню
    /// </summary>
    public GUIStyle autor;
    public string version = "";
    int window = 0;
    float _FloatVolume = 0.5f;
    int IntVolume;
    float _FloatResolution = 2.0f;
    int IntResolution;
    int width = 1440, height = 900;
    bool FullScreen = true;
    string StringWidth;
    string StringHeight;
    void OnGUI()
    {
        /// Отображается версия проекта
        GUI.Label(new Rect(20, Screen.height - 40, 100, 40), "Версия: " + version);
        /// Если открыто окно "0"
        if (window == 0)
        {
            /// То создается стартовое окно для отображения
            GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
            GUI.Box(new Rect(0, 0, 400, 400), "");
            /// На нем 4 кнопки, находящиеся по координатам
            if (GUI.Button(new Rect(100, 50, 200, 40), "Играть"))
            {
               // A scene loaded by name must be included in the build settings.
               Application.LoadLevel("level");
            }
            if (GUI.Button(new Rect(100, 100, 200, 40), "Опции"))
            {
                window = 1;
            }
            if (GUI.Button(new Rect(100, 150, 200, 40), "Об авторе"))
            {
                window = 2;
            }
            if (GUI.Button(new Rect(100, 350, 200, 40), "Выход"))
            {
                // Has no effect when running in the editor.
                Application.Quit();
            }
            GUI.EndGroup();
        }
        /// Если открыто окно "1", то
        if (window == 1)
        {
            /// Создается окно для отображения опций
            GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
            GUI.Box(new Rect(0, 0, 400, 400), "");
            /// На нем 3 кнопки, находящиеся по координатам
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
        /// Если открыто окно "3", то
        if (window == 3)
        {
            /// Создается окно для отображения настроек видео
            GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
            GUI.Box(new Rect(0, 0, 400, 400), "");
            /// Создан надпись "текста"
            GUI.Label(new Rect(25, 20, 200, 40), "Разрешение:");
            /// Создан ползунок, отвечающий за разрешение игры.
            _FloatResolution = GUI.HorizontalSlider(new Rect(130, 26, 250, 40), _FloatResolution, 0.0f, 4.0f);
            // width and height hold 1440x900 until this page first draws. From then on they follow
            // the slider, giving 1280x800 for the starting value 2.
            IntResolution = (int)_FloatResolution;
            /// Где находятся, задаются пути для присваивания разрешения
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
            /// Надпись для отображения выбранного разрешения
            GUI.Label(new Rect(200, 50, 200, 40), StringWidth + "x" + StringHeight);
            /// Есть возможность выбрать на полный экран или в полу
            FullScreen = GUI.Toggle(new Rect(25, 70, 180, 40), FullScreen, "На весь экран?");
            /// А также панель, которая позволяет сохранять разрешение
            /// Так же и с назад, что находится по координатам x = 100, y = 350, размер 200 на 40
            if (GUI.Button(new Rect(100, 300, 200, 40), "Сохранить"))
            {
                // Applies the resolution from the last slider position together with the
                // fullscreen toggle.
                Screen.SetResolution(width, height, FullScreen);
            }
            if (GUI.Button(new Rect(100, 350, 200, 40), "Назад"))
            {
                window = 1;
            }
            GUI.EndGroup();
        }
        /// Если открыто окно "4", то
        if (window == 4)
        {
            /// Создается окно для отображения настроек аудио
            GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
            GUI.Box(new Rect(0, 0, 400, 400), "");
            /// Создан надпись "текста"
            GUI.Label(new Rect(25, 20, 100, 140), "Громкость:");
            /// А также делается так, что есть ползунок, отвечающий за громкость в самом игре
            AudioListener.volume = _FloatVolume = GUI.HorizontalSlider(new Rect(100, 26, 200, 20), _FloatVolume, 0.0f, 1.0f);
            // Truncated for display, so 0.556 shows as 55%.
            IntVolume = (int)(_FloatVolume * 100);
            GUI.Label(new Rect(330, 20, 50, 40), IntVolume.ToString() + "%");
            if (GUI.Button(new Rect(100, 350, 200, 40), "Назад"))
            {
                window = 1;
            }
            GUI.EndGroup();
        }
        /// Если открыто окно "2", то
        if (window == 2)
        {
            /// Создается окно для информации об авторе
            GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400));
            // The box is 240 high, so the Back button at y 350 sits below it inside the group.
            GUI.Box(new Rect(0, 0, 400, 240), "Автор: Иван Иванов/Developer \n\n Музыка: Пётр Петров/Composer \n\n\n Версия сборки: " + version, autor);
            if (GUI.Button(new Rect(125, 350, 150, 40), "Назад"))
            {
                window = 0;
            }
            GUI.EndGroup();
        }
    }
}
