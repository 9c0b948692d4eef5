/*
 * Ram ability on Q. Once ramUnlocked is set and the cooldown has elapsed, it casts a ray of length
 * rango along the up direction and destroys the first object hit if it carries the target tag.
 */
using UnityEngine;

public class PlayerRam : MonoBehaviour
{
    public float rango;
    public string target;
    public float cooldown;
    public float force;
    float time;
    bool active;
    private SkillTree tree;

    void Start()
    {
        active = true;
        time = 0;
        tree = GetComponent<SkillTree>();
    }
    void Update()
    {
        if(time - cooldown <= 0)
        {
            time += Time.deltaTime;
        } 

        if(active && Input.GetKeyDown(KeyCode.Q) && time >= cooldown && tree.ramUnlocked)
        {
            RaycastHit2D hit = Physics2D.Raycast(this.transform.position, transform.up, rango);
            if(hit.collider != null && hit.collider.gameObject.CompareTag(target))
            {
                Debug.Log("Hey");
                Destroy(hit.collider.gameObject);
            }
            // The cooldown restarts even when the ray misses.
            time = 0;
        }
    }
}
