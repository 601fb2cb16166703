/*
 * Runs a stage of the shooting game from the player's view ray, which is cast forward 300 units
 * every frame. Targets hit while Player_Shooting.shooting is set are destroyed and add to score,
 * combo and Shot_cnt. Gazing at the "switch" for 1.5 seconds starts a round by setting
 * Targetkit.fire, and "main" or "replay" load scenes on Fire1. Stage state is shared through
 * statics (Score, Shot_cnt, cur_Game_Stage, Playing) that Targetkit also reads and writes, and
 * Targetkit requests a magazine refill through bulletResetOn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
  
namespace clayshot{
public class Player : MonoBehaviour {
	private RaycastHit Hit;
	public GameObject Effect;
	/// <summary>
	/// These statics keep their values across scene loads, so Start resets them for each new game
	/// scene.
	/// </summary>
	public static int Score = 0;
	public float switch_delay;
	public GameObject cnt_object;
	public static int Shot_cnt;
	public int Game_Stage;
	public static int cur_Game_Stage;
	public static bool Playing;
	public TextMesh Game_Stage_Text;
	public GameObject Switch;
	public AudioSource Reloading;
	public GameObject Ending_plane;
	public TextMesh Score_Text;
	public TextMesh BestCombo;
	public GameObject pigeon_crate;
	public int best_combo;
	public GameObject bulletImage;
	public GameObject player_shooting;
	public TextMesh target_cnt;
	public GameObject loadView;
	public  GameObject Game_Stage_Text_2;
	private float stagechecktime;
	private bool stageon;
	private List<int> targetLimit;
	public bool bulletResetOn;



	// Use this for initialization
	void Start () {

		Debug.Log("In Game Stage : " + Game_Stage);
		cur_Game_Stage = Game_Stage;
		switch_delay = 0;
		Shot_cnt = 0; 
		Score = 0;
		Playing = false;
		best_combo = 0;

	// Stages 0 and 1 both show STAGE 1 with 5 targets. double_cnt is the number of double launches
	// Targetkit may make in the round.
	switch (Game_Stage)
		{
		case 0 :
			Game_Stage_Text_2.GetComponent<TextMesh>().text="STAGE 1";
			Game_Stage_Text.text= string.Format("TARGET : 5");
			Targetkit.double_cnt = 0;
			break;
		case 1 :
			Game_Stage_Text_2.GetComponent<TextMesh>().text="STAGE 1";
			Game_Stage_Text.text= string.Format("TARGET : 5");
			Targetkit.double_cnt = 0;
			break;
		case 2 :
			Game_Stage_Text_2.GetComponent<TextMesh>().text="STAGE 2";
			Game_Stage_Text.text= string.Format("TARGET : 8");
			Targetkit.double_cnt = 1;
			break;
		case 3 :
			Game_Stage_Text_2.GetComponent<TextMesh>().text="STAGE 3";
			Game_Stage_Text.text= string.Format("TARGET : 10");
			Targetkit.double_cnt = 2;
			break;
		}

		cur_Game_Stage = Game_Stage;
		stagechecktime = 0;
		Game_Stage_Text_2.SetActive(true);
		stageon = true;

		// targetLimit[n-1] is the number of hits needed to pass stage n: 5, 8 and 10.
		targetLimit = new List<int>();
		targetLimit.Add(5);
		targetLimit.Add(8);
		targetLimit.Add(10);
		bulletResetOn = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// 스테이지 텍스트
		stagechecktime += Time.deltaTime;
		// The stage banner hides once 2 seconds have passed since Start.
		if(stageon && stagechecktime >= 2)
		{
			Game_Stage_Text_2.SetActive(false);
			stageon = false;
		}

		Vector3 forward = transform.TransformDirection(new Vector3(0, 0, 300));
		Debug.DrawRay(transform.position,forward,Color.red);


		if(Physics.Raycast(transform.position,forward,out Hit,300))
			{
				
				if(Hit.collider.tag == "Enemy1")
				{
					if(Player_Shooting.shooting)
					{
				Destroy (Hit.collider.gameObject);
				Instantiate(Effect,Hit.point, transform.rotation);
						Combo_Time_Sys.combo_cnt++;
						if(Combo_Time_Sys.combo_cnt > best_combo)
						{
							best_combo = Combo_Time_Sys.combo_cnt;
						}
						Combo_Time_Sys.combo_time = 0;
						// Points scale with the current combo: a hit that raises combo_cnt from 2
						// to 3 adds 300.
						Score += 100 * Combo_Time_Sys.combo_cnt;
						Shot_cnt ++;	
				
					
						 
						target_cnt.text = "Shot : " + Shot_cnt +  " / "+ Targetkit.fire_cnt;
					

					}

				}

			else if(Hit.collider.tag == "Enemy2")
			{
				if(Player_Shooting.shooting)
				{
					Destroy (Hit.collider.gameObject);
					Instantiate(Effect,Hit.point, transform.rotation);
					Combo_Time_Sys.combo_cnt++;
					if(Combo_Time_Sys.combo_cnt > best_combo)
					{
						best_combo = Combo_Time_Sys.combo_cnt;
					}
					Combo_Time_Sys.combo_time = 0;
					Score += 100 * Combo_Time_Sys.combo_cnt;
					// Enemy2 counts as two hits toward Shot_cnt but scores the same as Enemy1.
					Shot_cnt+=2;					
					
					
					
					target_cnt.text = "Shot : " + Shot_cnt +  " / "+ Targetkit.fire_cnt;
					
					
				}
				
			}

			if(Hit.collider.gameObject.tag == "switch")
				{
					// switch_delay grows only on frames the ray rests on the switch and resets
					// only when triggered, so separate glances add up.
					switch_delay += Time.deltaTime;
					if(switch_delay > 1.5f && Playing == false)
				{
					cnt_object.SetActive(true);
					switch_delay = 0;
					Switch.SetActive(false);
					Targetkit.fire = true;
					// Stage 0 is promoted to 1 here so that Targetkit's end-of-round check starts
					// at case 1.
					if(Game_Stage == 0)
					{
						Game_Stage++;
						cur_Game_Stage = Game_Stage;
					}
				}
				}
				if(Hit.collider.tag == "main")
				{

					// Looking at main or replay re-enables firing before the Fire1 check.
					Player_Shooting.On_Off = true;
					if(Input.GetButtonDown("Fire1") && Player_Shooting.On_Off == true)
					{

						Instantiate(Effect,Hit.point, transform.rotation);
     					Application.LoadLevel("Clay_OPENING");
					}
				}
			
				else if(Hit.collider.tag == "replay")
				{
					Player_Shooting.On_Off = true;
					if(Input.GetButtonDown("Fire1") && Player_Shooting.On_Off == true)
					{
						
						Instantiate(Effect,Hit.point, transform.rotation);
						Application.LoadLevel("Clay_GAME");
					
					}
			}

			}

		// Targetkit.playerSetting sets this flag, and the refill runs on this component's next
		// Update.
		if(bulletResetOn)
		{
			bullet_reset();
			bulletResetOn = false;
		}
	}

	void bullet_reset()
	{
		// Refills to 10 and reactivates icons 0 to 9, so bullet_set must hold at least 10 entries.
		player_shooting.GetComponent<Player_Shooting>().bullet_current = 10;
		for(int i=0; i<10; i++)
		{
		player_shooting.GetComponent<Player_Shooting>().bullet_set[i].SetActive(true);

		}
	}


	IEnumerator NewScene(string levelname)
	{
		 
		Debug.Log("Loading View");

		loadView.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync(levelname);
		yield return async;
	}
		
	
	/// <summary>
	/// Stage 0 always passes; stage n passes when Shot_cnt reaches targetLimit[n-1]. For example,
	/// stage 2 with Shot_cnt 7 is below 8 and loads Clay_FAIL. A pass refills bullets, zeroes
	/// counters and advances Game_Stage.
	/// </summary>
	void playerSetting()
	{
		Debug.Log("Player playerSetting Done");
		bool check = false;
				switch (Game_Stage)
				{
				case 0 :
					check = true;
					Game_Stage_Text.text= string.Format("TARGET : 5");
					break;
				case 1 :
					if(Shot_cnt >= targetLimit[Game_Stage-1])
					{
						check = true;
					Targetkit.double_cnt = 1;
					Game_Stage_Text.text= string.Format("TARGET : 8");
					}
					break;
				case 2 :
					if(Shot_cnt >= targetLimit[Game_Stage-1])
					{
						check = true;
					Targetkit.double_cnt = 2;
					Game_Stage_Text.text= string.Format("TARGET : 10");
					}
					break;
				case 3 :
					if(Shot_cnt >= targetLimit[Game_Stage-1])
					{
						check = true;
						// Passing stage 3 starts loading Clay_CLEAR, and the reset block below
						// still runs on the same call.
						StartCoroutine(NewScene("Clay_CLEAR"));

					}
					break;
				}

		if(check)
		{
			Debug.Log("Player Reset");
			bullet_reset();
		Playing = true;
		ready_cnt.delay_time = 0;
		Targetkit.fire = true;
		Targetkit.fire_cnt = 0;
		Shot_cnt = 0;
		Game_Stage ++;
		cur_Game_Stage = Game_Stage;
		target_cnt.text = "Shot : " + Shot_cnt +  " / "+ Targetkit.fire_cnt;
		}
		else
		{
			Debug.Log("Stage Fail");
			StartCoroutine(NewScene("Clay_FAIL"));

		}
		

	}
}
		
}
