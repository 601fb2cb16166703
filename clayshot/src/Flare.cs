/*
 * Base for flipbook flare effects: holds the resource folder, file name prefix, frame count,
 * current frame index and fire flag, and zero-pads frame numbers for file names.
 */
using UnityEngine;

namespace clayshot
{
		public class Flare : MonoBehaviour
		{
				public Material FlareMaterial;
				public string path;                    
				public string fileBase;                //Flare Image name fixString
				public bool isFire;                    // Player 클릭시 true;
				public int numOfFile;                  // Last Texture Num
	
				public int idx;
	
		
				public string GetNumString (int num, int size)          //ex) 1,4 => 0001
				{	
					
						string result = string.Empty;
						int n = 1;              //default digit
						int original = num;
					
						// Counts decimal digits, so 12 with size 4 gives 0012; a number with size
						// or more digits gets no zeros.
						while ((num = num / 10) != 0) {
								n++;
						}
				 
						for (int i = 0; i < size - n; i++) {
				
								result += "0";
						}
				
						result += original + string.Empty;
				
						return result;
				}
		}
}
