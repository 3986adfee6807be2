/*
 * Stage 1 shows _cakeTexture[0], stage 2 shows [1], and so on.
 */
using UnityEngine;

public class CackeTextureHandler : MonoBehaviour {
	public Texture[] _cakeTexture;
	void Start(){
		gameObject.renderer.material.mainTexture = _cakeTexture[DataHandler.GetStageNo()-1];
	}
}
