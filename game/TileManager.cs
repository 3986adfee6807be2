/*
 * Sizes a grid 6.5 tiles wide and 4.5 tiles tall on the play area and converts between grid
 * indices and world positions. Tiles are square, so the grid fits the smaller of the two tile
 * sizes.
 */
using UnityEngine;

public class TileManager : MonoBehaviour {
	public GameObject playArea;
	
	public float obsWidth;
	public float obsHight;
	
	
	private float obsSize;
	
	void Awake(){
		obsSize = 0;
		float screenaspect = (float)Screen.width / Screen.height;
		screenaspect = 1.3363637f;
		playArea.transform.localScale = new Vector3(playArea.transform.lossyScale.x * screenaspect, playArea.transform.localScale.y, playArea.transform.lossyScale.z);
 
		obsWidth = playArea.transform.lossyScale.x/6.5f ;
		obsHight = playArea.transform.lossyScale.y/4.5f;
		// The smaller side wins, so square tiles fit in both directions. For example, a play area
		// scaled 13 by 9 gives 2 and 2, so the tile size is 2.
		if( obsWidth >= obsHight ) {
			obsSize = obsHight;
		}else {
			obsSize = obsWidth;
		}
		obsWidth = obsSize;
		obsHight = obsSize;
	}
	
	
	public Vector3 GetPositionOfIndex( int  x , int y ){
		
		// x is the row and sets world y. y is the column and sets world x. Cell (0, 0) is centred
		// at (-2.75, -1.75) tile sizes from the origin, at z -0.5.
		return new Vector3( obsSize*y + obsSize/2 - obsSize*6.5f/2 ,obsSize*x+obsSize/2 - 4.5f*obsSize/2 , -0.5f  );
	}
	
	public Vector2 GetTileIndexOfPosition( Vector3 point )
	{
		// The inverse of GetPositionOfIndex, so the grid stays centred whichever side sets the tile size.
		Vector2 vec = new Vector2( point.x + 6.5f*obsSize/2   ,point.y + 4.5f*obsSize/2    );
		// The cast truncates toward zero, so a point less than one tile past the lower or left
		// edge still maps to index 0.
		return new Vector2( (int)( vec.x/obsSize ) ,(int)( vec.y/obsSize )   );
		
	}
	
}
