/*
 * Tracks the boss's health as a double starting at baseDefense. TakeDamage plays the hit sound and
 * lowers it, and the hit that first takes it to zero or below calls Death, which switches the
 * shared audio source to the death clip, adds 10000 to the player's SkillTree recursos and plays
 * the Death animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossHP : MonoBehaviour
{
    public int baseDefense = 100; //vida máxima
    public double currentHP; //vida actual

    public GameObject player; //Buscar al jugador (target)
    private SkillTree tree; //Habilidades del jugador

    public AudioClip deathClip;
    public AudioSource playerAudio;

    void Start()
    {
        currentHP = baseDefense;
        // Needs player set in the inspector before Start runs.
        tree = player.GetComponent<SkillTree>();

    }

    void Update()
    {

    }
    public void TakeDamage(double damage)
    {
        if (currentHP <= 0) // Ya muerto: no morir otra vez
        {
            return;
        }
        playerAudio.Play();
        currentHP -= damage;

        if (currentHP <= 0)
        {
            Death();
        }
    }

    void Death()
    {
        playerAudio.clip = deathClip;
        playerAudio.Play();
        tree.recursos += 10000;
        GetComponent<Animator>().Play("Death");
    }


}
