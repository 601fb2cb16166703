/*
 * Every two seconds after delay it rolls Random.Range(1,10), an integer from 1 to 9. A 2, 5 or 8
 * spawns Target1, Target2 or Target3, each with a 1 in 9 chance, and no target spawns 6 times in
 * 9. Both translations share the sign x, so it moves diagonally and reverses when world x leaves 0
 * to 350.
 */
using UnityEngine;

namespace clayshot{
public class TargetRespawn1 : MonoBehaviour {
	
	public GameObject Target1;
	public GameObject Target2;
	public GameObject Target3;
	public int RandomRespawn;
	public float delay;
	public float speed;
	private int x = 1;
	// Use this for initialization
	void Start () {
		InvokeRepeating("Targetstarting",delay,2.0f);
	}
	void Targetstarting()
	{
		
		RandomRespawn = Random.Range(1,10);
		if(RandomRespawn == 2)
		{
			Instantiate(Target1, this.transform.position, Quaternion.identity);
		}
		if(RandomRespawn ==5)
		{
			Instantiate(Target2, this.transform.position, Quaternion.identity);
		}
		if(RandomRespawn == 8)
		{
			Instantiate(Target3, this.transform.position, Quaternion.identity);
		}
	}
	// Update is called once per frame
	void Update () {
		if(this.transform.position.x <= 0)
		{
			x = 1;
		}
		if(this.transform.position.x >= 350)
		{
			x = -1;
		}
		transform.Translate(Vector3.back * Time.deltaTime * speed * x);
		transform.Translate(Vector3.right * Time.deltaTime * speed * x);
	}
}
}
