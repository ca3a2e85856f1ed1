using UnityEngine;


public class character : MonoBehaviour {
    /// <summary>
    /// Инициализация переменных
    /// </summary>
    public GameObject player;
    public bool jumpAllow = true;
    public CharacterController uCharControler;
    private Vector3 moveDirection = Vector3.zero;
    private float speed = 6.0f;
    public float speedStep = 6.0f, gravity = 5.0f;
    
    void Update()
    {
        /// Если позиция игрока и его дочерних компонентов на поверхности, то при вводе клавиатуры клавиш WASD, то движение игрока по осям x и z с каждым изменением.
        if (uCharControler.isGrounded)
        {
            // Input is read only while grounded, so in the air the last horizontal velocity is
            // kept.
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
        }
        /// Гравитация тянет игрока вниз
        moveDirection.y -= gravity * Time.deltaTime;
        uCharControler.Move(moveDirection * Time.deltaTime);
    }
}
