/*
 * Handles the pause and restart keys. P toggles between Pausar and Despausar based on the Pausa
 * flag, and T sets timeScale back to 1 and reloads scene 0. Pausar only swaps the menus and sets
 * isInCanvas on the animator without touching Time.timeScale, while Despausar sets timeScale back
 * to 1, rebinds the animator and restores the player menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameControls : MonoBehaviour
{
    public GameObject PauseMenu;
    public GameObject PlayerMenu;

    public bool Pausa;

    Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        PlayerMenu.SetActive(true);
        PauseMenu.SetActive(false);
        Pausa = false;

        animator = GetComponent<Animator>();

    }

    // Update is called once per frame
    // Pausar y reset
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            if (!Pausa)
            {
                Pausar();
            }
            else if (Pausa)
            {
                Despausar();
            }
        }

        if (Input.GetKeyDown(KeyCode.T))
        {
            Time.timeScale = 1; // Reiniciar también desde la pausa
            SceneManager.LoadScene(0);
        }
    }

    public void Pausar()
    {
        PauseMenu.SetActive(true);
        PlayerMenu.SetActive(false);

        Pausa = !Pausa;
        animator.SetBool("isInCanvas", true);
    }

    public void Despausar()
    {
        Time.timeScale = 1;
        // Rebind resets the animator to its default state and parameters, which drops the
        // isInCanvas value set by Pausar.
        animator.Rebind();

        PauseMenu.SetActive(false);
        PlayerMenu.SetActive(true);

        Pausa = !Pausa;
    }
}
