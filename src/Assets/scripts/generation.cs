using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Sits on a floor piece. Entering its trigger spawns neighbouring pieces and adds each one to
/// Generations.
/// </summary>
public class generation : MonoBehaviour {

    /// <summary>
    /// Инициализация переменных и генерируемых игровых фанер (полов) и входа
    /// </summary>
    private bool use;
    public GameObject Glob;
    public Global globvar;
    public GameObject freeBlock, oneBlock, twoBlock, finBlock;

    void Start()
    {
        /// Задаем объекту присваивание имени основного объекта, но без (Clone)
        transform.parent.gameObject.name = transform.parent.gameObject.name.Replace("(Clone)", string.Empty);
        Glob = GameObject.FindGameObjectWithTag("Global");
        globvar = Glob.GetComponent<Global>();
    }

    void OnTriggerEnter()
    {
        /// Если объект не использовался, то:
        if (use == false)
        {
            /// Задается слой генерируемых объектов и позиция x и z, на которых будут генерируемые объекты (Окружность позиций)
            Gen(new Vector3(transform.position.x - 10, 0, transform.position.z), 1);
            Gen(new Vector3(transform.position.x + 10, 0, transform.position.z), 1);
            Gen(new Vector3(transform.position.x, 0, transform.position.z + 10), 1);
            Gen(new Vector3(transform.position.x, 0, transform.position.z - 10), 1);
        }
        /// Переменная use является bool-переменной, которая присваивает что "объект уже сгенерированн" на "true"
        use = true;
    }

    void Gen(Vector3 center, float radius)
    {
        /// Если в сфере вокруг позиции нет коллайдеров, то:
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);
        // If a radius-1 sphere already touches a collider, something occupies the spot and it is
        // skipped.
        if (hitColliders.Length == 0)
        {
            /// Задаем случайное число для параметра Random.Range
            int n = Random.Range(0, 9);
            switch (n)
            {
                case 0:
                /// Если выпадает число 0, 5, или 7, то генерируется свободный блок
                case 5:
                case 7:
                    Instantiate(freeBlock, center, Quaternion.identity);
                    globvar.Generations++;
                    break;
                default:
                    break;
            }
            switch (n)
            {
                /// И также генерируется в зависимости от того, какое число было сгенерировано
                case 1:
                case 3:
                case 9:
                    Instantiate(oneBlock, center, Quaternion.identity);
                    globvar.Generations++;
                    break;
                default:
                    break;
            }
            switch (n)
            {
                case 2:
                case 4:
                case 6:
                    Instantiate(twoBlock, center, Quaternion.identity);
                    globvar.Generations++;
                    break;
                default:
                    break;
            }
            switch (n)
            {
                /// Если выпало 8, то финиш генерируется, только если он разрешен и ещё не сгенерирован, иначе генерируется свободный блок
                case 8:
                    // A finish appears only when it is allowed and none exists yet. Otherwise 8
                    // spawns a free block, as 0, 5 and 7 do.
                    if (globvar.FinishGen == true || globvar.GenerateFin == false)
                    {
                        Instantiate(freeBlock, center, Quaternion.identity);
                        globvar.Generations++;
                    }
                    else
                    {
                        Instantiate(finBlock, center, Quaternion.identity);
                        globvar.Generations++;
                        // While this stays true no further finish spawns. The L key in userGUI can
                        // toggle it back.
                        globvar.FinishGen = true;
                    }
                    break;
                default:
                    break;
            }        
        }
    }
}
