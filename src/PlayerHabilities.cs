/*
 * Maps keys 1 and 2 to abilities gated by SkillTree unlock flags. Jump moves the player straight
 * to T's position, and Stun casts a ray using PlayerRam's rango and target tag and stuns the first
 * matching enemy hit.
 */
using UnityEngine;

public class PlayerHabilities : MonoBehaviour
{
    public GameObject T;
    public PlayerRam Pram;
    public SkillTree tree;

    void Start()
    {
        Pram = GetComponent<PlayerRam>();
        tree = GetComponent<SkillTree>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1) && tree.jumpUnlocked) // Tecla 1 hab1
        {
            Jump();
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) && tree.stunUnlocked) // Tecla 2 hab2
        {
            Stun();
        }
    }

    public void Jump()
    {
        transform.position = T.transform.position;
    }

    public void Stun()
    {
        RaycastHit2D hit = Physics2D.Raycast(this.transform.position, transform.up, Pram.rango);
        if (hit.collider != null && hit.collider.gameObject.CompareTag(Pram.target))
        {
            Debug.Log("Hey");
            // EnemyIA clears this flag itself once its stun timer passes 5 seconds.
            hit.collider.gameObject.GetComponent<EnemyIA>().Stun = true; //Fijar stun
        }
    }


}
