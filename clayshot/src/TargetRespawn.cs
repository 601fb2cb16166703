/*
 * Moves along its local right axis, reversing at world x -200 and 200. Once per second after delay
 * it rolls Random.Range(1,15), which gives 1 to 14. A 5 spawns Target1 and a 10 spawns Target2, so
 * each has a 1 in 14 chance.
 */
using UnityEngine;

namespace clayshot{
public class TargetRespawn : MonoBehaviour {
	public GameObject Target1;
	public GameObject Target2;
	public int RandomRespawn;
	public float delay;
	public float speed;
	private int x = 1;
	// Use this for initialization
	void Start () {
		InvokeRepeating("Targetstarting",delay,1.0f);
	}
	void Targetstarting()
	{

		RandomRespawn = Random.Range(1,15);
		Debug.Log("Targetres");
		if(RandomRespawn == 5)
		{
			Instantiate(Target1, this.transform.position, Quaternion.identity);
		}
		if(RandomRespawn ==10)
		{
			Instantiate(Target2, this.transform.position, Quaternion.identity);
		}
	}
	// Update is called once per frame
	void Update () {
		if(this.transform.position.x <= -200)
		{
			x = 1;
		}
		if(this.transform.position.x >= 200)
		{
			x = -1;
		}
		transform.Translate(Vector3.right * Time.deltaTime * speed * x);
	}
}
}
