using UnityEngine;

public class finish : MonoBehaviour {
    /// <summary>
    /// Инициализация переменных
    /// </summary>
    public GameObject GO, player;
    public Global glob;
    public int timeH;
    public int timeM;
    public int timeS;
    public bool fin;
    public userGUI time;

    /// <summary>
    /// Needs an object tagged Global with a Global component and one tagged Player with a userGUI
    /// component at start. Otherwise the GetComponent calls fail.
    /// </summary>
    void Start()
    {
        /// Задаются позиции, от которых будет происходить работа скрипта
        GO = GameObject.FindGameObjectWithTag("Global");
        glob = GO.GetComponent<Global>();

        player = GameObject.FindGameObjectWithTag("Player");
        time = player.GetComponent<userGUI>();
    }

    /// <summary>
    /// There is no collider parameter, so any collider entering the trigger counts as reaching the
    /// finish.
    /// </summary>
    void OnTriggerEnter()
    {
       /// Переменной fin финиша и переменной fin глобального класса присваивается значение "true"
       fin = true;
       glob.fin = true;
    }

    void OnGUI()
    {
        /// Если игрок прибыл на финиш
        if (fin)
        {
            /// То всё на игровой сцене останавливается
            glob.pause = true;

            /// В центре экрана игрока появляется окно об успешном прохождении карты
            GUI.Box(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 200), "FIN!");
            // The time comes from the player's userGUI and stays frozen by the pause. Parts are
            // not zero-padded, for example 0:5:7.
            GUI.Label(new Rect(Screen.width / 2 - 80, Screen.height / 2 - 20, 160, 40), "Ваше время: " + time.timeHour + ":" + time.timeMin + ":" + (int)time.gameTime);
            /// И соответствующей кнопкой "Выход" он возвращается главное меню
            if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 50, 140, 40), "Выход"))
            {
                Application.LoadLevel("mainmenu");
            }
        }
    }
}
