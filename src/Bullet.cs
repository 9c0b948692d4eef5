using UnityEngine;

public class Bullet : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D bellota)
    {
        Debug.Log("General Kenobi");
        if (bellota.gameObject.tag == "Player" || bellota.gameObject.tag == "Map") //Si choca con el jugador o un mapa, eliminar proyectil
        {
            Destroy(this.gameObject);


        }

        if (bellota.gameObject.tag == "Player")
        {
            bellota.gameObject.GetComponent<PlayerHP>().TakeDamage(33);
        }
    }

    private void Start()
    {

    }

    private void FixedUpdate()
    {
        transform.position = Vector3.MoveTowards(transform.position, V.transform.position, Time.deltaTime * 5); // transicion de posición
    }
    public GameObject V; // objetivo a seguir
}
