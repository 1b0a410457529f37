/*
 * Spawns a marker from the targetPointer prefab at a given position; each frame it is yawed
 * through Trans.yaw and destroyed once its lifetime drops below zero.
 */
using UnityEngine;

public class TargetPointer: MonoBehaviour {

	public float lifeTime;

	public static TargetPointer Create(Vector3 position,float lifeTime){
		
		 GameObject pointerObject;

		pointerObject = Instantiate(Resources.Load("prefabs/targetPointer", typeof(GameObject))) as GameObject;
		pointerObject.transform.position = position;
		pointerObject.GetComponent<TargetPointer> ().lifeTime = lifeTime;


		return pointerObject.GetComponent<TargetPointer>();
		
	}
	// Update is called once per frame
	void Update () {
		Trans.yaw (transform, 4.0f,true);
		//Destroy Process
		lifeTime -= Time.deltaTime;
		if (lifeTime < 0) {
			Destroy(gameObject);	
		}
	}
}
