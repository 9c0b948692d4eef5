using UnityEngine;

public class EnemyIA : MonoBehaviour
{
    public float MaxX; // Maximo X
    public float MaxY; // Maximo Y

    public float Rango;

    public Vector3 Mover;

    public bool Detectado;
    public bool Stun; // Si el enemigo esta aturdido

    public GameObject player;
    float localX; // valores X y Y
    float localY;
    public float TiempoStun; //Tiempo aturdido


    void Start()
    {
        player = GameObject.FindWithTag("Player"); // Siempre va a una base de perseguir


        //Definir limites locales
        localX = transform.position.x;
        localY = transform.position.y;

        MaxX = Random.Range(1, 3); //valores aleatorios dentro del rango
        MaxY = Random.Range(1, 3);
        Rango = Random.Range(1f, 2f);


        Mover = GenerarMovimiento();  // Genera un vector en el rango establecido
        Detectado = false;

        Stun = false;
    }

    void Update()
    {
        if (!Stun)
        {
            if (!DetectarEnemigo())
            {

                MirarBlanco(Mover);
                transform.position = Vector3.MoveTowards(transform.position, Mover, Time.deltaTime); // Mover a la posición random


                if (this.transform.position == Mover) //Cambiar destino de movimiento
                {
                    Mover = GenerarMovimiento();
                    MirarBlanco(Mover);
                }
            }
            else
            {
                MirarBlanco(this.player.transform.position); //Solo si esta persiguiéndolo
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, Time.deltaTime);
            }
        }
        else // si esta stunned 
        {
            TiempoStun += Time.deltaTime;

            if (TiempoStun > 5.0f) // ya pasaron los 5 segundos de stun
            {
                Stun = false;
                TiempoStun = 0;
            }
        }

    }

    public Vector3 GenerarMovimiento()
    {
        float x = Random.Range(localX, localX + MaxX); //X a mover
        float y = Random.Range(localY, localY + MaxY); //Y a mover

        return new Vector3(x, y, 0);
    }

    public void MirarBlanco(Vector3 Target)
    {
        Vector3 dir = Target - transform.position;
        dir.Normalize();

        float z = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(0f, 0f, z);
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
