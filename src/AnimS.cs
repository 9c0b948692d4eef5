using UnityEngine;

// Clase para realizar animaciones y reproducirlas en el personaje principal
public class AnimS : MonoBehaviour
{
    public string typePrefix; // Tipo del animador que se va a usar
    Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        // Obtengo el animador
        animator = GetComponent<Animator>();
        // Cargo el animador
        loadAnimatorController();
    }

    // Update is called once per frame
    void Update()
    {
        // Cuando el personaje se mueva activa la animación
        if (Input.GetButton("Horizontal") || Input.GetButton("Vertical"))
        {
            animator.SetBool("moving", true);
        }
        else
        {
            animator.SetBool("moving", false);
        }

        // Cuando el personaje ataque, comienza a atacar
        if (Input.GetButtonDown("Fire1") && Time.timeScale != 0)
        {
            animator.Play("Atack");
        }
    }

    // Función para cargar el animador
    public void loadAnimatorController()
    {
        animator.runtimeAnimatorController = Resources.Load("AnimationControllers/" + typePrefix + "_beetle") as RuntimeAnimatorController;
    }
}
