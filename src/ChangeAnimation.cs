using UnityEngine;

// Clase para cambiar el animador en función de la barra de recursos
public class ChangeAnimation : StateMachineBehaviour
{
    // Method called when the state is entered
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SkillTree skillTree = animator.GetComponentInParent<SkillTree>();
        AnimS animS = animator.GetComponentInParent<AnimS>();

        if (skillTree != null)
        {
            // Cambiar el estado del beetle en función de los recursos actuales
            int recursosDamage = skillTree.RecursosDamage;
            int recursosDefense = skillTree.RecursosDefense;
            int recursosSpeed = skillTree.RecursosSpeed;

            if (animS.typePrefix != "a" && recursosDamage >= 5 && recursosDamage > recursosDefense && recursosDamage > recursosSpeed)
            {
                animS.typePrefix = "a";
                animS.loadAnimatorController();
                animator.Rebind();
                Debug.Log("Al menos llega");
            }
            else if (animS.typePrefix != "d" && recursosDefense >= 5 && recursosDefense > recursosDamage && recursosDefense > recursosSpeed)
            {
                animS.typePrefix = "d";
                animS.loadAnimatorController();
            }
            else if (animS.typePrefix != "s" && recursosSpeed >= 5 && recursosSpeed > recursosDamage && recursosSpeed > recursosDefense)
            {
                animS.typePrefix = "s";
                animS.loadAnimatorController();
            }
        }
    }
}
