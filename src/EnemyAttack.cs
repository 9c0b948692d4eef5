/*
 * Deals contact damage to the player. Trigger events track whether a Player-tagged collider is
 * inside, and Update attacks once timeBetweenAttacks seconds have built up while this enemy is
 * alive, the player is in range and its EnemyIA is not stunned.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    public GameObject Player;
    PlayerHP playerHealth;
    EnemyHP enemyHealth;
    Animator anim;

    public float dmgModifier = 0.1f;
    int baseDamage = 100;
    public float timeBetweenAttacks = 0.5f;

    bool playerInRange;
    EnemyIA ia;
    float timer;

    void OnTriggerEnter2D(Collider2D player)
    {
        if (player.gameObject.tag == "Player")
        {
            playerInRange = true;
            Debug.Log("Entro");
        }
    }

    void OnTriggerExit2D(Collider2D player)
    {
        if (player.gameObject.tag == "Player")
        {
            playerInRange = false;
            Debug.Log("salio");
        }
    }

    void Start()
    {
        Player = GameObject.FindWithTag("Player");

        anim = GetComponent<Animator>();
        playerHealth = Player.GetComponent<PlayerHP>();
        enemyHealth = GetComponent<EnemyHP>();
        ia = GetComponent<EnemyIA>();
    }

    void Update()
    {
        timer += Time.deltaTime;

        // The timer keeps growing while these checks fail, so the first frame they all pass
        // attacks at once.
        if (timer >= timeBetweenAttacks && enemyHealth.currentHP > 0 && playerInRange && !ia.Stun)
        {
            Attack();
            timer = 0;
        }
    }

    void Attack()
    {
        timer = 0f;

        if (playerHealth.currentHP > 0)
        {
            // With the defaults, each hit deals 100 * 0.1 = 10. It is skipped if the player is
            // already at zero or below.
            playerHealth.TakeDamage(baseDamage*dmgModifier);
        }
    }
}
