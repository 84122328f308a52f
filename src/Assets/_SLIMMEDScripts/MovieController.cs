/*
 * Swaps the renderer's main texture on a timer, stepping a counter through 1 to AnimationMax every
 * AnimationRate seconds, or picking the counter at random when RandomizeAnimation is set.
 */
using UnityEngine;

public class MovieController : MonoBehaviour {

	public Texture 	texture01;
	public Texture 	texture02;
	public Texture 	texture03;

	public bool		RandomizeAnimation;
	public bool		RandomizeTime;
	private int		AnimationCounter;
	public int		AnimationMax;
    public float    AnimationRate;
	private float	NextTimeAnimate;

	private GameRulesController 	MyGameRulesController;
	
	// Use this for initialization
	private void Awake () {
		AnimationCounter 		= 1;
		NextTimeAnimate 		= Time.time + AnimationRate;
		MyGameRulesController 	= FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
	}
	
	// Update is called once per frame
	private void Update () {
		if (Time.time >= NextTimeAnimate) {
			if (AnimationCounter < AnimationMax) {
				AnimationCounter ++;
			} else {
				AnimationCounter = 1;
			}
			if (RandomizeAnimation) {
                // Random.Range with integers excludes its upper bound, so adding 1 lets
                // AnimationMax itself be chosen.
                AnimationCounter = Random.Range(1, AnimationMax + 1);
			}

			// Only counter values 1 to 3 have a texture; any other value leaves the current
			// texture in place.
			if (AnimationCounter == 1) {
				renderer.material.mainTexture = texture01;
			}
			if (AnimationCounter == 2) {
				renderer.material.mainTexture = texture02;
			}
			if (AnimationCounter == 3) {
				renderer.material.mainTexture = texture03;
			}
			NextTimeAnimate = Time.time + AnimationRate;
		}
	}
}
