/*
 * Moves its object toward a target in 2D at speed units per second each frame and destroys the
 * object once it is within juli units; nothing moves until gotu_tage supplies the target.
 */
using UnityEngine;
public class Ui_go_tage : MonoBehaviour
{
    public Transform tage;
    public float speed;
    bool yx;
    public int juli = 4;
    public void gotu_tage(Transform tg)
    {
        tage = tg;
        yx = true;
    }
    private void Update()
    {
        if (!yx) { return; }
        float di = Vector2.Distance(transform.position, tage.position);
        if (di > juli)
        {
            // Assigning the Vector2 result to position sets z to 0.
            transform.position = Vector2.MoveTowards(transform.position, tage.position, speed * Time.deltaTime);
        }
        else
        {
            yx = false;
            Destroy(gameObject);
        }

    
    
    }
}
