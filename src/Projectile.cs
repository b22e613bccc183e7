/*
 * Counts down five seconds after creation, then shuts down its OPSSource and destroys the object.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    private float fLifeTimer = 5.0f;
    void Start()
    {
    }

    void Update()
    {
        //When lifetime ends destroy this object
        fLifeTimer -= Time.deltaTime;
        if( fLifeTimer <= 0.0f)
        {
            ((OPSSource)GetComponent("OPSSource")).KillSource();
	        Destroy(gameObject);
        }
    
    }
}
