using UnityEngine;

// Clase para manejar la animación de muerte
public class Die : StateMachineBehaviour
{
    // Destruir el objeto del animador cuando termina la animación
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Destroy(animator.gameObject);
    }
}
