/*
 * Loads the ball, tower and litterbox cage item atlases from Resources, with one load per call and
 * no caching in these methods.
 */
using UnityEngine;

public static class NyankoCageItemAtlases {

	public static UIAtlas GetBallAtlas() {
		return (UIAtlas) Resources.Load("Cage Item Atlases/Ball/Ball", typeof(UIAtlas));
	}

	public static UIAtlas GetTowerAtlas() {
		return (UIAtlas) Resources.Load("Cage Item Atlases/Tower/Tower", typeof(UIAtlas));
	}

	public static UIAtlas GetLitterboxAtlas() {
		return (UIAtlas) Resources.Load("Cage Item Atlases/Litterbox/Litterbox", typeof(UIAtlas));
	}

}
