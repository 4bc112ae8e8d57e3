using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps inactive copies of prefabs for reuse, looked up by the prefab's name.
/// </summary>
public class ObjectPool : MonoBehaviour {
	public static ObjectPool instance;
	public GameObject[] objectPrefabs;
	// Copies of each prefab made at start.
	public int bufferAmount = 3;
	List<GameObject>[] pooledObjects;

	void Awake () {
		instance = this;
		pooledObjects = new List<GameObject>[objectPrefabs.Length];
		for(int i=0; i<objectPrefabs.Length; i++){
			pooledObjects[i] = new List<GameObject>();
			for(int n=0; n<bufferAmount; n++){
				PoolObject(Instantiate(objectPrefabs[i], transform.position, Quaternion.identity) as GameObject);
			}
		}
	}

	/// <summary>
	/// Hands out an inactive copy, activated. With none left it makes a new one, unless onlyPooled,
	/// then it gives null.
	/// </summary>
	public GameObject GetObjectForType (string objectType, bool onlyPooled) {
		for(int i=0; i<objectPrefabs.Length; i++){
			if(objectPrefabs[i].name == objectType){
				if(pooledObjects[i].Count > 0){
					GameObject pooled = pooledObjects[i][0];
					pooledObjects[i].RemoveAt(0);
					pooled.SetActive(true);
					return pooled;
				}
				if(!onlyPooled){
					return Instantiate(objectPrefabs[i], transform.position, Quaternion.identity) as GameObject;
				}
				break;
			}
		}
		return null;
	}

	/// <summary>
	/// Deactivates a copy and keeps it for the next call.
	/// </summary>
	public void PoolObject (GameObject obj) {
		for(int i=0; i<objectPrefabs.Length; i++){
			if(obj.name == objectPrefabs[i].name + "(Clone)"){
				obj.SetActive(false);
				pooledObjects[i].Add(obj);
				return;
			}
		}
	}
}
