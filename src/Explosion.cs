/*
 * Grows a circular trigger from zero to a maximum radius once armed, pushing each rigidbody it
 * newly touches vertically away from its centre, then returns to idle. Explode arms it, at once or
 * after a delay; FixedUpdate widens the collider every physics step; OnTriggerEnter2D applies the
 * impulse only while armed.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour
{
    public float explosion_rate;
    public float explosion_max_size;
    public float explosion_force;
    public float explosion_speed;
    public float explosion_delay;

    private float current_radius;
    private bool exploded;
    private CircleCollider2D explosionCollider;

    // Use this for initialization
    void Awake()
    {
        explosionCollider = GetComponent<CircleCollider2D>();
    }
    void Start()
    {
        Reset();
    }

    void Reset()
    {
        exploded = false;
        current_radius = 0f;
        explosionCollider.radius = 0;
    }

    void FixedUpdate()
    {
        if (exploded)
        {
            if (current_radius < explosion_max_size)
            {
                // Each fixed step adds rate times speed and can pass the maximum once: rate 0.5,
                // speed 2, max 2.5 gives radii 1, 2, 3, then a reset that writes 0 to the
                // collider.
                current_radius += explosion_rate * explosion_speed;
            }
            else
            {
                Reset();
            }
            explosionCollider.radius = current_radius;
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (exploded)
        {

            Rigidbody2D rigidbody = col.gameObject.GetComponent<Rigidbody2D>();

            if (rigidbody != null)
            {
                Vector2 enemyPos = col.gameObject.transform.position; //get pos of enemy
                Vector2 explosionPos = gameObject.transform.position;

                var direction = (enemyPos - explosionPos).normalized; // normalize
                var finalForce = direction * explosion_force; //calculate final force
                // Only the vertical part survives: an offset of (3, 4) with force 10 gives
                // direction (0.6, 0.8), force (6, 8), then (0, 8).
                finalForce.x = 0;
                rigidbody.AddForceAtPosition(finalForce, enemyPos, ForceMode2D.Impulse);
            }
        }
    }

    public IEnumerator ExplodeDelay()
    {
        yield return new WaitForSeconds(explosion_delay);
        exploded = true;
    }
    public void Explode()
    {
        if (explosion_delay > 0)
        {
            StartCoroutine(ExplodeDelay());
        }
        else
        {

            exploded = true;
        }
    }
}
