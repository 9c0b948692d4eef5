using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerHP : MonoBehaviour
{
    public float HP = 100; // Vida máxima y base
    public float currentHP; //Vida actual
    public Scrollbar HPBar; //Barra de salud

    bool isDead;
    Animator anim;

    public AudioClip deathClip;
    public AudioSource playerAudio;

    private float timer;

    void Start()
    {
        currentHP = HP;
    }

    void Update()
    {
        HPBar.size = currentHP / HP; // Actualizar la barra de vida
        
        if(isDead)
        {
            Death();
            timer += Time.deltaTime;
        }
    }
    public void TakeDamage(float dmgAmount)
    {
        if (currentHP <= 0) // Ya muerto: no morir otra vez
        {
            return;
        }
        playerAudio.Play();
        currentHP -= dmgAmount;

        if(currentHP<=0)
        {

            isDead = true;
            Death();
        }
    }

    void Death()
    {
        isDead = false;
        playerAudio.clip = deathClip;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0); //Si muere, no seguir moviéndose en la dirección que esté
        GetComponent<PlayerMovement>().enabled = false; //No moverse más
        playerAudio.Play();
        
        Debug.Log("WRYYYYYYYYYYYYYYYYYYYYYYYYYY");
        GetComponent<Animator>().Play("Death");

    }
}
