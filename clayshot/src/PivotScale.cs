using UnityEngine;

namespace clayshot{
	/// <summary>
	/// Stretches a bar mesh along x from one end vertex to show HP.
	/// </summary>
	public class PivotScale: MonoBehaviour {
	
		public MeshFilter mesh;               // 스케일 하고싶은 Object의 MeshFilter 컴포넌트
		public Vector3[] BaseMesh;            // 오리지날 Mesh의 vertex 값 저장할 배열
	
		public Vector3 Pivot;                 // 기준 vertex를 찾아서 저장
		public bool MinMaxChange = true;        // true면 X의 Min, false면 X의 Max를 Pivot으로 잡음
		public float w = 1.0f;                // 크기를 몇배 시킬지
		public bool Player = true;
	
		public float preHp = 20f;
		int PlayerMaxHp = 20;
		int BossMaxHp = 1000;
	
		public bool Boss;
	
		// Use this for initialization
		void Start () {
	
			// Reading .mesh gives this filter its own mesh copy, so later sharedMesh writes touch
			// only it.
			BaseMesh = mesh.mesh.vertices;       //origianal vertices는 BaseMesh에 저장
		
			// If no vertex beats these sentinels, or the mesh is empty, the pivot stays at the
			// origin.
			float findX = 1000000;
			float findX_2 = -1000000;
			Vector3 temp = new Vector3(0,0,0);   //초기값 설정
		
			if(MinMaxChange){
				for(int i=0;i<BaseMesh.Length;i++){
					if(BaseMesh[i].x<findX){
						temp = BaseMesh[i];
						findX = BaseMesh[i].x;
					}                            //findX값이 X의 Min으로 Pivot으로 설정되는 vertex 찾기위함.
				}     
			}
			else{
				for(int i=0;i<BaseMesh.Length;i++){
					if(BaseMesh[i].x>findX_2){
						temp = BaseMesh[i];
						findX_2 = BaseMesh[i].x;
					}                            //findX_2값이 X의 Max로 Pivot으로 설정되는 vertex 찾기위함.
				}     			
			}
			Pivot = temp;
		
			preHp = Player_HP.HP;
			mesh.renderer.material.mainTexture = Resources.Load<Texture>("image/hp_yellow");
		}
	
		// Update is called once per frame
		void Update () {
			if(Player){
				// Rebuild only when HP changed since the last frame.
				if(preHp != Player_HP.HP){               //HP 변화하는 Object
					// HP is a float, so 15/20 gives w = 0.75.
					w = Player_HP.HP/PlayerMaxHp;
				
					Vector3[] nextMesh = new Vector3[BaseMesh.Length];
					for(int i=0;i<BaseMesh.Length;i++){
						// Scales x about the pivot: with pivot x -1 and w 0.5, a vertex at 1 moves
						// to 0.
						nextMesh[i].x = (BaseMesh[i].x - Pivot.x)*w + Pivot.x;
						nextMesh[i].y = BaseMesh[i].y;
						nextMesh[i].z = BaseMesh[i].z;
					}
					mesh.sharedMesh.vertices = nextMesh;
					preHp =  Player_HP.HP;
				
					// At HP 5 or below the bar turns red.
					if(preHp>5)
						mesh.renderer.material.mainTexture = Resources.Load<Texture>("image/hp_yellow");
					else
						mesh.renderer.material.mainTexture = Resources.Load<Texture>("image/hp_red");
				}
			}
		}
	}
}
