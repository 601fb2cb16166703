/*
 * Launches the clay targets of a round and judges the stage when it ends. While fire is set, it
 * launches a pigeon every 4 seconds up to Maxcnut and sometimes adds a double. After the last
 * launch, it waits 3 seconds and calls playerSetting to pass or fail the stage on Player.Shot_cnt.
 * At 5 seconds it re-shows Switch so Player can start the next round. Round state lives in statics
 * shared with Player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace clayshot{
public class Targetkit : MonoBehaviour {
	public GameObject pigeon;
	public GameObject pigeon_double;
	public int RandomRespawn;
	public float speed = 1;
	private float rotMax = 250;
	private float rotMin = 270;
	public float fire_delay;
	public Transform respawn;
	/// <summary>
	/// The number of launches per round.
	/// </summary>
	private int Maxcnut = 10;
	public static int fire_cnt;
	public TextMesh target_cnt;
	public GameObject Switch;
	public float vecter;
	private bool stagecheck = true;
	public static bool fire = false;
	public static int double_cnt;
	public GameObject Game_Stage_Text_2;
	public Player player_sc;
	public GameObject loadView;



	private List<int> targetLimit;

	// Use this for initialization
	void Start () {
		Debug.Log("In Game Stage : " + Player.cur_Game_Stage);
		fire = false;
		fire_delay = 0;
		fire_cnt = 0;
		vecter = 1;
		Debug.Log ("TargetKit Start");


		targetLimit = new List<int>();
		targetLimit.Add(5);
		targetLimit.Add(8);
		targetLimit.Add(10);
		stagecheck = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(fire && fire_cnt < Maxcnut)
		{

			fire_delay +=Time.deltaTime;

		if(fire_delay > 4)
		{
			fire_cnt ++;
			Debug.Log("fire_cnt : " + fire_cnt + " , Maxcnut : " + Maxcnut + " , double_cnt : " + double_cnt);
			target_cnt.text = "Shot : " +Player.Shot_cnt + " / " + fire_cnt;
			Instantiate(pigeon,respawn.position, transform.rotation);
			fire_delay = 0;
			// Doubles start from the third launch and only while double_cnt remains.
			// Random.Range(0,9) gives 0 to 8, so values 0 to 2 give a 3 in 9 chance.
			if(double_cnt >= 1 && fire_cnt > 2)
			{
				int RandomRespawn= Random.Range(0,9);
				
				
				if(RandomRespawn <= 2)
				{
					Instantiate(pigeon_double,respawn.position, transform.rotation);
					double_cnt -= 1;
				}
				// 남은 클레이 비둘기 수와 그때의 더블 큐 갯수가 일치할때 무조건 더블로 쏘는 조건 
				else if(fire_cnt >= 8)
				{
					// With double_cnt 2 still unused at the 8th launch, launches 8 and 9 each
					// force a double, which uses both.
					Instantiate(pigeon_double,respawn.position, transform.rotation);
					double_cnt -= 1;
				}
			}



			
		}

		}

		else if(fire_cnt >= Maxcnut)
		{

			// fire_delay restarts from the reset at the last launch, so the 3 and 5 second marks
			// are measured from that launch.
			fire = false;
			fire_delay +=Time.deltaTime;

		// stagecheck makes playerSetting run once per round end; it is set true again when the
		// round resets.
		if(stagecheck)
		{
		switch (Player.cur_Game_Stage)
		{
		case 1 :
			if(fire_delay >= 3)
			{
				playerSetting();
				Game_Stage_Text_2.GetComponent<TextMesh>().text="STAGE 2";
				Game_Stage_Text_2.SetActive(true);
				stagecheck = false;
			}
			break;
		case 2 :
			if(fire_delay >= 3)
			{
				
				playerSetting();
				Game_Stage_Text_2.GetComponent<TextMesh>().text="STAGE 3";
				Game_Stage_Text_2.SetActive(true);
				stagecheck = false;
				}
				break;
		case 3:
			if(fire_delay >= 3)
				{
					
					playerSetting();
					stagecheck = false;
				}
				break;
		}
		}

			// Clearing fire_cnt while fire is false stops both branches until Player's switch sets
			// fire again, and Playing false allows that switch to work.
			if(fire_delay >= 5)
			{
			fire_cnt = 0;
			Player.Playing = false;
			Switch.SetActive(true);
			Game_Stage_Text_2.SetActive(false);
			stagecheck = true;
		
			fire_delay =0;
		}
		
		}
		
	}

	/// <summary>
	/// Stage 0 always passes; stage n passes when Player.Shot_cnt reaches targetLimit[n-1]. For
	/// example, passing stage 2 needs 8 hits, sets double_cnt to 2 and shows TARGET : 10. A pass
	/// zeroes Shot_cnt, increments cur_Game_Stage and sets player_sc.bulletResetOn; a failure loads
	/// Clay_FAIL.
	/// </summary>
	void playerSetting()
	{
		Debug.Log("checkCheck : " + Player.Shot_cnt);
		bool check = false;
		switch (Player.cur_Game_Stage)
		{
		case 0 :
			check = true;
			player_sc.Game_Stage_Text.text= string.Format("TARGET : 5");
			break;
		case 1 :
			if(Player.Shot_cnt >= targetLimit[Player.cur_Game_Stage-1])
			{
				check = true;
				double_cnt = 1;
				player_sc.Game_Stage_Text.text= string.Format("TARGET : 8");
			}
			break;
		case 2 :
			if(Player.Shot_cnt >= targetLimit[Player.cur_Game_Stage-1])
			{
				check = true;
				double_cnt = 2;
				player_sc.Game_Stage_Text.text= string.Format("TARGET : 10");
			}
			break;
		case 3 :
			if(Player.Shot_cnt >= targetLimit[Player.cur_Game_Stage-1])
			{
				check = true;
				StartCoroutine(NewScene("Clay_CLEAR"));
			}
			break;
		}
	

		if(check)
		{
			player_sc.bulletResetOn = true;
			
			Player.Playing = true;
			ready_cnt.delay_time = 0;
			Player.Shot_cnt = 0;
			Player.cur_Game_Stage++;
			target_cnt.text = "Shot : " + Player.Shot_cnt +  " / 0";

		}
		else
		{
			Debug.Log("Stage Fail");
			StartCoroutine(NewScene("Clay_FAIL"));
		}
	}

	/// <summary>
	/// Shows loadView and then loads the named scene asynchronously.
	/// </summary>
	IEnumerator NewScene(string levelname)
	{
		Debug.Log("Loading View");
		
		loadView.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync(levelname);
		yield return async;
	}

}
}
