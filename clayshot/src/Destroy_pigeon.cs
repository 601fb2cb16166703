/*
 * Plays a frame animation on FlareMaterial once isFire is set, then destroys its object after the
 * last frame. The frames are textures loaded from Resources into a static array that all instances
 * share. idx, numOfFile, path, fileBase, GetNumString, isFire and FlareMaterial are inherited from
 * Flare.
 */
using UnityEngine;

namespace clayshot{
	public class Destroy_pigeon : Flare {

	public static Texture[] Destroy_pigeon_Texture;

	void Awake() {
		idx = 1;

		if(Destroy_pigeon_Texture == null){
			Destroy_pigeon_Texture = new Texture[numOfFile];
		}

	}

	// Use this for initialization
	void Start () {
		transform.LookAt(new Vector3(0, 0, 0));
		transform.Rotate(new Vector3 (90, 0, 0));
  	
		// Loading starts at 1, so slot 0 stays empty, which matches idx starting at 1 in Awake.
		for (int i = 1; i < numOfFile; i++) {	
			string textureName = path + "/" + fileBase + GetNumString(i, 4);
			Destroy_pigeon_Texture [i] = Resources.Load (textureName, typeof(Texture)) as Texture;
		}

	
	}
	
	// Update is called once per frame
	void Update () {

		if (isFire == true) {
			FlareMaterial.mainTexture = Destroy_pigeon_Texture [idx++];
			// idx is incremented after use, so the object is destroyed on the frame that shows
			// index Length-1.
			if ((Destroy_pigeon_Texture.Length) == idx) {
				Destroy (this.gameObject);
			}
		}
	
	}
}
}
