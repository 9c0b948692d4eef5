/*
 * Melee attack on Fire1. After the cooldown, it casts a ray of length rango along the object's up
 * direction and applies SkillTree.currentdamage to the first collider hit, through EnemyHP for the
 * target tag or BossHP for the Boss tag.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    public float rango;
    public string target;

    public float cooldown;
    float time;
    private SkillTree tree;

    void Start()
    {
        time = 0;
        tree = GetComponent<SkillTree>();
    }
    void Update()
    {
        // time stops counting once it exceeds cooldown, so it stays bounded while idle.
        if (time - cooldown <= 0)
        {
            time += Time.deltaTime; //Tiempo de espera, inicio de segunda 
        }

        if (Input.GetButtonDown("Fire1") && time >= cooldown)
        {
            RaycastHit2D hit = Physics2D.Raycast(this.transform.position, transform.up, rango);
            if (hit.collider != null && hit.collider.gameObject.CompareTag(target))
            {
                hit.collider.gameObject.GetComponent<EnemyHP>().TakeDamage(tree.currentdamage);
                Debug.Log("SI LE PEGA");
            }
            else if (hit.collider != null && hit.collider.gameObject.CompareTag("Boss"))
            {
                hit.collider.gameObject.GetComponent<BossHP>().TakeDamage(tree.currentdamage);
            }
            // The cooldown restarts after every accepted press, including misses.
            time = 0; //Cooldown en 0
        }
    }
}
