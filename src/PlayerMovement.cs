using UnityEngine;
using UnityEngine.UI;
public class PlayerMovement : MonoBehaviour
{
    public float speed;                // Velocidad del jugador
    
    Rigidbody2D selfRigid;      // Rigidbody del jugador, para usar.

    Transform rotationPlayer;            // Rotación del jugador

    Vector2 movement;

    Vector3 rotation;
    private SkillTree tree;

    void Start()
    {
        // Obtener rigidbody del jugador
        selfRigid = GetComponent<Rigidbody2D>(); 
        rotationPlayer = GetComponent<Transform>();
        tree = GetComponent<SkillTree>();
    }

    void FixedUpdate()
    {
        // Generar vectores de movimiento
        float h = Input.GetAxis("Horizontal");
        float v = Input.GetAxis("Vertical");

        // Ejecutar funciones
        Move(h, v);
        Turning(h, v);
    }

    void Turning(float h, float v)
    {
        if (h != 0f || v != 0f)
        {
            // Variable z para llevarlo a grados
            float z = Mathf.Atan2(-h, v) * Mathf.Rad2Deg;

            // Transformar la nueva rotacion en quaternion
            rotationPlayer.rotation = Quaternion.AngleAxis(z, Vector3.forward);
        }
    }

    void Move(float h, float v)
    {
        movement = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")); // Generar vector de movimiento con valores
        //Definir la velocidad;
        float speedUpdate = (float)tree.currentspeed;
        // Mover jugador
        selfRigid.velocity = movement * speed * speedUpdate;
    }
}
