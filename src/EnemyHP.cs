using UnityEngine;
using UnityEngine.UI;

public class EnemyHP : MonoBehaviour
{
    public int baseDefense = 100; //vida máxima
    public double currentHP; //vida actual
    public PlayerHP playerHealth; // Vida del jugador

    public AudioSource EnemyAudio; // Sonido daño al enemigo
    public GameObject player; //target
    private SkillTree tree; //Habilidades del jugador

    void Start()
    {
        currentHP = baseDefense;
        playerHealth = GameObject.FindWithTag("Player").GetComponent<PlayerHP>();
        tree = GameObject.FindWithTag("Player").GetComponent<SkillTree>();
    }

    void Update()
    {
        if (currentHP <= 0)
        {
            Death();
        }
    }
    public void TakeDamage(double damage)
    {
        currentHP -= damage;
        EnemyAudio.Play();
    }

    void Death()
    {
        enabled = false; // Morir una sola vez
        tree.recursos += 3;
        playerHealth.currentHP += 40; //ganar vida al matar a un enemigo

        Debug.Log("WRYYYYYYYYYYYYYYYYYYYYYYYYYY");
        GetComponent<Animator>().Play("Death");
    }
}
