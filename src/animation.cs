using UnityEngine;

[System.Serializable]
public class animation : MonoBehaviour
{
		public int colCount = 4;
		public int rowCount = 4;
		public int rowNumber = 0; //Zero Indexed
		public int colNumber = 0; //Zero Indexed
		public int totalCells = 4;

               
        public Vector2 offset;
        public int fps = 10;
		public bool once = false;
		
		private float nextFire = 0.0f;
		public int index = 0;
		public float fireRate = 0.1f;
				
		public void  Update ()
		{	
				
				// Frames advance once every fireRate seconds, so the frame rate does not depend on
				// the render rate.
				if (Time.time > nextFire) {
                      nextFire = Time.time + fireRate;
					index++;
                }
				
				
				// Wraps the counter into 0..totalCells-1; with totalCells 4 it runs 0,1,2,3,0.
				index = index % totalCells;

                // Size of every cell
                float sizeX = 1.0f / colCount;
                float sizeY = 1.0f / rowCount;

                // split into horizontal and vertical index
                var uIndex = index % colCount;
                var vIndex = index / colCount;

                // build offset
                // v coordinate is the bottom of the image in opengl so we
                // need to invert.
                offset = new Vector2((uIndex + colNumber) * sizeX, (1.0f - sizeY) - (vIndex + rowNumber) * sizeY);


                GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
                GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(sizeX, sizeY));
				// The counter is 1 from the first frame on and wraps to 0 only after the last cell,
				// so a once-only sheet goes when it has shown every cell.
				if (once == true && index == 0)
					Destroy(gameObject);
		}
}
