using UnityEngine;

public class BossIA : MonoBehaviour
{
    public float MaxX; // Maximo X
    public float MaxY; // Maximo Y

    public float Rango;

    public Vector3 Mover;

    public bool Detectado;
    public bool Vivo;

    public bool Ready; // Listo para disparar

    public GameObject shotSpawn;

    public GameObject player;

    public Rigidbody2D myBullet; //Bala

    float localX; // valores X y Y
    float localY;
    private float tiempo;





    // Start is called before the first frame update
    void Start()
    {


        //Definir limites locales
        localX = transform.position.x;
        localY = transform.position.y;
        Mover = GenerarMovimiento();  // Genera un vector en el rango establecido
        Detectado = false;

    }

    void FixedUpdate()
    {
        if (Vivo)
        {
            transform.position = Vector3.MoveTowards(transform.position, Mover, Time.deltaTime); // Mover a la posición random


            if (this.transform.position == Mover)
            {
                Mover = GenerarMovimiento(); //Generar otro vector de movimiento
            }

            // si detecta al target en rango, dispara

            if (DetectarEnemigo())
            {
                //Disparar


                if (Ready)
                {
                    Instantiate(myBullet, shotSpawn.transform.position, shotSpawn.transform.rotation);
                    Ready = false;
                    tiempo = 0;
                    GetComponent<Animator>().Play("Atack");

                }

                if (!Ready) //Delay disparo
                {
                    tiempo += Time.deltaTime;
                    if (tiempo > 0.7f)
                    {
                        Ready = true;

                    }

                }

            }
        }














    }

    public Vector3 GenerarMovimiento()
    {
        float x = Random.Range(localX, localX + MaxX); //X a mover
        float y = Random.Range(localY, localY + MaxY); //Y a mover

        return new Vector3(x, y, 0);
    }

    public bool DetectarEnemigo()
    {
        float distance = Vector3.Distance(player.transform.position, transform.position);
        if (distance < Rango)
        {
            return true;
        }
        else return false;
    }
}
