/*
 * Muzzle flash flipbook: Start turns the object toward the origin, loads numOfFile textures named
 * path/fileBase plus a four-digit index into a static array shared by all instances, and gives the
 * renderer an unlit transparent material showing the first frame.
 */
using UnityEngine;

namespace clayshot
{
		public class Gun_Muz : Flare
		{
					static public Texture[] flareTexture_Gun_Muz;
		
					Shader shader;
		
					void Awake ()
					{
							idx = 0;
							if (flareTexture_Gun_Muz == null) {
									flareTexture_Gun_Muz = new Texture[numOfFile];
							}
					}
		
					// Use this for initialization
					void Start ()
					{
							this.transform.LookAt (new Vector3 (0, 0, 0));
							this.transform.Rotate (new Vector3 (90, 0, 0));
							flareTexture_Gun_Muz = new Texture[numOfFile];
				
							string texturePath;
							for (int i = 0; i < numOfFile; i++) {
									texturePath = path + "/" + fileBase + GetNumString (i, 4);
									flareTexture_Gun_Muz [i] = Resources.Load<Texture> (texturePath);
							}

							if (gameObject.GetComponent<MeshRenderer> () != null) {
									shader = Shader.Find ("Unlit/Transparent");
									renderer.material = new Material (shader);
									renderer.material.mainTexture = flareTexture_Gun_Muz [0];
							}
					}
		
					// Update is called once per frame
					void Update ()
					{
							// While isFire is set, one texture is assigned per rendered frame, so
							// playback length depends on frame rate, and the object is destroyed
							// as soon as the last texture has been assigned.
							if (isFire && gameObject.GetComponent<MeshRenderer> () != null) {
									renderer.material.mainTexture = flareTexture_Gun_Muz [idx];
									idx++;
									if (idx >= flareTexture_Gun_Muz.Length) {
											DestroyImmediate (gameObject);
									}
							}
					}
		}
}
