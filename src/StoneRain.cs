/*
 * On any collision, spawns an explosion 2.5 units lower, then destroys itself.
 */
using UnityEngine;

public class StoneRain : MonoBehaviour {

	public GameObject explosion;

    void OnCollisionEnter() {

		Vector3 temp = transform.position;
		temp.y -= 2.5f;

		Instantiate(explosion, temp, explosion.transform.rotation);
		Destroy(gameObject);
    }
}
