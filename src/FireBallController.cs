/*
 * Returns the fireball to the shared object pool once it hits anything tagged Floor.
 */
using UnityEngine;

public class FireBallController : MonoBehaviour {



	void OnCollisionEnter(Collision collision){
		if(collision.collider.CompareTag("Floor")){
			ObjectPool.instance.PoolObject(gameObject);
		}
	}
}
