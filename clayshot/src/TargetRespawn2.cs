/*
 * Every two seconds after delay, Random.Range(1,4) yields 1, 2 or 3, so exactly one of the three
 * targets spawns each time, with equal chances.
 */
using UnityEngine;

namespace clayshot{
public class TargetRespawn2 : MonoBehaviour {
	public GameObject Target1;
	public GameObject Target2;
	public GameObject Target3;
	public int RandomRespawn;
	public float delay;
	public float speed;
	private int z =1;
	// Use this for initialization
	void Start () {
		InvokeRepeating("Targetstarting",delay,2.0f);
	}

	void Targetstarting()
	{
	
		RandomRespawn = Random.Range(1,4);
		if(RandomRespawn ==1)
		{
			Instantiate(Target1, this.transform.position, Quaternion.identity);
		}
		if(RandomRespawn ==2)
		{
			Instantiate(Target2, this.transform.position, Quaternion.identity);
		}
		if(RandomRespawn ==3)
		{
			Instantiate(Target3, this.transform.position, Quaternion.identity);
		}
	}
	// Update is called once per frame
	void Update () {
		// The spawner moves along local forward and flips direction when world z drops to 300 or
		// reaches 600.
		if(this.transform.position.z <= 300)
		{
			z = 1;
		}
		if(this.transform.position.z >= 600)
		{
			z = -1;
		}
		transform.Translate(Vector3.forward * Time.deltaTime * speed * z);
	}
}
}
