using UnityEngine;

/// <summary>
/// Holds state that other scripts share through the tag Global: generation counters, finish flags
/// and pause.
/// </summary>
public class Global : MonoBehaviour {
    /// <summary>
    /// Инициализация переменных
    /// </summary>
    public bool FinishGen, fin;
    public int genInt, Generations;
    public bool GenerateFin;
    public bool pause;
    public GameObject player;
    public character cCon;
    public GameObject camMain;
    public MouseLook m1, m2;
    
    void Start()
    {
        /// В случайное значение между 100 и 150, задается количество генераций карты.
        genInt = Random.Range(100, 150);
    }

    void Update()
    {
        /// Если генераций больше, чем их требуется, то разрешается генерация финиша
        if (Generations > genInt)
        {
            GenerateFin = true;
        }

        if (pause)
            /// Если значение переменной pause = true, то:
            /// Время остановлено на паузу
        {
            // A time scale of 0 also stops character movement and the userGUI timer, because both
            // scale by Time.deltaTime.
            Time.timeScale = 0;
            /// Курсор виден
            Screen.showCursor = true ;
            Screen.lockCursor = false;
            /// Отключается мышь для игрока (камер)
            m1.enabled = false;
            m2.enabled = false;
        }
        else
        /// Время работает в нормальной форме
        {
            Time.timeScale = 1;
            /// Курсор не виден
            Screen.showCursor = false;
            Screen.lockCursor = true;
            /// Включается мышь для игрока (камер)
            m1.enabled = true;
            m2.enabled = true;
        }
    }
    }
